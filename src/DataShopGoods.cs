using UnityEngine;

/// <summary>
/// One goods of the shop, read from a row of the shop table. The limits are -1 when there is none;
/// the buy cooldown state (m_fcd, m_bIsLastCDBuy, m_lastTime) lives here so it survives the slot
/// that shows the goods being rebound to other goods.
/// </summary>
public class DataShopGoods
{
    public int m_Index;             //商品在商店表中的编号
    public int m_iGoodsType;        //1物品 2装备 3伙伴
    public int m_iGoodsId;
    public string m_sName;
    public string m_sIconName;
    public int m_iPrice;
    public int m_iDisPrice;         //折扣价，0为无折扣
    public int m_iPriceAdd;         //每多买一个增加的价格
    public int m_buyOnce;           //0可选数量购买，否则一次买一个
    public int m_ibuyCD;            //购买冷却，毫秒
    public int m_iNeedVipLv;
    public int m_ServerLimit = -1;  //全服剩余限购数
    public int m_iEachLimit = -1;   //个人剩余限购数
    public int m_iMaxServerLimit = -1;
    public int m_iMaxEachLimit = -1;

    public int m_fcd;               //冷却剩余秒数
    public bool m_bIsLastCDBuy;     //是否在购买冷却中
    public float m_lastTime;        //冷却上次走时的时间
}
