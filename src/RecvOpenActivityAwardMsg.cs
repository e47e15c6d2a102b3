/*
 * Reports the result of claiming an open activity stage award. A zero error code only shows flow
 * word 10175. Any other code shows 10050, marks that stage of the activity as GOTAWARD in
 * OpenActivityManager's data and refreshes the activity state.
 */
using UnityEngine;


public class RecvOpenActivityAwardMsg : NetMsg
{
	private int iActivityId;
	private byte iStageId;
	//0:成功 1:奖励已领取 2:领取次数足额 3:奖励没发放 4:提取失败, 發生在錯誤時只需使用文字飄板提示一下領取失敗
	private byte iErrorId;

	public RecvOpenActivityAwardMsg()
	{
		m_ID				= 1226;
		m_MsgLen			= 0;
		m_Secret			= 579;
	}
	
    public override NetMsg Clone()
    {
        return new RecvOpenActivityAwardMsg();
    }
	
	public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        
        if (iErrorId == 0)
		{
			ScreenFlowWordMgr.Get().Add(10175);
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(10050);
			// The activity id must already be in m_activityDic, because the indexer throws
			// KeyNotFoundException otherwise.
			OpenActivityManager.Get().m_Data.m_activityDic[iActivityId].m_stageAward[iStageId].m_awardState = MarketActivityStageStateNew.GOTAWARD;
			OpenActivityManager.Get().UpdateActivityState();
		}
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
 		iActivityId		= NetMsg.UnFormatInt();
 		iStageId		= NetMsg.UnFormatByte();
 		iErrorId		= NetMsg.UnFormatByte();
 		NetMsg.EndUnFormat();
    }
}
