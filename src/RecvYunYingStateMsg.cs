/*
 * Decodes per-activity purchase and expense day counts and stage award states, writing them into
 * activities that RecvYunYingInfoMsg already put in ActivityYYNewManager. It then calls
 * UpdateActivityState.
 */
using System;

public class RecvYunYingStateMsg : NetMsg
{
    public RecvYunYingStateMsg()
    {
        this.m_ID = 0x3ce;
        this.m_MsgLen = 0;
        this.m_Secret = 0x243;
    }

    public override NetMsg Clone()
    {
        return new RecvYunYingStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        ActivityYYNewManager.Get().UpdateActivityState();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int count = NetMsg.UnFormatInt();
        for (int i = 0; i < count; i++)
        {
            int key = NetMsg.UnFormatInt();
            ActivityYYNew activity;
            // Unknown ids still have their two ints and m_MaxStage bytes read and dropped, so
            // every record has the same size and later records stay aligned.
            if (ActivityYYNewManager.Get().m_yynewData.m_activityDic.TryGetValue(key, out activity))
            {
                activity.m_iPurchaseeDays = NetMsg.UnFormatInt();
                activity.m_iExpenseDays = NetMsg.UnFormatInt();
                // The loop relies on m_MaxStage matching the number of stage bytes the server
                // sends.
                for (int j = 0; j < ActivityYYNewManager.Get().m_yynewData.m_MaxStage; j++)
                {
                    // A stage with no award object has its byte read but discarded.
                    if (activity.m_stageAward[j] == null)
                    {
                        NetMsg.UnFormatByte();
                    }
                    else
                    {
                        ActivityYYNewManager.Get().m_yynewData.m_activityDic[key].m_stageAward[j].m_awardState = (MarketActivityStageStateNew) NetMsg.UnFormatByte();
                    }
                }
            }
            else
            {
                NetMsg.UnFormatInt();
                NetMsg.UnFormatInt();
                for (int k = 0; k < ActivityYYNewManager.Get().m_yynewData.m_MaxStage; k++)
                {
                    NetMsg.UnFormatByte();
                }
            }
        }
        NetMsg.EndUnFormat();
    }
}
