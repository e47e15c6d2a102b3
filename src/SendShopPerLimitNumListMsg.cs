/// <summary>
/// Asks for the per-player limited counts of the athletics-honour shop.
/// </summary>
public class SendShopPerLimitNumListMsg : NetMsg
{
	public long m_MuserGUID;

	public SendShopPerLimitNumListMsg()
	{
		m_ID = 3084;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_MuserGUID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendShopPerLimitNumListMsg();
	}
}
