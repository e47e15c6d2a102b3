/*
 * Handles a ride summon result. UnFomatMsg stores an error code, a role GUID and a ride index, and
 * Execute then acts on them. A nonzero code shows a floating text for two known failures and stops
 * there. Otherwise a role found as an ObjMonster is put on its ride.
 */
using UnityEngine;

public class RecvNM_RECV_SUMM_RIDE : NetMsg {

		byte errorcode = 0;
		long roleid = 0;
		int rideindex = 0;

		public RecvNM_RECV_SUMM_RIDE () {
				m_ID = 851;
				m_MsgLen = 0;
				m_Secret = 123;
		}

		public override NetMsg Clone () {
				return new RecvNM_RECV_SUMM_RIDE ();
		}

		public override void Execute (byte[] Data, int Index, int Cnt) {
				UnFomatMsg (Data, Index, Cnt);

				if (errorcode != 0) {
						switch (errorcode) {
						case (byte)SummRideState.CLIENT_SUMM_FAIL_FORBIDMANYRIDE:
								ScreenFlowWordMgr.Get ().Add (10132);
								break;
						case (byte)SummRideState.CLIENT_SUMM_FAIL_LACK_FIGHTPOSITION:
								ScreenFlowWordMgr.Get ().Add (10133);
								break;
						}
						return;
				}

				ObjMonster om = ObjManager.Get ().GetObjByGUID (roleid) as ObjMonster;
				if (om == null)
						return;
				// Only ObjOther instances are flagged as ridden and given a ride-up command.
				if (om is ObjOther) {
						(om as ObjOther).m_Rided = true;
						new AICommond_RideUp (om);
				}
				// When the role is the local player, the ride entry with the matching index is
				// marked ridden and the ride manager is flagged to update.
				if (GameMain.m_sGameMain.m_Me.GetGUID () == roleid) {
						for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Count; i++) {
								if (GameMain.m_sGameMain.m_Me.m_Data.m_RideList [i].m_Index == rideindex) {
										GameMain.m_sGameMain.m_Me.m_Data.m_RideList [i].m_Rided = true;
										break;
								}
						}
						RideManager.Get ().m_NeedUpdate = true;
				}
		}
	
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt) {
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
		
				errorcode = NetMsg.UnFormatByte ();
				roleid = NetMsg.UnFormatInt64 ();
				rideindex = NetMsg.UnFormatInt ();
								
				NetMsg.EndUnFormat ();
		}
}
