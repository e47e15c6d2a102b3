using System.Collections;
using UnityEngine;

/// <summary>
/// The auto-dress board: it offers a piece of equipment in the bag that is better than what the
/// player wears in its slot (a higher main attribute at its intensify level, or a slot worn
/// empty), to put on at once or to leave in the bag.
/// </summary>
public class AutoDressManager : UIBase
{
    static AutoDressManager m_Manager = null;
    public AutoDressBroad m_Broad;

    /// <summary>
    /// The equipment offered.
    /// </summary>
    public Item m_Item;

    public AutoDressManager()
    {
    }

    public static AutoDressManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AutoDressManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AutoDressManager";
        m_SrcName = "AutoDressBroad";
    }

    /// <summary>
    /// Shows the board with the better equipment of the bag; with none, the board stays closed.
    /// </summary>
    public override void Show(bool isShow)
    {
        if (isShow)
        {
            m_Item = FindBetterEquip();
            if (m_Item == null)
            {
                isShow = false;
            }
        }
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
    /// Puts the offered equipment on: from its bag grid to its slot of the worn equipment.
    /// </summary>
    public void DressUp()
    {
        if (m_Item != null)
        {
            new SendNM_GS_CL_DEPOSIT_ITEM
            {
                m_fromtype = (short)eBroadType.WHERE_CARRY,
                m_fromindex = (short)m_Item.index,
                m_totype = (short)eBroadType.WHERE_EQUIP,
                m_toindex = (short)((int)m_Item.attribute_equ.attr_type - 7)
            }.Send();
        }
        Show(false);
    }

    /// <summary>
    /// Leaves the offered equipment in the bag: it flies into it.
    /// </summary>
    public void FlyToBag()
    {
        if (m_Item != null)
        {
            ItemFlyIntoBagManager.m_sItemFly.Fly(m_Item);
        }
        Show(false);
    }

    Item FindBetterEquip()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        ArrayList worn = me.m_ItemList[(int)eBroadType.WHERE_EQUIP - 1];
        foreach (Item item in me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1])
        {
            if (item.attribute_normal.itemType != eITEMTYPE.ITEM_EQUEU || item.attribute_normal.level > me.GetLevel()
                || item.attribute_equ.attrList == null || item.attribute_equ.attrList.Count == 0)
            {
                continue;
            }
            Item current = null;
            foreach (Item w in worn)
            {
                if (w.attribute_equ.attr_type == item.attribute_equ.attr_type)
                {
                    current = w;
                    break;
                }
            }
            if (current == null || current.attribute_equ.attrList == null || current.attribute_equ.attrList.Count == 0
                || MainValue(item) > MainValue(current))
            {
                return item;
            }
        }
        return null;
    }

    static float MainValue(Item item)
    {
        subAttr main = (subAttr)item.attribute_equ.attrList[0];
        return main.baseValue + main.growValue * item.attribute_equ.intensifyLevel;
    }
}
