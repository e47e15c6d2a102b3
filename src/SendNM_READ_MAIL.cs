/// <summary>
/// Marks a mail as read.
/// </summary>
public class SendNM_READ_MAIL : NetMsg
{
	public long id;

	public SendNM_READ_MAIL()
	{
		m_ID = 3057;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The mail id is the whole body, written as a 64-bit value. A clone starts with id 0.
		NetMsg.FormatInt64(id);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_READ_MAIL();
	}
}
