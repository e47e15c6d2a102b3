/// <summary>
/// Buys a number of one item of the sky shop.
/// </summary>
public class SendSkyExchangeItemMsg : NetMsg
{
	public int iItemIndex;

	public int iItemCount;

	public SendSkyExchangeItemMsg()
	{
		m_ID = 3087;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(iItemIndex);
		NetMsg.FormatInt(iItemCount);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendSkyExchangeItemMsg();
	}
}
