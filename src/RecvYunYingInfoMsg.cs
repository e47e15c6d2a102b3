/*
 * Rebuilds ActivityYYNewManager's activity dictionary and id list from a counted list, entirely
 * during parsing. It also collects each activity's raw stage-award strings into stageAwardList, in
 * the same order as the ids. Execute then converts those strings for each activity through
 * TransferStageAward by position, and refreshes the activity UI and the main-screen activity
 * entry.
 */
using System;
using System.Collections.Generic;

public class RecvYunYingInfoMsg : NetMsg
{
    /// <summary>
    /// Execute pairs entry i here with m_activityIdList[i], which holds only while this list starts
    /// empty for the message; Clone returns a new instance with a new list.
    /// </summary>
    private List<string[]> stageAwardList = new List<string[]>();

    public RecvYunYingInfoMsg()
    {
        this.m_ID = 0x3cc;
        this.m_MsgLen = 0;
        this.m_Secret = 0x243;
    }

    public override NetMsg Clone()
    {
        return new RecvYunYingInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        for (int i = 0; i < ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Count; i++)
        {
            ActivityYYNew activity;
            // An id with no dictionary entry skips the conversion but keeps its position in the
            // pairing.
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.TryGetValue(ActivityYYNewManager.Get().m_yynewData.m_activityIdList[i], out activity);
            if (activity != null)
            {
                activity.m_stageAward = ActivityYYNewManager.Get().TransferStageAward(activity.m_iActivityId, this.stageAwardList[i]);
            }
        }
        ActivityYYNewManager.Get().UpdateActivityUI(true);
        MainManager.Get().SetHuoDong();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Both collections are cleared before reading, so the activity set is exactly what this
        // message lists.
        ActivityYYNewManager.Get().m_yynewData.m_activityDic.Clear();
        ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Clear();
        int count = NetMsg.UnFormatInt();
        for (int i = 0; i < count; i++)
        {
            ActivityYYNew activity = new ActivityYYNew();
            activity.m_iActivityId = NetMsg.UnFormatInt();
            activity.m_activityType = (ActivityTypeNew) NetMsg.UnFormatInt();
            int remainDays = NetMsg.UnFormatInt();
            int totalDays = NetMsg.UnFormatInt();
            activity.m_remainDays = remainDays;
            // This is the fraction of days remaining; for example, 3 of 12 gives 0.25. A total of
            // 0 gives 0 instead of a NaN or infinite value.
            activity.m_remainDay = (totalDays != 0) ? (((float) remainDays) / ((float) totalDays)) : 0f;
            activity.m_strTitle = NetMsg.UnFormatString();
            activity.m_strBeginDate = NetMsg.UnFormatString();
            activity.m_strEndDate = NetMsg.UnFormatString();
            // Every < and > in the content becomes [ and ], and the same is done for m_strRemark2.
            activity.m_strContent = NetMsg.UnFormatString().Replace("<", "[");
            activity.m_strContent = activity.m_strContent.Replace(">", "]");
            int maxStage = ActivityYYNewManager.Get().m_yynewData.m_MaxStage;
            string[] item = new string[maxStage];
            // Each stage sends an award string and then a param string, interleaved. m_strParam
            // must already hold at least m_MaxStage slots.
            for (int j = 0; j < maxStage; j++)
            {
                item[j] = NetMsg.UnFormatString();
                activity.m_strParam[j] = NetMsg.UnFormatString();
            }
            this.stageAwardList.Add(item);
            activity.m_strRemark1 = NetMsg.UnFormatString();
            activity.m_strRemark2 = NetMsg.UnFormatString().Replace("<", "[");
            activity.m_strRemark2 = activity.m_strRemark2.Replace(">", "]");
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.Add(activity.m_iActivityId, activity);
            ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Add(activity.m_iActivityId);
        }
        NetMsg.EndUnFormat();
    }
}
