/// <summary>
/// Finishes the remaining loop tasks for YuanBao.
/// </summary>
public class SendQueryFinishLoopTaskMsg : NetMsg
{
	public SendQueryFinishLoopTaskMsg()
	{
		m_ID = 3074;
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
		return new SendQueryFinishLoopTaskMsg();
	}
}
