/*
 * When a potion item from the WHERE_BAGUALU board is dropped on this cell, sends
 * SendNM_QUERY_BREWPOTION with the player's GUID, this cell's index and the item's number.
 */
using UnityEngine;
using System.Collections;
using Engine.Utility;

public class SendLiandan : MonoBehaviour
{
    public int indexer;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}

    void OnDrop(GameObject pressed)
    {
        BagItemBroad bib = pressed.GetComponent<BagItemBroad>();
        if (bib != null && bib.m_broadType == eBroadType.WHERE_BAGUALU &&
            bib.m_itemType == eITEMTYPE.ITEM_DanYao_Dan)
        {
            SendNM_QUERY_BREWPOTION m_potion = new SendNM_QUERY_BREWPOTION();
            m_potion.m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID();
            m_potion.m_jiugonggeIndex = (byte)indexer;
            ArrayList Dans = GameMain.m_sGameMain.m_Me.m_ItemList[13];
            // Slot list indexes are one-based against m_ItemList[13], so m_iListIndex 1 reads
            // Dans[0]. The number is narrowed to a short.
            m_potion.m_itemID = (short)((Dans[bib.m_iListIndex-1] as Item).attribute_normal.itemNumber);
            m_potion.Send();
        }
    }
}
