/*
 * Keeps the intensify slot list, m_ItemList[10], in step with this slot. OnAdd pops a type and
 * index from ItemManegerEx and makes that item the list's only entry. OnAddPet does the same with
 * a given item. Both then refresh m_IIB. OnSelect and clear remove entries and send a
 * WHERE_INTENSIFY board-change message.
 */
using UnityEngine;
using System.Collections;
using Engine.Utility;
using StepData;

public class MsgIntenItem : MonoBehaviour {
    public BagItemBroad m_BIB;
    public ItemIntensifyBroad m_IIB;
    byte type;
    int index;
    Item item;
	void OnAdd(GameObject pressed){
        ItemManegerEx.Get().pop(out type, out index);
        ArrayList alist = GameMain.m_sGameMain.m_Me.m_ItemList[10];
        item = GameMain.m_sGameMain.m_Me.m_ItemList[type][index] as Item;
        alist.Clear();
        alist.Add(item);
        m_IIB.Refresh();
	}
    public void OnAddPet(Item item)
    {
        ArrayList alist = GameMain.m_sGameMain.m_Me.m_ItemList[10];
        alist.Clear();
        alist.Add(item);
        m_IIB.Refresh();
    }
	/// <summary>
	/// Acts only when the slot holds an item (m_iListIndex is not -1). Slot index 0 empties the
	/// whole list, and any other slot removes just its own entry at m_BIB.m_index.
	/// </summary>
	void OnSelect(){
        if (m_BIB.m_iListIndex != -1)
        {
            if(m_BIB.m_index == 0)
            {
                clear();
            }
            else
            {
                subInIndex(index);
            }

            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_INTENSIFY);
        }
	}


    void subInIndex(int listindex)
    {
        ArrayList alist2 = GameMain.m_sGameMain.m_Me.m_ItemList[10];
        alist2.RemoveAt(m_BIB.m_index);
    }

	/// <summary>
	/// Runs only once the item field has been set. Only OnAdd sets it, because OnAddPet's parameter
	/// shadows the field.
	/// </summary>
	public void clear(){
        if (m_BIB != null&&item !=null)
        {
            ArrayList alist2 = GameMain.m_sGameMain.m_Me.m_ItemList[10];
            alist2.Clear();
            m_BIB.clear();
            m_BIB.Refresh(null);
            m_IIB.Refresh();
            
            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_INTENSIFY);
        }

    }
	
}
