/// <summary>
/// Moves an item from one container slot to another.
/// </summary>
public class SendNM_GS_CL_DEPOSIT_ITEM : NetMsg
{
	public short m_totype;

	public short m_toindex;

	public short m_fromtype;

	public short m_fromindex;

	public SendNM_GS_CL_DEPOSIT_ITEM()
	{
		m_ID = 3051;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// The body is four shorts, with the destination pair before the source pair: to type, to
	/// index, from type, from index. The wire layout follows these calls, not the order the fields
	/// are declared in.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatShort(m_totype);
		NetMsg.FormatShort(m_toindex);
		NetMsg.FormatShort(m_fromtype);
		NetMsg.FormatShort(m_fromindex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_GS_CL_DEPOSIT_ITEM();
	}
}
