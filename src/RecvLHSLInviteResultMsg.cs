/*
 * Decodes a one-byte invite result and shows a floating text chosen by that code, without changing
 * any other state. Codes 1 to 4 use the same text ids as the enter-map result message, and codes 5
 * to 8 use their own ids.
 */
using System;

public class RecvLHSLInviteResultMsg : NetMsg
{
    /// <summary>
    /// Set only by UnFomatMsg, and stays 0 until a message has been decoded.
    /// </summary>
    byte iErrorId;
    public RecvLHSLInviteResultMsg()
    {
        m_ID = 1138;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLInviteResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Code 0 produces no text, and codes 9 and above match no case and are ignored as well.
        switch (iErrorId)
        {
            case 0:
                //不干嘛
                break;
            case 1:
                ScreenFlowWordMgr.Get().Add(26044);
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add(26045);
                break;
            case 3:
                ScreenFlowWordMgr.Get().Add(26046);
                break;
            case 4:
                ScreenFlowWordMgr.Get().Add(26047);
                break;
            case 5:
                ScreenFlowWordMgr.Get().Add(10655);
                break;
            case 6:
                ScreenFlowWordMgr.Get().Add(26052);
                break;
            case 7:
                ScreenFlowWordMgr.Get().Add(18013);
                break;
            case 8:
                ScreenFlowWordMgr.Get().Add(10579);
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iErrorId = UnFormatByte();
        EndUnFormat();
    }

}
