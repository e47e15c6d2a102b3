/*
 * On status 0 it reads a container number, empties the player's item list for that container and
 * announces the change for that container type.
 */
using UnityEngine;
using System.Collections;

public class RecvNM_RECV_USER_SORT_BAG : NetMsg
{
		private Item item_temp;

		public RecvNM_RECV_USER_SORT_BAG ()
		{
				m_ID = 45;
				m_MsgLen = 0;
				m_Secret = 123;
		}
		
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_USER_SORT_BAG ();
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
						short num = NetMsg.UnFormatShort ();
						// The list index is num minus one, while the broadcast uses num itself. So
						// num 2 clears list 1 and announces eBroadType value 2.
						ArrayList items1 = GameMain.m_sGameMain.m_Me.m_ItemList[(int)(num-1)];
                        items1.Clear();
						GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType)num);
				}
				NetMsg.EndUnFormat ();
		}
}
