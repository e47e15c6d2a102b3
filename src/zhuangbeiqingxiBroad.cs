/*
 * Drives the gem inlay page for the first item of the player's equipment list. Refresh points the
 * equipment slot at that item, shows its main attribute and hole count, and sets up each hole
 * slot. It then places the gems, which are the items after index 0 in that list, into the holes
 * named by their index field. inlay and cleanHole send inlay and hole-refresh messages for the
 * item at the slot's list index.
 */
using UnityEngine;
using Engine.Utility;
using System.Collections;
/// <summary>
/// 封装“宝石镶嵌”页面的broad,
/// </summary>
public class zhuangbeiqingxiBroad : MonoBehaviour {
	/// <summary>
	/// 装备栏中的装备。
	/// </summary>
	public BagItemBroad equItem;
	/// <summary>
	/// 装备上的孔
	/// </summary>
	public GameObject[] holelist;
	/// <summary>
	/// 装备的强化属性加成。
	/// </summary>
	public UILabel mainAttrLabel;
	/// <summary>
	/// 装备的孔数。
	/// </summary>
	public UILabel holeCountLabel;
	/// <summary>
	/// 孔属性显示标题。
	/// </summary>
	public UILabel[] holeLabel;
	/// <summary>
	/// 装备是否有改变（选择的装备改变）
	/// </summary>
	public bool changed=false;
	// Use this for initialization
	void Start () {
		mainAttrLabel.font = GameUI.Get().m_MyFont;	
		holeCountLabel.font = GameUI.Get().m_MyFont;
		foreach(UILabel label in holeLabel)
		{
			label.font = GameUI.Get().m_MyFont;	
		}
	}
	public void Refresh()
	{
        ArrayList array = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEMTYPE.IT_EQUIP];
        //因为其中装备的keysindex可能发生了修改，且容器的更改并不能及时影响到装备的keyindex，若再不更改，则会对使用者造成错觉，可能会认为keyindex没有发生改变。
        if (array.Count > 0)
        {
            equItem.m_iTypeIndex = (int)eITEMTYPE.IT_EQUIP;
            equItem.m_iListIndex = 0;
        }
		equItem.Refresh(null);//先清空。
		Item equData =null;
			//装备存在，否则不进行装备属性及镶嵌孔的赋值。
		if(equItem.m_iconSprite!=null&& equItem.m_iconSprite.atlas!=null)//装备存在。
		{
			// The item is then looked up by GUID in lists 0 and 1, and any match replaces it. A
			// match in list 1 wins because its loop runs last, and the found instance is written
			// back to index 0 of the equipment list.
			equData  = GameMain.m_sGameMain.m_Me.m_ItemList[equItem.m_iTypeIndex][equItem.m_iListIndex] as Item;
			foreach(Item eq in GameMain.m_sGameMain.m_Me.m_ItemList[0])
			{
				if(equData.attribute_normal.guid == eq.attribute_normal.guid)
				{
					equData = eq;	
					break;
				}
			}
			foreach(Item eq in GameMain.m_sGameMain.m_Me.m_ItemList[1])
			{
				if(equData.attribute_normal.guid == eq.attribute_normal.guid)
				{
					equData = eq;	
					break;
				}
			}
            array[0] = equData;
			subAttr subattr  = (subAttr)equData.attribute_equ.attrList[0];
            // The main attribute value is base plus enhance level times grow, the same formula
            // used on the enhancement page.
            mainAttrLabel.text = Item.coverArrt((arrt)subattr.attr_type) + "+" + (subattr.baseValue + equData.attribute_equ.intensifyLevel * subattr.growValue);
			if(equData.attribute_equ.holeList!=null)
			{
				holeCountLabel.text = equData.attribute_equ.holeList.Count.ToString();
			
			}
			else
			{
				holeCountLabel.text = "0";		
			}
			// Slots beyond the hole count are disabled; a null holeList disables every
			// slot.
			for(int i =0;i<holelist.Length;i++)//默认关闭孔。
			{
				if(equData.attribute_equ.holeList!=null && i<equData.attribute_equ.holeList.Count)
				   holelist[i].GetComponent<holeBroad>().init((holeAttr)equData.attribute_equ.holeList[i]);
				else
				    holelist[i].GetComponent<holeBroad>().SetEnable(false);
 			}
            // Index 0 holds the equipment itself, so gems start at 1. Each gem's index picks both
            // its hole slot and its label, and its base value is shown multiplied by 100 with a
            // percent sign.
            for (int i = 1; i < array.Count; i++)//遍历宝石
            {
                Item jw = array[i] as Item;
                holelist[jw.index].GetComponent<holeBroad>().hole.Refresh(jw);
                holeLabel[jw.index].text = Item.coverJWArrt((jewelrArrt)((subAttr)jw.attribute_equ.attrList[0]).attr_type) + "+"+((subAttr)jw.attribute_equ.attrList[0]).baseValue*100+"%";
            }
		}
		else
		{
			mainAttrLabel.text = string.Empty;
			holeCountLabel.text = string.Empty;
			
			// Every hole is disabled and every label cleared, so holeLabel must have at least as
			// many entries as holelist.
			for(int i =0;i<holelist.Length;i++)//默认关闭孔。
			{
				holelist[i].GetComponent<holeBroad>().SetEnable(false);
                holeLabel[i].text = string.Empty;
 			}//for
		}//else
	}
	/// <summary>
	/// 清空装备
	/// </summary>
	public void clear()
	{
        equItem.Refresh(null);  
	}
    /// <summary>
    /// 镶嵌
    /// </summary>
    /// <param name="listIndex">物品在背包中的下标,</param>
    public void inlay(int listIndex)
    {
        ArrayList array = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEMTYPE.IT_EQUIP];
        Item jwData = array[listIndex] as Item;
        Item equData = array[equItem.m_iListIndex] as Item;
        SendNM_SPC_INLAYITEM sp = new SendNM_SPC_INLAYITEM();//发送镶嵌的消息
        sp.m_itemGuid = equData.attribute_normal.guid;
        // The gem's position in the equipment list is sent as the index and must fit in a byte (0
        // to 255). The equipment itself comes from the slot's list index set by Refresh.
        sp.m_index = (byte)listIndex;
        sp.m_jwGuid = jwData.attribute_normal.guid;
        sp.m_paytype = 0;
        sp.Send();
    }
	/// <summary>
	/// 清除宝石。
	/// </summary>
    public void cleanHole(int listIndex)
    {
        ArrayList array = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEMTYPE.IT_EQUIP];
        Item equData = array[equItem.m_iListIndex] as Item;
        SendNM_SPC_REFRESHITEM sp = new SendNM_SPC_REFRESHITEM();
        sp.m_itemGuid = equData.attribute_normal.guid;//装备的guid
        // Here the index is a hole number, not a list position as in inlay.
        sp.m_index = (byte)listIndex;//孔的下标。
        sp.m_paytype = 0;
        sp.Send();
    }
}
