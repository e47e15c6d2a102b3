/*
 * Rebuilds the client's open activity list from the server. UnFomatMsg clears
 * OpenActivityManager's dictionary and id list, then reads a count. For each activity it reads the
 * fields plus m_MaxStage award and parameter strings, adds the activity under its id and keeps the
 * raw award strings in stageAwardList in the same order. Execute pairs each id in m_activityIdList
 * with the stageAwardList entry at the same index, converts those strings into stage awards, and
 * refreshes the activity UI and the main screen entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecvOpenActivityInfoMsg : NetMsg
{
	/// <summary>
	/// Holds one string array per decoded activity, in wire order, so entry i belongs to
	/// m_activityIdList[i].
	/// </summary>
	private List<string[]> stageAwardList = new List<string[]>();
    public RecvOpenActivityInfoMsg()
    {
		m_ID				= 1222;
		m_MsgLen			= 0;
		m_Secret			= 579;
    }
    
    public override NetMsg Clone()
    {
        return new RecvOpenActivityInfoMsg();
    }
	
	public override void Execute(byte[] Data, int Index, int Cnt)
    { 
    	UnFomatMsg(Data,  Index,  Cnt);
    	for (int i=0; i<OpenActivityManager.Get().m_Data.m_activityIdList.Count; i++)
		{
			ActivityYYNew activity;
			OpenActivityManager.Get().m_Data.m_activityDic.TryGetValue(OpenActivityManager.Get().m_Data.m_activityIdList[i], out activity);
			if (activity != null)
			{
				activity.m_stageAward = OpenActivityManager.Get().TransferStageAward(activity.m_iActivityId, stageAwardList[i]);
			}
		}
		OpenActivityManager.Get().UpdateActivityUI(true);
		MainManager.Get().SetOpenActivity();
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Clearing first means that activities the server no longer sends disappear.
        OpenActivityManager.Get().m_Data.m_activityDic.Clear();
        OpenActivityManager.Get().m_Data.m_activityIdList.Clear();
        int iCnt			= NetMsg.UnFormatInt();
 		OpenActivityManager.Get().m_Data.m_iActivityCount = iCnt;
        for (int i=0; i<iCnt; i++)
        {
        	ActivityYYNew activity = new ActivityYYNew();
        	activity.m_iActivityId		= NetMsg.UnFormatInt();
        	activity.m_activityType		= (ActivityTypeNew)NetMsg.UnFormatInt();
        	int iRemainDays				= NetMsg.UnFormatInt();
        	int iIfShow					= NetMsg.UnFormatInt();
        	activity.m_remainDays		= iRemainDays;
        	// Only the value 1 counts as true; any other value, such as 0 or 2, gives false.
        	activity.m_canGetReward		= (iIfShow == 1);
        	activity.m_strTitle			= NetMsg.UnFormatString();
        	activity.m_strBeginDate		= NetMsg.UnFormatString();
        	activity.m_strEndDate		= NetMsg.UnFormatString();
        	// Angle brackets become square brackets, so "a<b>c" is stored as "a[b]c".
        	activity.m_strContent		= NetMsg.UnFormatString().Replace("<","[");
			activity.m_strContent	    =activity.m_strContent.Replace(">","]");
			int iMaxStage = OpenActivityManager.Get().m_Data.m_MaxStage;
			string[] strTempAwards = new string[iMaxStage];
			// The stage loop count comes from the client's m_MaxStage, which must match what the
			// sender wrote or every later field is misread.
			for (int stageIndex = 0; stageIndex<iMaxStage; stageIndex++)
			{
				strTempAwards[stageIndex] = NetMsg.UnFormatString();
				activity.m_strParam[stageIndex] = NetMsg.UnFormatString();
			}
			stageAwardList.Add(strTempAwards);
			activity.m_strRemark1		= NetMsg.UnFormatString();
			activity.m_strRemark2		= NetMsg.UnFormatString().Replace("<","[");
			activity.m_strRemark2		= activity.m_strRemark2.Replace(">","]");

			// Dictionary.Add throws on a repeated activity id.
			OpenActivityManager.Get().m_Data.m_activityDic.Add(activity.m_iActivityId, activity);	// add data to list;
			OpenActivityManager.Get().m_Data.m_activityIdList.Add(activity.m_iActivityId);
		}
        NetMsg.EndUnFormat();
    }
}
