/*
 * Decodes a wing level-up result. Codes 0 and 1 both store the returned level on the player and
 * pass progress, level, count and the code itself to ZhulingBroadManager.LevelUp. Codes 2 to 5
 * only show a dictionary text, and any other nonzero code does nothing.
 */
using System;

public class RecvWingLevelUpMsg : NetMsg
{
    private byte m_bErr;
    private int m_iJinDuZhi;
    private int m_iWingLv;
    private int m_iYuHuaDanCnt;

    public RecvWingLevelUpMsg()
    {
        this.m_ID = 0x436;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWingLevelUpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.m_bErr == 0)
        {
            GameMain.m_sGameMain.m_Me.m_iWingLv = this.m_iWingLv;
            ZhulingBroadManager.Get().LevelUp(this.m_iJinDuZhi, this.m_iWingLv, this.m_iYuHuaDanCnt, this.m_bErr);
        }
        else
        {
            // Code 1 repeats the success path; the only difference LevelUp sees is the code value
            // passed through to it.
            if (this.m_bErr == 1)
            {
                GameMain.m_sGameMain.m_Me.m_iWingLv = this.m_iWingLv;
                ZhulingBroadManager.Get().LevelUp(this.m_iJinDuZhi, this.m_iWingLv, this.m_iYuHuaDanCnt, this.m_bErr);
                return;
            }
            if (this.m_bErr == 5)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2882), 0);
            }
            else if (this.m_bErr == 2)
            {
                // Codes 2 and 3 show the same dictionary text.
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x27a8), 0);
            }
            else if (this.m_bErr == 3)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x27a8), 0);
            }
            else if (this.m_bErr == 4)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2886), 0);
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_bErr = NetMsg.UnFormatByte();
        this.m_iJinDuZhi = NetMsg.UnFormatInt();
        // The wire level is zero-based and stored as it comes, as the login push stores it.
        this.m_iWingLv = NetMsg.UnFormatInt();
        this.m_iYuHuaDanCnt = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
