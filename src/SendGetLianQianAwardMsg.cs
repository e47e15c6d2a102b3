/// <summary>
/// Claims the LianQian award of a tier.
/// </summary>
public class SendGetLianQianAwardMsg : NetMsg
{
	public byte m_Type;

	public SendGetLianQianAwardMsg()
	{
		m_ID = 3031;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_Type);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendGetLianQianAwardMsg();
	}
}
