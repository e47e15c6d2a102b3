using System.Collections.Generic;

/// <summary>
/// The player's rides, sent on entering: the count, then each ride's index on the server, its
/// description and whether it is summoned. They fill the list that RideBroad shows.
/// </summary>
public class RecvRideListMsg : NetMsg {
		List<RideData> m_List = new List<RideData> ();

		public RecvRideListMsg () {
				m_ID = 3180;
				m_MsgLen = 0;
				m_Secret = 123;
		}

		public override NetMsg Clone () {
				return new RecvRideListMsg ();
		}

		public override void Execute (byte[] Data, int Index, int Cnt) {
				UnFomatMsg (Data, Index, Cnt);
				GameMain.m_sGameMain.m_Me.m_Data.m_RideList = m_List;
				RideManager.Get ().m_NeedUpdate = true;
		}

		public override void UnFomatMsg (byte[] Data, int Index, int Cnt) {
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
				int count = NetMsg.UnFormatInt ();
				for (int i = 0; i < count; i++) {
						RideData ride = new RideData ();
						ride.m_Index = NetMsg.UnFormatInt ();
						ride.m_Desc = NetMsg.UnFormatString ();
						ride.m_Rided = NetMsg.UnFormatByte () == 1;
						m_List.Add (ride);
				}
				NetMsg.EndUnFormat ();
		}
}
