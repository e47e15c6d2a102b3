/*
 * Rebuilds the player's boss tower item list from the server reply and opens the boss tower view.
 * On status 0 it clears the list and turns each item id into an Item whose index comes from its
 * item type. It then shows the view, resets it to its first sign and announces the change.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 接受到boss塔物品列表信息
/// </summary>
public class RecvNM_MH_RECV_BOSSLIST : NetMsg
{
    public RecvNM_MH_RECV_BOSSLIST()
    {
        m_ID = 739;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvNM_MH_RECV_BOSSLIST();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte success = NetMsg.UnFormatByte();
        if (success == 0)
        {
            ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_BOSSTOWER];
            items.Clear();
            byte num = NetMsg.UnFormatByte();
            for (int i = 0; i < num; i++)
            {
                int itemid = NetMsg.UnFormatInt();
                Item item = Item.initBossTowerItem(itemid);
                // The index starts at item type times 100, so type 3 gives 300. Each existing item
                // that already holds that index raises it by one, so a second type-3 item becomes
                // 301.
                item.index = (int)item.attribute_normal.itemType * 100;
                if (items.Count > 0)
                {
                    foreach(Item it in items)
                    {
                        if (it.index == item.index)
                        {
                            item.index++;
                        }
                    }
   
                }
                items.Add(item);
            }
            BossTowerManager.Get().Show(true);
            BossTowerManager.Get().mbd.setCruntSign(0);
            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_BOSSTOWER);
        }
        NetMsg.EndUnFormat();
    }
}
