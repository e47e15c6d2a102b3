/*
 * Applies a successful brew to one furnace slot. On status 0 it reads the slot index, a cooldown
 * and an item type. A nonzero type creates a furnace item at that slot in the player's furnace
 * list. It also sets the slot's cooldown, marks the slot stata3 in both the shared state array and
 * the slot view, and shows the item.
 */
using UnityEngine;
using System.Collections;

public class RecvNM_RECV_BREWPOTION : NetMsg
{
		
		public RecvNM_RECV_BREWPOTION ()
		{
				m_ID = 725;
				m_MsgLen = 0;
				m_Secret = 123;
		}
	
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_BREWPOTION ();
		}
	
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
		}
	
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
		
				byte success = NetMsg.UnFormatByte ();
				if (success == 0) {
						byte dangeindex = NetMsg.UnFormatByte ();
						// This cooldown is stored as received, while the furnace grid message
						// divides its cooldown by 1000.
						int cd = NetMsg.UnFormatInt ();
						short itemtype = NetMsg.UnFormatShort ();
                        if (itemtype != 0)
                        {
                            ArrayList dans = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_BAGUALU];
                            Item itemdan = Item.initBagualuItem(itemtype);
                            itemdan.index = dangeindex;
                            dans.Add(itemdan);
                            GameObject g = BagItemMsg.bagualuForMsg;
                            BagualuBroad bb = g.GetComponent<BagualuBroad>();
                            dangeBroad db = bb.m_dangeList[dangeindex].GetComponent<dangeBroad>();
                            db.cd = cd;
                            db.m_bb.bs[db.index] = bagualuStata.stata3;
                            db.ChangeStata(bagualuStata.stata3);
                            db.dange.Refresh(itemdan);
                        }
				}
				NetMsg.EndUnFormat ();
		}
}
