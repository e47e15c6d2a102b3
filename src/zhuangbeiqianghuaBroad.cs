/*
 * Fills the equipment-enhancement panel from the first item of the player's equipment list and
 * sends the enhance request for that item. refresh shows the item in the target slot, its current
 * and next-level main attribute, and the cost from the equipupgrade table. intensifyItem sends the
 * request with pay type 0.
 */
using UnityEngine;
using Engine.Utility;
using System.Collections;
/// <summary>
/// 装备强化界面容器，因为它要用到装备模块的方法和属性，放在此类中封装。
/// </summary>
public class zhuangbeiqianghuaBroad : MonoBehaviour {
	public UILabel m_arrtLabel;
    public UILabel m_addArrtLabel;
	public UILabel m_costLabel;
    public UILabel m_discountLabel;
	
	public BagItemBroad target;
	// Use this for initialization
	void Start () {
        m_addArrtLabel.font = GameUI.Get().m_MyFont;
        m_costLabel.font = GameUI.Get().m_MyFont;
        m_arrtLabel.font = GameUI.Get().m_MyFont;
	}
	/// <summary>
    /// 点击装备栏的刷新
	/// </summary>
	public void refresh()
	{
        // Only index 0 of the equipment list is used as the item to enhance.
        ArrayList array = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEMTYPE.IT_EQUIP];
		Item data = null;
		if(array.Count>0)
		{
			target.m_iTypeIndex = (int)eITEMTYPE.IT_EQUIP;
			data = array[0] as Item;
			array[0] = data;
			target.Refresh(data);
		}
		else
		{
			target.clear();
		}
		// The labels are filled only when the slot shows an icon with an atlas, which is how this
		// code decides that an item is present.
		if(target.m_iconSprite!=null&&target.m_iconSprite.atlas!=null)
		{
            // Each value is base plus grow times enhance level, shown as a white name and a green
            // number. For example, base 100, grow 5 and level 3 give +115 now and +120 at the next
            // level.
            m_arrtLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)data.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)data.attribute_equ.attrList[0]).baseValue + ((subAttr)data.attribute_equ.attrList[0]).growValue * data.attribute_equ.intensifyLevel);
            m_addArrtLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)data.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)data.attribute_equ.attrList[0]).baseValue + ((subAttr)data.attribute_equ.attrList[0]).growValue * (1 + data.attribute_equ.intensifyLevel));
			Table tableEquQh = TableManager.Get().GetTableFrom("equipupgrade");
            // The cost row is keyed by the current enhance level, and the column is chosen by item
            // quality.
            m_costLabel.text = tableEquQh.GetIniData(data.attribute_equ.intensifyLevel.ToString(), GetQuaString(data.attribute_normal.itemQuality));

		}
		else
		{
            m_arrtLabel.text = string.Empty;
			m_addArrtLabel.text = string.Empty;
			m_costLabel.text = string.Empty;
		}
	}

    /// <summary>
    /// Maps quality to a cost column: green to rank2, blue to rank3, violet to rank4, orange to
    /// rank5, yellow to rank6, and any other quality to rank1.
    /// </summary>
    private string GetQuaString(eITEMQUALITY e)
    {
        switch (e)
        {
            case eITEMQUALITY.ITEM_BLUE:
                return "rank3Cost";
            case eITEMQUALITY.ITEM_GREEN:
                return "rank2Cost";
            case eITEMQUALITY.ITEM_VIOLET:
                return "rank4Cost";
            case eITEMQUALITY.ITEM_ORANGE:
                return "rank5Cost";
            case eITEMQUALITY.ITEM_YELLOW:
                return "rank6Cost";
            default:
                return "rank1Cost";
        }
    }
	
    
	/// <summary>
	/// 发送强化装备的信息。
	/// </summary>
	void intensifyItem()//强化按钮的事件
	{
        ArrayList array = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEMTYPE.IT_EQUIP];
		if(array.Count>0)
		{
			Item data= array[0] as Item;
			SendNM_SPC_INTENSIFYITEM s = new SendNM_SPC_INTENSIFYITEM();
			s.m_itemGuid = data.attribute_normal.guid;
			s.m_paytype = 0;
			s.Send();
		}
		else//装备不在背包中
		{
			// With no equipment, only floating message 24015 is shown and nothing is sent.
			ScreenFlowWordMgr.Get().Add(24015);	
		}
	}
}
