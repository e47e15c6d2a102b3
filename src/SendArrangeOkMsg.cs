/// <summary>
/// Reports the start of the soldier-arranging action (state 0).
/// </summary>
public class SendArrangeOkMsg : NetMsg
{
	public int m_iArrangeState;

	public SendArrangeOkMsg()
	{
		m_ID = 3018;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_iArrangeState);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendArrangeOkMsg();
	}
}
