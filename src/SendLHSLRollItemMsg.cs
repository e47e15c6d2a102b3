/// <summary>
/// Rolls for, or gives up, a dropped item in LunHuiShiLian; operatetype is a RollItemOperateType.
/// </summary>
public class SendLHSLRollItemMsg : NetMsg
{
	public int index;

	public byte operatetype;

	public SendLHSLRollItemMsg()
	{
		m_ID = 3039;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(index);
		NetMsg.FormatByte(operatetype);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLHSLRollItemMsg();
	}
}
