/// <summary>
/// Takes the attachments of a mail.
/// </summary>
public class SendNM_GET_MAIL_FIlES : NetMsg
{
	public long id;

	public SendNM_GET_MAIL_FIlES()
	{
		m_ID = 3050;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(id);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_GET_MAIL_FIlES();
	}
}
