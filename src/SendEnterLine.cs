/// <summary>
/// Switches to another line, 1 to 7.
/// </summary>
public class SendEnterLine : NetMsg
{
	public int m_LineId;

	public SendEnterLine()
	{
		m_ID = 3030;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The line id is the only value after the header and is sent unchanged. Any range check
		// has to happen before this message is built.
		NetMsg.FormatInt(m_LineId);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendEnterLine();
	}
}
