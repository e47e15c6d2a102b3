using UnityEngine;

/// <summary>
/// The auto-dress board (AutoDressManager): the equipment offered in its slot, with its name and
/// main attribute; its buttons (AutoDressScript) put it on or leave it in the bag.
/// </summary>
public class AutoDressBroad : MonoBehaviour
{
    public BagItemBroad m_ItemSlot;
    public UILabel m_NameLabel;
    public UILabel m_AttrLabel;

    void Start()
    {
        AutoDressManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(AutoDressManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        Refresh();
    }

    public void Refresh()
    {
        Item item = AutoDressManager.Get().m_Item;
        if (item == null)
        {
            return;
        }
        if (m_ItemSlot != null)
        {
            m_ItemSlot.Refresh(item);
        }
        if (m_NameLabel != null)
        {
            m_NameLabel.text = Item.GetQualityColor(item.attribute_normal.itemQuality) + item.attribute_normal.name;
        }
        if (m_AttrLabel != null)
        {
            subAttr main = (subAttr)item.attribute_equ.attrList[0];
            m_AttrLabel.text = Item.coverArrt((Engine.Utility.arrt)main.attr_type) + "+" + (main.baseValue + main.growValue * item.attribute_equ.intensifyLevel);
        }
    }
}
