/// <summary>
/// Buys a number of one goods from a shop.
/// </summary>
public class SendBuyShopGoodsMsg : NetMsg
{
	public int m_Index;

	public int m_iGoodsId;

	public int m_iNum;

	public SendBuyShopGoodsMsg()
	{
		m_ID = 3019;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_Index);
		NetMsg.FormatInt(m_iGoodsId);
		NetMsg.FormatInt(m_iNum);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendBuyShopGoodsMsg();
	}
}
