/// <summary>
/// Brews a pill of an item in a grid slot of the furnace.
/// </summary>
public class SendNM_QUERY_BREWPOTION : NetMsg
{
	public long m_xiulianchangGuid;

	public byte m_jiugonggeIndex;

	public short m_itemID;

	public SendNM_QUERY_BREWPOTION()
	{
		m_ID = 3052;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_xiulianchangGuid);
		NetMsg.FormatByte(m_jiugonggeIndex);
		NetMsg.FormatShort(m_itemID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_QUERY_BREWPOTION();
	}
}
