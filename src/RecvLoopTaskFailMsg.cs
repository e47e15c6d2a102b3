/*
 * Turns a short error code from a loop-task request into a floating text. Codes 1, 3 and 5 show
 * fixed dictionary entries, code 2 inserts the finish limit, and code 4 calls YuanBaoBuZu.
 */
using System;

public class RecvLoopTaskFailMsg : NetMsg
{
    short errorid;
    public RecvLoopTaskFailMsg()
    {
        m_ID = 811;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskFailMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (errorid)
        {
            case 1:ScreenFlowWordMgr.Get().Add(10122);
                break;
            // The limit comes from LoopTaskManager's current data rather than from this message,
            // and it fills {0} of text 10123.
            case 2:ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10123), LoopTaskManager.Get().m_lptData.m_finishLimit));
                break;
            case 3:ScreenFlowWordMgr.Get().Add(10124);
                break;
            case 4:ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case 5:ScreenFlowWordMgr.Get().Add(10125);
                break;
            // Code 0, negative codes and codes above 5 show nothing.
            default:break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorid = UnFormatShort();
        EndUnFormat();
    }
}
