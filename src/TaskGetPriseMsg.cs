/// <summary>
/// Claims the reward of a task.
/// </summary>
public class TaskGetPriseMsg : NetMsg
{
	public int taskID;

	public TaskGetPriseMsg()
	{
		m_ID = 3097;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(taskID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new TaskGetPriseMsg();
	}
}
