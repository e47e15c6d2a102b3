/// <summary>
/// Levels up wings with a number of pills of an item.
/// </summary>
public class SendWingLevelUpMsg : NetMsg
{
	public byte type;

	public int m_ItemID;

	public int m_iCnt;

	public SendWingLevelUpMsg()
	{
		m_ID = 3089;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(type);
		NetMsg.FormatInt(m_ItemID);
		NetMsg.FormatInt(m_iCnt);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendWingLevelUpMsg();
	}
}
