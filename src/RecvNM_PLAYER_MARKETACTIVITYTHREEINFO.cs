/*
 * Replaces the three ranking lists of the open-server activities with the entries in this message.
 * It clears all three lists and reads a count. It then reads that many records of type, rank,
 * profession, level, power and name, adding each to the list for its activity type. Each list is
 * sorted after the reader closes.
 */
using UnityEngine;

public class RecvNM_PLAYER_MARKETACTIVITYTHREEINFO : NetMsg {
	
	public RecvNM_PLAYER_MARKETACTIVITYTHREEINFO()
	{
		m_ID = 1250;
		m_MsgLen = 0;
		m_Secret = 123;
		
	}
	
	public override NetMsg Clone ()
	{
		return new RecvNM_PLAYER_MARKETACTIVITYTHREEINFO();
	}
	
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
	
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		
		//清空以往数据
		OpenActivityManager.Get().m_Data.m_activity_zhanli_InfoList.Clear();
		OpenActivityManager.Get().m_Data.m_activity_shengji_InfoList.Clear();
		OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList.Clear();
		
		int count = NetMsg.UnFormatInt();
		for (int i = 0; i < count; i++)
		{	
			ActivityThreeInfo info = new ActivityThreeInfo();
			
			info.iActivityType = (ActivityTypeNew)NetMsg.UnFormatInt();
			info.rank = NetMsg.UnFormatShort();
			info.profession = NetMsg.UnFormatByte();
			info.level = NetMsg.UnFormatShort();
			info.powerValue = NetMsg.UnFormatInt64();
			info.name = NetMsg.UnFormatString();
			
			// A record whose type matches none of these cases is read in full and then dropped, so
			// the reader stays aligned.
			switch (info.iActivityType)
			{
			case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_POWERKING:
				OpenActivityManager.Get().m_Data.m_activity_zhanli_InfoList.Add(info);
				break;
			case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING:
				OpenActivityManager.Get().m_Data.m_activity_shengji_InfoList.Add(info);
				break;
			case ActivityTypeNew.JINGJIDAREN:
				OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList.Add(info);
				break;
			}
		}
		
		NetMsg.EndUnFormat ();
		
		// Sort without a comparer relies on ActivityThreeInfo's own default comparison to order
		// the entries.
		OpenActivityManager.Get ().m_Data.m_activity_zhanli_InfoList.Sort ();
		OpenActivityManager.Get ().m_Data.m_activity_shengji_InfoList.Sort ();
		OpenActivityManager.Get ().m_Data.m_activity_jingji_InfoList.Sort ();
	}
	
	
}
