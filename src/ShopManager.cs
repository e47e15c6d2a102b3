using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Manager of the shop board. The goods are read once from the "shop" table into one list per
/// shop tag (m_GoodsDictionary, keyed by (int)EMSHOPTAGTYPE, one list for every tag); the
/// athletics honour board shows the yuanqi list from the same dictionary.
/// </summary>
public class ShopManager : UIBase
{
    static ShopManager m_Manager = null;
    public ShopBroad m_Broad = null;
    /// <summary>
    /// The tab the board opens on at its next show.
    /// </summary>
    public EMSHOPTAGTYPE m_OpenTag = EMSHOPTAGTYPE.SHOPTAG_NEW;
    public Dictionary<int, List<DataShopGoods>> m_GoodsDictionary = new Dictionary<int, List<DataShopGoods>>();

    public ShopManager()
    {

    }

    static public ShopManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ShopManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ShopManager";
        m_SrcName = "ShopBroad";
        LoadGoods();
    }

    /// <summary>
    /// Rows are keyed 1..count. Columns: tag (an EMSHOPTAGTYPE value), type (1 item, 2 equipment,
    /// 3 partner), goodsid, price, disprice, priceadd, buyonce, buycd (ms), viplv, serverlimit and
    /// eachlimit (empty for no limit). Name and icon come from the goods' own item.
    /// </summary>
    void LoadGoods()
    {
        foreach (EMSHOPTAGTYPE tag in Enum.GetValues(typeof(EMSHOPTAGTYPE)))
        {
            m_GoodsDictionary[(int)tag] = new List<DataShopGoods>();
        }
        Table shopTable = TableManager.Get().GetTableFrom("shop");
        if (shopTable == null)
        {
            return;
        }
        for (int i = 1; i < shopTable.GetIniCount() + 1; i++)
        {
            string row = i.ToString();
            int tag = ReadInt(shopTable, row, "tag", (int)EMSHOPTAGTYPE.SHOPTAG_INVALID);
            if (!m_GoodsDictionary.ContainsKey(tag))
            {
                continue;
            }
            DataShopGoods goods = new DataShopGoods();
            goods.m_Index = i;
            goods.m_iGoodsType = ReadInt(shopTable, row, "type", 1);
            goods.m_iGoodsId = ReadInt(shopTable, row, "goodsid", 0);
            Item item = Item.GetItem(goods.m_iGoodsId, 0);
            goods.m_sName = item.attribute_normal.name;
            goods.m_sIconName = item.attribute_normal.spriteName;
            goods.m_iPrice = ReadInt(shopTable, row, "price", 0);
            goods.m_iDisPrice = ReadInt(shopTable, row, "disprice", 0);
            goods.m_iPriceAdd = ReadInt(shopTable, row, "priceadd", 0);
            goods.m_buyOnce = ReadInt(shopTable, row, "buyonce", 0);
            goods.m_ibuyCD = ReadInt(shopTable, row, "buycd", 0);
            goods.m_iNeedVipLv = ReadInt(shopTable, row, "viplv", 0);
            goods.m_iMaxServerLimit = ReadInt(shopTable, row, "serverlimit", -1);
            goods.m_iMaxEachLimit = ReadInt(shopTable, row, "eachlimit", -1);
            // Until the server tells otherwise, the whole limit is left.
            goods.m_ServerLimit = goods.m_iMaxServerLimit;
            goods.m_iEachLimit = goods.m_iMaxEachLimit;
            m_GoodsDictionary[tag].Add(goods);
        }
    }

    static int ReadInt(Table table, string row, string col, int empty)
    {
        string value = table.GetIniData(row, col);
        if (string.IsNullOrEmpty(value))
        {
            return empty;
        }
        return Convert.ToInt32(value);
    }

    public void Show(bool isShow, EMSHOPTAGTYPE tag)
    {
        m_OpenTag = tag;
        Show(isShow);
    }

    /// <summary>
    /// The board is loaded once and opens on m_OpenTag when it starts; each later show switches it
    /// to m_OpenTag with the deal panel closed.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            // Closing the deal panel also releases the input it blocks.
            m_Broad.ShowDealPanel(false, null);
            if (isShow)
            {
                m_Broad.ChangeTag(m_OpenTag);
            }
        }
    }

    /// <summary>
    /// Buys the goods of the open deal panel in the chosen quantity, closes the panel and starts
    /// the goods' buy cooldown at once.
    /// </summary>
    public void SendBuyGoods()
    {
        if (m_Broad != null && m_Broad.m_Goods != null)
        {
            SendBuyShopGoodsMsg msg = new SendBuyShopGoodsMsg();
            msg.m_Index = m_Broad.m_Goods.m_Index;
            msg.m_iGoodsId = m_Broad.m_Goods.m_iGoodsId;
            msg.m_iNum = m_Broad.m_iGoodsNum;
            msg.Send();
            ShopGoods goods = m_Broad.m_Goods;
            m_Broad.ShowDealPanel(false, null);
            goods.SetBeginCD();
        }
    }
}
