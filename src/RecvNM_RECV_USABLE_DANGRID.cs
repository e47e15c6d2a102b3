/*
 * Opens a furnace slot on success, or shows a prompt when the cost can't be met. UnFomatMsg stores
 * the error code. On 0 it marks the slot stata2 and announces the furnace change. Execute then
 * calls YuanBaoBuZu only for ERR_NOT_ENOUGH_COST.
 */
using UnityEngine;

public class RecvNM_RECV_USABLE_DANGRID : NetMsg
{
		
		byte errorcode = 0;

		public RecvNM_RECV_USABLE_DANGRID ()
		{
				m_ID = 723;
				m_MsgLen = 0;
				m_Secret = 123;
		}
		
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_USABLE_DANGRID ();
		}
		
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
				if (errorcode == (byte)eRecvOpenDanFurnaceErr.ERR_NOT_ENOUGH_COST) {
						ScreenFlowWordMgr.Get ().YuanBaoBuZu ();
				}
		}
		
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
				
				errorcode = NetMsg.UnFormatByte ();
				if (errorcode == 0) {
						byte dangeindex = NetMsg.UnFormatByte ();
						// The received slot index is 1-based, so index 1 selects m_dangeList[0].
						dangeBroad db = BagualuManager.Get ().mbd.m_dangeList [dangeindex - 1].GetComponent<dangeBroad> ();
						db.m_bb.bs [db.index] = bagualuStata.stata2;
						db.ChangeStata (bagualuStata.stata2);
						GameMain.m_sGameMain.m_Me.SendBroadChangeMSG (eBroadType.WHERE_BAGUALU);
				}
				NetMsg.EndUnFormat ();
		}
}
