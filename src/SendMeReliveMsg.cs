/// <summary>
/// Revives the player; m_type 1 or 0 by the chosen way. The caller notes m_Cost has no meaning and only
/// fills the packet.
/// </summary>
public class SendMeReliveMsg : NetMsg
{
	public byte m_type;

	public byte m_Cost;

	public SendMeReliveMsg()
	{
		m_ID = 3042;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_type);
		NetMsg.FormatByte(m_Cost);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendMeReliveMsg();
	}
}
