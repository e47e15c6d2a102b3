/// <summary>
/// Puts a partner into the lineup (index -1 lets the server pick the slot), or with id 0 takes the
/// slot's partner out.
/// </summary>
public class SendDispatchSoldiersMsg : NetMsg
{
	public int m_GeneralID;

	public int m_index;

	public SendDispatchSoldiersMsg()
	{
		m_ID = 3029;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_GeneralID);
		NetMsg.FormatInt(m_index);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendDispatchSoldiersMsg();
	}
}
