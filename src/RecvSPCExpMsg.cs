/*
 * Decodes a server message carrying gained experience and a source type. It posts a system chat
 * line with the amount, then refreshes the experience display on the main board if that board
 * exists. Execute decodes first, so the fields it reads come from the current packet.
 */
using UnityEngine;
using System;

public class RecvSPCExpMsg : NetMsg
{
    public int m_spcExp;        //当前精灵获得经验
    public byte m_type;     // 0 获得经验 1支援获得的经验

    public RecvSPCExpMsg()
    {
        m_ID = 105;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSPCExpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Type 1 picks the second text. Type 0 and any other value fall back to the first text, so
        // an unknown type still reports the gain.
        switch (m_type)
        {
            case 0:
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10160), m_spcExp));
                break;
            case 1:
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10161), m_spcExp));
                break;
            default:
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10160), m_spcExp));
                break;
        }


        if (MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.SetExp();
        }

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_spcExp = NetMsg.UnFormatInt();
        m_type = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
