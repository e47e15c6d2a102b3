/// <summary>
/// Claims the guard-war honour award.
/// </summary>
public class SendNM_ACTIVITY_GUARDWARAWARD : NetMsg
{
	public SendNM_ACTIVITY_GUARDWARAWARD()
	{
		m_ID = 3044;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// Header only, with no body. The award claim is told apart from other messages by its id
	/// alone.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_ACTIVITY_GUARDWARAWARD();
	}
}
