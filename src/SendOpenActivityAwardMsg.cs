/// <summary>
/// Claims the award of a stage of an opening activity.
/// </summary>
public class SendOpenActivityAwardMsg : NetMsg
{
	public int iActivityId;

	public byte iStageId;

	public SendOpenActivityAwardMsg()
	{
		m_ID = 3069;
		m_MsgLen = 0;
		m_Secret = 579;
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
		return new SendOpenActivityAwardMsg();
	}
}
