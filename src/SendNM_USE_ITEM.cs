/// <summary>
/// Uses a number of one item.
/// </summary>
public class SendNM_USE_ITEM : NetMsg
{
	public long m_PlayerGuid;

	public long m_ItemGuid;

	public int m_ItemNum;

	public SendNM_USE_ITEM()
	{
		m_ID = 3067;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Writes the player guid, then the item guid, then the count. Both guids are 64-bit and
		// the count is an int. A zero or negative count is sent unchanged.
		NetMsg.FormatInt64(m_PlayerGuid);
		NetMsg.FormatInt64(m_ItemGuid);
		NetMsg.FormatInt(m_ItemNum);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_USE_ITEM();
	}
}
