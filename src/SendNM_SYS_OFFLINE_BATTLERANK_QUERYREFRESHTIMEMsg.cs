/// <summary>
/// Asks for the offline battle ranking's refresh time.
/// </summary>
public class SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg : NetMsg
{
	public SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg()
	{
		m_ID = 3066;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg();
	}
}
