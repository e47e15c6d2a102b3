using System.Collections.Generic;

/// <summary>
/// The quick-buy board of the bag: when a box or its key is used without the other one, it offers
/// the missing item (m_iItemId) from the shop, bought at the price of the shop goods that sells it.
/// m_lPairId is the item it opens with.
/// </summary>
public class BagBuyManager : UIBase
{
    static BagBuyManager m_Manager = null;
    public BagBuyBroad m_Broad;

    public int m_iItemId;
    public long m_lPairId;

    public BagBuyManager()
    {
    }

    public static BagBuyManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BagBuyManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BagBuyManager";
        m_SrcName = "BagBuyBroad";
    }

    /// <summary>
    /// The item to offer, and the item it goes with.
    /// </summary>
    public void SetItemId(int itemId, long pairId)
    {
        m_iItemId = itemId;
        m_lPairId = pairId;
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Refresh();
            }
        }
    }

    /// <summary>
    /// The shop goods that sells the item offered, or null when no shop sells it.
    /// </summary>
    public DataShopGoods GetGoods()
    {
        foreach (List<DataShopGoods> goodsList in ShopManager.Get().m_GoodsDictionary.Values)
        {
            foreach (DataShopGoods goods in goodsList)
            {
                if (goods.m_iGoodsId == m_iItemId)
                {
                    return goods;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Buys one of the item offered and closes the board.
    /// </summary>
    public void Buy()
    {
        DataShopGoods goods = GetGoods();
        if (goods != null)
        {
            new SendBuyShopGoodsMsg
            {
                m_Index = goods.m_Index,
                m_iGoodsId = goods.m_iGoodsId,
                m_iNum = 1
            }.Send();
        }
        Show(false);
    }
}
