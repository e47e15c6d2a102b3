/*
 * Decodes the new strength value and reports the change from the stored value as a floating
 * message and a chat line. It then stores the new value and refreshes the strength display.
 */
using UnityEngine;
using System;

public class RecvSpcStrenghMsg : NetMsg
{
    private int iPhyStrength = 0;

    public RecvSpcStrenghMsg()
    {
        m_ID = 1072;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    
    public override NetMsg Clone()
    {
        return new RecvSpcStrenghMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The difference must be taken before the stored value is overwritten below. E.g. stored
        // 50 and received 80 gives 30, shown as a gain; received 40 gives -10, shown as a loss of
        // 10.
        int num = iPhyStrength - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;

        if (num > 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10642),num),0);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10642), num));
        }
        else if (num < 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10643), -num),0);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10643), -num));
        }

        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength = iPhyStrength;

        LunHuiShiLianManager.Get().UpdateStrengthShow();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iPhyStrength = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
