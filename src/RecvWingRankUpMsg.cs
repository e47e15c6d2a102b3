/*
 * Decodes a wing rank-up result. Code 0 shows a success text, stores the new wing id, rebuilds
 * equipment and forwards bless, id and code to WingManager.RankUp. Code 1 stores the id and
 * forwards it with no text and no equipment rebuild. Codes 2 to 6 each show a dictionary text
 * only.
 */
using System;

public class RecvWingRankUpMsg : NetMsg
{
    private byte m_bErr;
    private int m_iBless;
    private int m_iCurWingID;

    public RecvWingRankUpMsg()
    {
        this.m_ID = 0x434;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWingRankUpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.m_bErr == 0)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x287e), 0);
            GameMain.m_sGameMain.m_Me.m_iWingId = this.m_iCurWingID;
            GameMain.m_sGameMain.m_Me.UpdateEuip();
            WingManager.Get().RankUp(this.m_iBless, this.m_iCurWingID, this.m_bErr);
        }
        else if (this.m_bErr == 1)
        {
            // Unlike code 0, no text is shown and UpdateEuip is not called.
            GameMain.m_sGameMain.m_Me.m_iWingId = this.m_iCurWingID;
            WingManager.Get().RankUp(this.m_iBless, this.m_iCurWingID, this.m_bErr);
        }
        else if (this.m_bErr == 4)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2880), 0);
        }
        else if (this.m_bErr == 3)
        {
            // Any code above 6 falls through every branch and does nothing.
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x27a8), 0);
        }
        else if (this.m_bErr == 5)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x27aa), 0);
        }
        else if (this.m_bErr == 2)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x27a9), 0);
        }
        else if (this.m_bErr == 6)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2883), 0);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_bErr = NetMsg.UnFormatByte();
        this.m_iBless = NetMsg.UnFormatInt();
        this.m_iCurWingID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// With default numbering, these names take the values 0 to 7 in order; for example,
    /// REFINEWING_MAXLV is 4.
    /// </summary>
    public enum RefineWingResult
    {
        REFINEWING_SUCCESS,
        REFINEWING_FAILED,
        REFINEWING_NOTENOUGHMALLMONEY,
        REFINEWING_NOTENOUGHITEM,
        REFINEWING_MAXLV,
        REFINEWING_NOTENOUGHLV,
        REFINEWING_INBATTLEGROUND,
        REFINEWING_MAX
    }
}
