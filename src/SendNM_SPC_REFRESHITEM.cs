/// <summary>
/// Refreshes a hole of an equipment.
/// </summary>
public class SendNM_SPC_REFRESHITEM : NetMsg
{
	public long m_itemGuid;

	public byte m_index;

	public short m_paytype;

	public SendNM_SPC_REFRESHITEM()
	{
		m_ID = 3062;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The body order is item guid as a long, hole index as a byte, then pay type as a short.
		// Changing a field's type changes the layout, because each Format call writes its own
		// width.
		NetMsg.FormatInt64(m_itemGuid);
		NetMsg.FormatByte(m_index);
		NetMsg.FormatShort(m_paytype);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_REFRESHITEM();
	}
}
