/// <summary>
/// Recruits a partner.
/// </summary>
public class SendPartnerZhaoMuMsg : NetMsg
{
	public int m_iParterID;

	public SendPartnerZhaoMuMsg()
	{
		m_ID = 3072;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The partner id to recruit is the whole body, one int after the header. Clone gives an
		// instance with it at 0.
		NetMsg.FormatInt(m_iParterID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendPartnerZhaoMuMsg();
	}
}
