/// <summary>
/// Refuses challenges for the rest of the day.
/// </summary>
public class SendRejectTodayChallengeMsg : NetMsg
{
	public long m_Guid;

	public SendRejectTodayChallengeMsg()
	{
		m_ID = 3078;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_Guid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendRejectTodayChallengeMsg();
	}
}
