/*
 * Decodes a GUID and a current soul count, stores the count on the local player, and posts a chat
 * line with the gain or loss.
 */
using System;

public class RecvUpdateSoulMsg : NetMsg
{
    long m_GUID;
    int m_CurSoul;//当前灵魂数

    public RecvUpdateSoulMsg()
    {
        m_ID = 783;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvUpdateSoulMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The difference is taken before the store. E.g. stored 100 and received 70 gives -30, and
        // the loss text shows 30; a difference of 0 posts nothing.
        int num = m_CurSoul - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul;

        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul = m_CurSoul;

        if (num > 0)
        {
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10169), num));
        }
        else if (num < 0)
        {            
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10170), -num));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The GUID must be read first to reach the soul count.
        m_GUID = NetMsg.UnFormatInt64();
        m_CurSoul = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
