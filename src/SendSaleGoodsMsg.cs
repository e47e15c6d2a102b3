/// <summary>
/// Sells a number of an item to a shop; the item guid goes as text.
/// </summary>
public class SendSaleGoodsMsg : NetMsg
{
	public int m_iShopIndex;

	public int m_iGoodsID;

	public string m_sGoodsGUID;

	public int m_Num;

	public SendSaleGoodsMsg()
	{
		m_ID = 3079;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_iShopIndex);
		NetMsg.FormatInt(m_iGoodsID);
		NetMsg.FormatString(m_sGoodsGUID);
		NetMsg.FormatInt(m_Num);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendSaleGoodsMsg();
	}
}
