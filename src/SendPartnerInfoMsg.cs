/// <summary>
/// Asks for the details of a partner (m_type 1) or of a partner soul (m_type 0).
/// </summary>
public class SendPartnerInfoMsg : NetMsg
{
	public int m_iPartnerId;

	public byte m_type;

	public SendPartnerInfoMsg()
	{
		m_ID = 3071;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_iPartnerId);
		NetMsg.FormatByte(m_type);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendPartnerInfoMsg();
	}
}
