/*
 * Loads the activity definitions into DingHaiShenZhenManager and then refreshes the related
 * main-screen button. UnFomatMsg reads a count, allocates and pre-fills an array of that size, and
 * reads each record. Each record is stored at the slot named by its own index field, not in read
 * order.
 */
using UnityEngine;

public class RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg : NetMsg {

	public RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg ()
	{
		m_ID = 1145;
		m_MsgLen = 0;
		m_Secret = 123;		
	}
	
	public override NetMsg Clone ()
	{
		return new RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg ();
	}
	
	
	public override void Execute (byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg (Data, Index, Cnt);
		MainManager.Get().SetDingHaiShenZhenBut();
		
			
	}
	
	public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat (Data, Index, Cnt);
		UnFormatHead ();
		int _activityCount = NetMsg.UnFormatInt();
		// Every record holds several ints, so a count above the byte count Cnt cannot fit. The
		// early return closes the reader and leaves the manager's previous data in place.
		if (_activityCount < 0 || _activityCount > Cnt)
		{
			NetMsg.EndUnFormat ();
			return;
		}
		DingHaiShenZhenManager.Get().m_ActivityCount = _activityCount;
		DingHaiShenZhenManager.Get().m_ActivityData = new DingHaiShenZhenData[_activityCount];
		
		for(int i=0;i<_activityCount;i++)
		{
			DingHaiShenZhenManager.Get().m_ActivityData[i] = new DingHaiShenZhenData();	
		}
		for(int i=0;i<_activityCount;i++)
		{
			DingHaiShenZhenData DingHaiShenZhenData = new DingHaiShenZhenData();
			int _mActivityId = NetMsg.UnFormatInt();
			int _mActivityType = NetMsg.UnFormatInt();
			int _mIndex = NetMsg.UnFormatInt();
			int _mLimitmarkPriceId = NetMsg.UnFormatInt();
			string _mActivityName = NetMsg.UnFormatString();
			string _mActiveBeginTime = NetMsg.UnFormatString();
			string _mActiveEndTime = NetMsg.UnFormatString();
			string _mActivedes = NetMsg.UnFormatString();
			string[] _mActiveAwardDes = new string[5];
			string[] _mActiveAwardNum = new string[5];
			// Six award description and count pairs arrive, but only the first five are kept. The
			// sixth pair is read only to move the reader forward.
			for(int j=0;j<6;j++)
			{
				if(j<5)
				{
					_mActiveAwardDes[j] = NetMsg.UnFormatString();
					_mActiveAwardNum[j] = NetMsg.UnFormatString();
				}
				else
				{
					NetMsg.UnFormatString();
					NetMsg.UnFormatString();
				}
			}	
			string _mTimeDec =NetMsg.UnFormatString();
			string _mActivelabel =NetMsg.UnFormatString();
			// Angle brackets are swapped for square ones, so "<b>" becomes "[b]".
			_mActivedes = _mActivedes.Replace("<", "[");
			_mActivedes = _mActivedes.Replace(">", "]");
			DingHaiShenZhenData.SetDingHaiShenZhenBaseData ( _mActivityName, _mActiveBeginTime, _mActiveEndTime,
			_mActivedes, _mActiveAwardDes, _mTimeDec, _mActivityId);
			
			DingHaiShenZhenData.m_Index = _mIndex;
			DingHaiShenZhenManager.Get().m_ActivityData[DingHaiShenZhenData.m_Index] = DingHaiShenZhenData;
			
		}
		NetMsg.EndUnFormat ();
	}
	public void DealMsg()
	{
		
	}
}
