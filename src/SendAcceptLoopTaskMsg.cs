/// <summary>
/// Formats message 810, writing taskid as a single int after the head.
/// </summary>
public class SendAcceptLoopTaskMsg : NetMsg
{
	public int taskid;

	public SendAcceptLoopTaskMsg()
	{
		m_ID = 810;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		base.FormatHead();
		NetMsg.FormatInt(taskid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendAcceptLoopTaskMsg();
	}
}
