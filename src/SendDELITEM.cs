/// <summary>
/// Destroys an item of the bag.
/// </summary>
public class SendDELITEM : NetMsg
{
	public long m_itemGuid;

	public SendDELITEM()
	{
		m_ID = 3026;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_itemGuid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendDELITEM();
	}
}
