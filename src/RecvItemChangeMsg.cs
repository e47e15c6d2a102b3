using System.Collections;
using UnityEngine;

/// <summary>
/// 道具变化
/// One of the player's items as the server now holds it, in one of the item lists (eBroadType) and
/// in one grid of it (Item.index): a new guid is added to the list, a known one takes the new grid
/// and count (and, told with another item number, becomes that item), and a count of 0 takes it
/// out. The open board of that list redraws; new equipment in the bag opens the auto-dress offer.
/// </summary>
public class RecvItemChangeMsg : NetMsg
{
    short m_Where;
    short m_Grid;
    long m_ItemGuid;
    int m_ItemId;
    int m_Count;

    public RecvItemChangeMsg()
    {
        m_ID = 3101;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvItemChangeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[m_Where - 1];
        Item item = null;
        foreach (Item it in items)
        {
            if (it.attribute_normal.guid == m_ItemGuid)
            {
                item = it;
                break;
            }
        }

        if (m_Count == 0)
        {
            items.Remove(item);
        }
        else
        {
            bool added = item == null;
            if (added || item.attribute_normal.itemNumber != m_ItemId)
            {
                // A known guid told with another item number (a fabao levelled up) becomes that item.
                Item told = Item.GetItem(m_ItemId);
                told.attribute_normal.guid = m_ItemGuid;
                if (added)
                {
                    items.Add(told);
                }
                else
                {
                    items[items.IndexOf(item)] = told;
                }
                item = told;
            }
            item.index = m_Grid;
            item.attribute_normal.count = m_Count;
            // A piece of equipment come into the bag in the game (the main screen is up): the
            // auto-dress board offers it, or better equipment of the bag, when it beats what is worn.
            if (added && m_Where == (short)eBroadType.WHERE_CARRY && item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU
                && MainManager.Get().m_Broad != null)
            {
                AutoDressManager.Get().Show(true);
            }
        }
        if (m_Where == (short)eBroadType.WHERE_EQUIP)
        {
            // The worn list holds its items in slot order, the four slots that the team points and
            // the set effect read always there: an empty one holds a blank Item, as a partner's
            // m_EquipList does (SeReNM_EQUIP_INFO).
            ArrayList slots = new ArrayList();
            for (int slot = 0; slot < 5; slot++)
            {
                bool held = false;
                foreach (Item it in items)
                {
                    if (it.index == slot && it.attribute_normal.itemNumber != 0)
                    {
                        slots.Add(it);
                        held = true;
                    }
                }
                if (!held && slot < 4)
                {
                    Item blank = Item.GetItem(0);
                    blank.index = slot;
                    slots.Add(blank);
                }
            }
            items.Clear();
            items.AddRange(slots);
        }
        GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType)m_Where);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Where = NetMsg.UnFormatShort();
        m_Grid = NetMsg.UnFormatShort();
        m_ItemGuid = NetMsg.UnFormatInt64();
        m_ItemId = NetMsg.UnFormatInt();
        m_Count = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
