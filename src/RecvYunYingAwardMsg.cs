/*
 * Decodes an activity id, a stage byte and an error byte. Zero shows one text. Any nonzero value
 * shows another text, marks that stage of the activity as GOTAWARD and refreshes the activity
 * state.
 */
using System;

public class RecvYunYingAwardMsg : NetMsg
{
    private int iActivityId;
    private byte iErrorId;
    private byte iStageId;

    public RecvYunYingAwardMsg()
    {
        this.m_ID = 0x3d0;
        this.m_MsgLen = 0;
        this.m_Secret = 0x243;
    }

    public override NetMsg Clone()
    {
        return new RecvYunYingAwardMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.iErrorId == 0)
        {
            ScreenFlowWordMgr.Get().Add(0x27bf);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(0x2742);
            // The activity id and stage byte from the wire index the manager's data directly, so
            // both must already exist there.
            ActivityYYNewManager.Get().m_yynewData.m_activityDic[this.iActivityId].m_stageAward[this.iStageId].m_awardState = MarketActivityStageStateNew.GOTAWARD;
            ActivityYYNewManager.Get().UpdateActivityState();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.iActivityId = NetMsg.UnFormatInt();
        // On the wire the stage comes before the error byte.
        this.iStageId = NetMsg.UnFormatByte();
        this.iErrorId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
