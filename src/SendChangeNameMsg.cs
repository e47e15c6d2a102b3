/// <summary>
/// Renames the role.
/// </summary>
public class SendChangeNameMsg : NetMsg
{
	public string m_NewName;

	public SendChangeNameMsg()
	{
		m_ID = 3023;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The new name is the whole body, written by FormatString exactly as it is set on
		// m_NewName.
		NetMsg.FormatString(m_NewName);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendChangeNameMsg();
	}
}
