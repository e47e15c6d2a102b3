/*
 * Rebuilds all eight furnace slots from the server's list of open slots. On status 0 it removes
 * the player's furnace items with index below 100. It then reads a cooldown and item type for each
 * of the first number slots and gives every slot one of four states. The view is shown, reset and
 * told of the change whatever the status.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 返回炼丹炉开启格子数
/// </summary>
public class RecvNM_RECV_DANFURNACE_GRID : NetMsg
{
		
		public RecvNM_RECV_DANFURNACE_GRID ()
		{
				m_ID = 721;
				m_MsgLen = 0;
				m_Secret = 123;
		}
		
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_DANFURNACE_GRID ();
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
						byte number = NetMsg.UnFormatByte ();
						GameObject g = BagItemMsg.bagualuForMsg;
						BagualuBroad bb = g.GetComponent<BagualuBroad> ();
						ArrayList dans = GameMain.m_sGameMain.m_Me.m_ItemList [(int)eBroadType.WHERE_BAGUALU];
						ArrayList _dans = new ArrayList ();
						// Items are collected first and removed in a second loop, because removing
						// from an ArrayList while enumerating it throws.
						foreach (Item item in dans) {
								if (item.index < 100) {
										_dans.Add (item);
								}
						}
						foreach (Item item in _dans) {
								dans.Remove (item);
						}
						_dans.Clear ();
						for (int i = 0; i < 8; i++) {
								dangeBroad db = bb.m_dangeList [i].GetComponent<dangeBroad> ();
								// Slots at number and above have no payload data and get stata1.
								// Within range, an empty type gives stata2, a zero cooldown gives
								// stata4 and any other cooldown gives stata3.
								if (i < number) {
										int cd = (int)NetMsg.UnFormatInt ();
										short itemtype = NetMsg.UnFormatShort ();
										Item itemdan = null;
										if (itemtype != 0) {
												itemdan = Item.initBagualuItem (itemtype);
												itemdan.index = (short)i;
												dans.Add (itemdan);
												if (cd == 0) {
														db.m_bb.bs [db.index] = bagualuStata.stata4;
														db.ChangeStata (bagualuStata.stata4);
												} else {
														// Integer division by 1000, so 5500 becomes 5.
														db.cd = (int)(cd) / 1000;
														db.m_bb.bs [db.index] = bagualuStata.stata3;
														db.ChangeStata (bagualuStata.stata3);
												}
												db.dange.Refresh (itemdan);
										} else {
												db.m_bb.bs [db.index] = bagualuStata.stata2;
												db.ChangeStata (bagualuStata.stata2);
										}
								} else {
										db.m_bb.bs [db.index] = bagualuStata.stata1;
										db.ChangeStata (bagualuStata.stata1);
								}
						}
				}
				BagualuManager.Get ().Show (true);
				BagualuManager.Get ().mbd.setCruntSign (0);
				BagualuManager.Get ().mbd.initItemList ();
				GameMain.m_sGameMain.m_Me.SendBroadChangeMSG (eBroadType.WHERE_BAGUALU);
				NetMsg.EndUnFormat ();
		}
}
