/// <summary>
/// Asks for the limited counts of the athletics-honour shop.
/// </summary>
public class SendShopLimitNumListMsg : NetMsg
{
	public long m_MusterGUID;

	public SendShopLimitNumListMsg()
	{
		m_ID = 3083;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_MusterGUID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendShopLimitNumListMsg();
	}
}
