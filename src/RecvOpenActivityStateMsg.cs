/*
 * Updates the award states of known open activities. Each record holds an activity id, two day
 * counts and one state byte per stage, up to m_MaxStage. Afterwards, Execute calls
 * UpdateActivityState to refresh.
 */
using UnityEngine;

public class RecvOpenActivityStateMsg : NetMsg
{

    public RecvOpenActivityStateMsg()
    {
		m_ID				= 1224;
		m_MsgLen			= 0;
		m_Secret			= 579;
    }
    
    public override NetMsg Clone()
    {
        return new RecvOpenActivityStateMsg();
    }
	
	public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
    	
    	OpenActivityManager.Get().UpdateActivityState();
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        int iCount						= NetMsg.UnFormatInt();
        for (int i=0; i<iCount; i++)
        {
        	int iActivityId				= NetMsg.UnFormatInt();
        	ActivityYYNew activity		= null;
        	if (OpenActivityManager.Get().m_Data.m_activityDic.TryGetValue(iActivityId, out activity))
        	{
        		activity.m_iPurchaseeDays		= NetMsg.UnFormatInt();
        		activity.m_iExpenseDays			= NetMsg.UnFormatInt();
        		for (int j=0; j<OpenActivityManager.Get().m_Data.m_MaxStage; j++)
				{
					// A stage with no award object still has its byte read and dropped, which
					// keeps the reader in step.
					if (activity.m_stageAward[j] == null)
						NetMsg.UnFormatByte();
					else
					OpenActivityManager.Get().m_Data.m_activityDic[iActivityId].m_stageAward[j].m_awardState = (MarketActivityStageStateNew)NetMsg.UnFormatByte();
				}
        	}
        	else
        	{
        		// The record for an unknown id is still read and discarded field by field, so the
        		// next record starts at the right byte. With m_MaxStage 3, this skips two ints and
        		// three bytes.
        		NetMsg.UnFormatInt();
        		NetMsg.UnFormatInt();
        		for (int j=0; j<OpenActivityManager.Get().m_Data.m_MaxStage; j++)
				{
					NetMsg.UnFormatByte();
				}
        	}
        }
 		NetMsg.EndUnFormat();
    }
}
