using UnityEngine;

/// <summary>
/// The quick-buy board (BagBuyManager): the item offered in its slot with its name, and the price
/// of the shop goods that sells it (its discount price when it has one). The buy button calls
/// OnBuy, the close button OnClose.
/// </summary>
public class BagBuyBroad : MonoBehaviour
{
    public BagItemBroad m_ItemSlot;
    public UILabel m_NameLabel;
    public UILabel m_PriceLabel;

    void Start()
    {
        BagBuyManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(BagBuyManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        Refresh();
    }

    public void Refresh()
    {
        Item item = Item.GetItem(BagBuyManager.Get().m_iItemId);
        if (m_ItemSlot != null)
        {
            m_ItemSlot.Refresh(item);
        }
        if (m_NameLabel != null)
        {
            m_NameLabel.text = Item.GetQualityColor(item.attribute_normal.itemQuality) + item.attribute_normal.name;
        }
        if (m_PriceLabel != null)
        {
            DataShopGoods goods = BagBuyManager.Get().GetGoods();
            if (goods == null)
            {
                m_PriceLabel.text = string.Empty;
            }
            else
            {
                m_PriceLabel.text = (goods.m_iDisPrice > 0 ? goods.m_iDisPrice : goods.m_iPrice).ToString();
            }
        }
    }

    void OnBuy()
    {
        BagBuyManager.Get().Buy();
    }

    void OnClose()
    {
        BagBuyManager.Get().Show(false);
    }
}
