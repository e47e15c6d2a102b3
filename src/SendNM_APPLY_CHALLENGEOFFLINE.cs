/// <summary>
/// Challenges a player of the offline athletics ranking.
/// </summary>
public class SendNM_APPLY_CHALLENGEOFFLINE : NetMsg
{
	public long m_PlayerGuid;

	public SendNM_APPLY_CHALLENGEOFFLINE()
	{
		m_ID = 3045;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_PlayerGuid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_APPLY_CHALLENGEOFFLINE();
	}
}
