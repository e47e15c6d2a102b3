/*
 * Holds the widgets and buy data for one shop slot. Clicking the slot asks the shop board for the
 * tooltip of entry m_shopIndex, and the buy button reads the same index from this component.
 */
using UnityEngine;

public class SkyActivityShopItem : MonoBehaviour
{
    public UISprite m_itemSprite;
    public UILabel m_nameLabel;
    public UILabel m_limitLabel;
    public UILabel m_costLabel;
    public int m_shopIndex;
    public Item m_buyItem;
    public Item m_costItem;
    public int m_costNum; 
    
    void OnClick()
    {
        SkyShopManager.Get().m_skyShopBoard.ShowItemToolTip(m_shopIndex);
    }
}
