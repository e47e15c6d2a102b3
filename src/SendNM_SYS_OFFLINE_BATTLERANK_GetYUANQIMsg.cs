/// <summary>
/// Claims the YuanQi reward of the offline battle ranking.
/// </summary>
public class SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg : NetMsg
{
	public SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg()
	{
		m_ID = 3065;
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
		return new SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg();
	}
}
