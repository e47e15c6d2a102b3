/// <summary>
/// Joins the hell activity of a type.
/// </summary>
public class SendHellJoinHuoDongMsg : NetMsg
{
	public byte type;

	public SendHellJoinHuoDongMsg()
	{
		m_ID = 3034;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(type);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendHellJoinHuoDongMsg();
	}
}
