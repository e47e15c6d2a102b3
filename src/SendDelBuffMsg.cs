/// <summary>
/// Removes a buff from the player's role.
/// </summary>
public class SendDelBuffMsg : NetMsg
{
	public long m_MusterGUID;

	public int m_buffID;

	public SendDelBuffMsg()
	{
		m_ID = 3028;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_MusterGUID);
		NetMsg.FormatInt(m_buffID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendDelBuffMsg();
	}
}
