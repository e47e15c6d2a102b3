/// <summary>
/// Gives the wings of a slot to a partner, or with partner id 0 to the role.
/// </summary>
public class SendWingYuHuaMsg : NetMsg
{
	public int m_index;

	public int m_PartnerID;

	public SendWingYuHuaMsg()
	{
		m_ID = 3091;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_index);
		NetMsg.FormatInt(m_PartnerID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendWingYuHuaMsg();
	}
}
