/// <summary>
/// Inlays a gem into a hole of an equipment.
/// </summary>
public class SendNM_SPC_INLAYITEM : NetMsg
{
	public long m_itemGuid;

	public byte m_index;

	public long m_jwGuid;

	public short m_paytype;

	public SendNM_SPC_INLAYITEM()
	{
		m_ID = 3058;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Fields are written untagged after the head, so this order of guid, hole index, gem guid
		// and pay type is the whole layout.
		NetMsg.FormatInt64(m_itemGuid);
		NetMsg.FormatByte(m_index);
		NetMsg.FormatInt64(m_jwGuid);
		NetMsg.FormatShort(m_paytype);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		// Gives a fresh message with the same id and secret; no field values are copied.
		return new SendNM_SPC_INLAYITEM();
	}
}
