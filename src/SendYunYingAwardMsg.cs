/// <summary>
/// Claims the award of a stage of an operations activity.
/// </summary>
public class SendYunYingAwardMsg : NetMsg
{
	public int iActivityId;

	public byte iStageId;

	public SendYunYingAwardMsg()
	{
		m_ID = 3092;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(iActivityId);
		NetMsg.FormatByte(iStageId);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendYunYingAwardMsg();
	}
}
