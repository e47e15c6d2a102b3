/// <summary>
/// One top-up package of the recharge board, read from the channel's pay table: the price, the
/// price before any discount, the texts, the yuanbao given, and the ids the channel's payment
/// takes.
/// </summary>
public class RechargeCellData
{
    public double m_MoneyNum;
    public double m_OriginalMoneyNum;
    public string m_MoneyInfo;
    public string m_SellInfo;
    public int m_GetGold;
    public string m_ItemID;
    public string m_Productid;
}
