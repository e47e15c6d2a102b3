using System.Collections;

/// <summary>
/// Refines an equipment with material items: parallel lists of counts and item ids (ints).
/// </summary>
public class SendNM_QUERY_REFINE_EQUIP : NetMsg
{
	public long guid;

	public ArrayList m_ItemCount;

	public ArrayList m_ItemID;

	public SendNM_QUERY_REFINE_EQUIP()
	{
		m_ID = 3054;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Each list goes as a short count, then its values as ints.
		NetMsg.FormatInt64(guid);
		NetMsg.FormatShort((short)m_ItemCount.Count);
		foreach (object value in m_ItemCount)
		{
			NetMsg.FormatInt((int)value);
		}
		NetMsg.FormatShort((short)m_ItemID.Count);
		foreach (object value in m_ItemID)
		{
			NetMsg.FormatInt((int)value);
		}
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_QUERY_REFINE_EQUIP();
	}
}
