/*
 * Fills four labels with an enhancement preview of the item in the target bag slot. When the
 * slot's icon has an atlas, the item is looked up by the slot's type and list indexes and its
 * first attribute is shown. Otherwise every label is cleared.
 */
using UnityEngine;
using Engine.Utility;

public class IntensifyitemManager : MonoBehaviour {
	
	public UILabel m_arrtLabel;		
	public UILabel m_addArrtLabel;
	public UILabel m_costLabel;
	public UILabel m_discountLabel;
	
	public BagItemBroad target;
	public void refresh(){
		//第一步　查看target里面的图片是不是为空
		//第二部　在arraryList里面取数值用来显示
		//不为空
		if(target.m_iconSprite.atlas != null) {
		Item item = GameMain.m_sGameMain.m_Me.m_ItemList[target.m_iTypeIndex][target.m_iListIndex]as Item;
			target.Refresh(null);
			// Shows the attribute name from the arrt enum, then the value in green NGUI colour
			// markup. Example: base 50 and grow 5 show "+50" here and "+55" on the next line.
			m_arrtLabel.text = ((Engine.Utility.arrt)((subAttr)item.attribute_equ.attrList[0]).attr_type).ToString() +"[00FF00]+"+ ((subAttr)item.attribute_equ.attrList[0]).baseValue.ToString();
			m_addArrtLabel.text = ((Engine.Utility.arrt)((subAttr)item.attribute_equ.attrList[0]).attr_type).ToString() +"[00FF00]+"+ (((subAttr)item.attribute_equ.attrList[0]).baseValue+((subAttr)item.attribute_equ.attrList[0]).growValue).ToString();
			m_costLabel.text = "1000000000";
			m_discountLabel.text = "-10000000000";
		}
		//为空
		//全部文字清空
		else
		{
			m_arrtLabel.text =string.Empty;
			m_addArrtLabel.text = string.Empty;
			m_costLabel.text = string.Empty;
			m_discountLabel.text = string.Empty;
		}
			
	}
}
