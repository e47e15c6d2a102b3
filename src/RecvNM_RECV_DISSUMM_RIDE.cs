/// <summary>
/// The answer to SendNM_QUERY_DISSUMM_RIDE, for the player and for those who see it: the role's
/// ride is dismissed and it comes down (AICommond_RideDown).
/// </summary>
public class RecvNM_RECV_DISSUMM_RIDE : NetMsg {
		/// <summary>
		/// These fields are filled by UnFomatMsg and read by Execute, so the two calls must run in
		/// that order on the same instance.
		/// </summary>
		byte errorcode = 0;
		long roleid = 0;
		int rideindex = 0;

		public RecvNM_RECV_DISSUMM_RIDE () {
				m_ID = 3181;
				m_MsgLen = 0;
				m_Secret = 123;
		}

		public override NetMsg Clone () {
				return new RecvNM_RECV_DISSUMM_RIDE ();
		}

		public override void Execute (byte[] Data, int Index, int Cnt) {
				UnFomatMsg (Data, Index, Cnt);
				// Any nonzero error code drops the message before any object or ride data is
				// touched.
				if (errorcode != 0) {
						return;
				}
				// If the role is not found or is not an ObjMonster, the method returns here. The
				// player's own ride list is then left unchanged as well.
				ObjMonster om = ObjManager.Get ().GetObjByGUID (roleid) as ObjMonster;
				if (om == null)
						return;
				if (om is ObjOther) {
						(om as ObjOther).m_Rided = false;
						new AICommond_RideDown (om);
				}
				// For the player's own role, only the first ride whose m_Index matches is marked
				// as not ridden. RideManager is flagged to update even if no ride matched.
				if (GameMain.m_sGameMain.m_Me.GetGUID () == roleid) {
						for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Count; i++) {
								if (GameMain.m_sGameMain.m_Me.m_Data.m_RideList [i].m_Index == rideindex) {
										GameMain.m_sGameMain.m_Me.m_Data.m_RideList [i].m_Rided = false;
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
