/// <summary>
/// Asks for the loop tasks again.
/// </summary>
public class SendQueryLoopTaskMsg : NetMsg
{
	public SendQueryLoopTaskMsg()
	{
		m_ID = 3075;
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
		return new SendQueryLoopTaskMsg();
	}
}
