/// <summary>
/// Gives up a task.
/// </summary>
public class TaskGiveUpMsg : NetMsg
{
	public int taskID;

	public TaskGiveUpMsg()
	{
		m_ID = 3098;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The task id is the whole body, one int after the header. A clone sends 0 until taskID is
		// set.
		NetMsg.FormatInt(taskID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new TaskGiveUpMsg();
	}
}
