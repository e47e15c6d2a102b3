/*
 * Applies per-activity state bytes to the activity data that the activity info message loaded.
 * Each record holds an id, a type, a count field and six state bytes, of which only the first five
 * are kept. The record's states and type go to the loaded activity with the same id.
 */
using UnityEngine;

public class RecvNM_PLAYER_SEAMARKETACTIVITYSTATE : NetMsg {
		
		public RecvNM_PLAYER_SEAMARKETACTIVITYSTATE ()
		{
				m_ID = 1147;
				m_MsgLen = 0;
				m_Secret = 123;			
		}
		
		public override NetMsg Clone ()
		{
				return new RecvNM_PLAYER_SEAMARKETACTIVITYSTATE ();
		}
		
		
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
				
		
		}
		
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
				
				int _stateCount = NetMsg.UnFormatInt ();
				for (int i = 0; i < _stateCount; i++) {
						int _mActivityId = NetMsg.UnFormatInt ();
			int _mActivityType = NetMsg.UnFormatInt ();
			int _mstatenum = NetMsg.UnFormatInt ();
			byte[] _mState = new byte[5];
						for (int j = 0; j < 6; j++) {
								if (j < 5) {
										_mState [j] = NetMsg.UnFormatByte ();
								} else {
										NetMsg.UnFormatByte ();
								}
						}
						// With no activity data loaded, every record is still read to keep the
						// reader aligned, but nothing is stored.
						if (DingHaiShenZhenManager.Get ().m_ActivityData != null) {
								for (int j = 0; j < DingHaiShenZhenManager.Get().m_ActivityData.Length; j++) {
										if (DingHaiShenZhenManager.Get().m_ActivityData [j].m_ActivityId == _mActivityId) {
												DingHaiShenZhenManager.Get().m_ActivityData [j].SetDingHaiShenZhenStateData (_mState, _mActivityType);
												break;
										}
								}				
						}
				
			
				
				}
				NetMsg.EndUnFormat ();
		}
		public void DealMsg ()
		{
     
		}
}
