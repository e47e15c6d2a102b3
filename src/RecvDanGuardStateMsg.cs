/// <summary>
/// The dan-house guard's state for the role: the tries left today, the best stages, the stage
/// state, the event's level, the stage that can be swept and its costs, the double-award buff and
/// the sweep (its state, stages and time). The cover board and the HUD's guard button show it.
/// </summary>
public class RecvDanGuardStateMsg : NetMsg
{
    public RecvDanGuardStateMsg()
    {
        m_ID = 3241;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvDanGuardStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MainManager.Get().SetDan();
        if (DanGuardCoverManager.Get().m_coverBoard != null && DanGuardCoverManager.Get().m_coverBoard.gameObject.active)
        {
            DanGuardCoverManager.Get().m_coverBoard.UpdateUI();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        MeDataCollection me = GameMain.m_sGameMain.m_Me.m_Data;
        DanGuardData data = DanGuardCoverManager.Get().m_danGuardData;
        me.m_danGuardTimes = NetMsg.UnFormatInt();
        me.m_danGuardBestStage = NetMsg.UnFormatInt();
        me.m_danGuardHistoryBestStage = NetMsg.UnFormatInt();
        me.m_danStageState = (enumDanStageState)NetMsg.UnFormatByte();
        data.activeLevel = NetMsg.UnFormatInt();
        data.m_iCurrentStageNo = NetMsg.UnFormatInt();
        data.m_danGuardPassStage = NetMsg.UnFormatInt();
        data.m_danGuardPassStageCost = NetMsg.UnFormatInt();
        data.m_danGuardBuffCost = NetMsg.UnFormatInt();
        data.m_VipPassLevel = NetMsg.UnFormatInt();
        data.bBuff = NetMsg.UnFormatByte() != 0;
        data.m_sweepState = (enumDanGuardSweepState)NetMsg.UnFormatByte();
        data.beginlevel = NetMsg.UnFormatInt();
        data.endlevel = NetMsg.UnFormatInt();
        data.remaintime = NetMsg.UnFormatInt();
        data.totaltime = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
