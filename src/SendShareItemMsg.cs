/// <summary>
/// Shows an item in the general chat channel.
/// </summary>
public class SendShareItemMsg : NetMsg
{
	public long itemguid;

	public SendShareItemMsg()
	{
		m_ID = 3082;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(itemguid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendShareItemMsg();
	}
}
