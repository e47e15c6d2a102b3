/// <summary>
/// Refreshes the loop tasks.
/// </summary>
public class SendQueryNewLoopTaskMsg : NetMsg
{
	public SendQueryNewLoopTaskMsg()
	{
		m_ID = 3076;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// Header only. Asking for new loop tasks takes no argument beyond the message id.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendQueryNewLoopTaskMsg();
	}
}
