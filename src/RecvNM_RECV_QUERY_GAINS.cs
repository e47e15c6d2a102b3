/*
 * On status 0 it reads a furnace slot index and resets that slot to stata2, in both the shared
 * state array and the slot view. It also clears the shown item by refreshing with null. The
 * player's furnace item list is left unchanged here.
 */
using UnityEngine;

public class RecvNM_RECV_QUERY_GAINS : NetMsg
{
		
		public RecvNM_RECV_QUERY_GAINS ()
		{
				m_ID = 727;
				m_MsgLen = 0;
				m_Secret = 123;
		}
		
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_QUERY_GAINS ();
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
						GameObject g = BagItemMsg.bagualuForMsg;
						BagualuBroad bb = g.GetComponent<BagualuBroad> ();
						dangeBroad db = bb.m_dangeList[dangeindex].GetComponent<dangeBroad> ();
						db.m_bb.bs [db.index] = bagualuStata.stata2;
						db.ChangeStata (bagualuStata.stata2);
						db.dange.Refresh (null);
				}
				NetMsg.EndUnFormat ();
		}
}
