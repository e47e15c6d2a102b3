/// <summary>
/// Enters a LunHuiShiLian map.
/// </summary>
public class SendLHSLEnterMapMsg : NetMsg
{
	public int mapid;

	public SendLHSLEnterMapMsg()
	{
		m_ID = 3037;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The map id is the entire body. A message built by Clone sends map 0 until mapid is set.
		NetMsg.FormatInt(mapid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLHSLEnterMapMsg();
	}
}
