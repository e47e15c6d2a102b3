/*
 * An entry in an item-intensify list that shows an item's quality-coloured name, upgrade level and
 * icon. Clicking it makes the chosen item the only entry of the player's item list at index 10,
 * then calls Refresh on the linked ItemIntensifyBroad. The static m_ItemIndex, shared by every
 * entry, records which index was picked.
 */
using UnityEngine;
using System.Collections;

public class itensifyMSGItem : MonoBehaviour {

    public UILabel m_nameLabel;            //物品名称
    public UILabel m_lvlLabel;              //物品等级
    public BagItemBroad m_MSGBroad;
    public ItemIntensifyBroad m_iib;
    /// <summary>
    /// Shared by all instances and written on each click before the item list changes.
    /// </summary>
    public static byte m_ItemIndex = 0;

    public void Refresh(Item item)
    {
        m_nameLabel.font = GameUI.Get().m_MyFont;
        m_lvlLabel.font = GameUI.Get().m_MyFont;

        //设置物品名称颜色和名称
        m_nameLabel.text = Item.GetQualityColor(item.attribute_normal.itemQuality) + item.attribute_normal.name + "[-]";
        //设置等级
        m_lvlLabel.text = item.attribute_equ.intensifyLevel.ToString();
        m_MSGBroad.Refresh(item);
    }

    public void clear()
    {
        m_nameLabel.text = string.Empty;
        m_lvlLabel.text = string.Empty;
        m_MSGBroad.clear();
    }
    void OnClick()
    {
        // A click is ignored while the icon sprite has no atlas.
        if (m_MSGBroad.m_iconSprite.atlas == null)
        {
            return;
        }
        // With a bag list index set, the item comes from m_ItemList[0] at that index.
        if (m_MSGBroad.m_iListIndex != -1)
        {
            m_ItemIndex = (byte)m_MSGBroad.m_iListIndex;
            Item temItem = GameMain.m_sGameMain.m_Me.m_ItemList[0][m_MSGBroad.m_iListIndex] as Item;
            ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[10];
            items.Clear();
            items.Add(temItem);
            m_iib.Refresh();

            return;
        }
        else
        {
            // Otherwise this entry is located in messageList. Its index is parsed from the
            // object's name, which throws unless the name is a number from 0 to 255. The item is
            // taken from tempequlist at the entry's position, if that position exists.
            for (int i = 0; i < m_iib.messageList.Length; i++)
            {
                if (gameObject == m_iib.messageList[i])
                {
                    m_ItemIndex = byte.Parse(gameObject.name);
                    if (i < m_iib.tempequlist.Count)
                    {
                        ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[10];
                        items.Clear();
                        items.Add(m_iib.tempequlist[i] as Item);
                        m_iib.Refresh();
                        return;
                    }
                }             
            }
        }
    }

    
}
