/// <summary>
/// Raises the wings' rank with a number of pills of an item.
/// </summary>
public class SendWingRankUpMsg : NetMsg
{
	public byte mType;

	public int mItemId;

	public int mItemCnt;

	public SendWingRankUpMsg()
	{
		m_ID = 3090;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(mType);
		NetMsg.FormatInt(mItemId);
		NetMsg.FormatInt(mItemCnt);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendWingRankUpMsg();
	}
}
