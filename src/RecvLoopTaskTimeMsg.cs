/*
 * Receives the loop task's remaining time as a short and stores it directly in LoopTaskManager's
 * m_lptData.
 */
using System;

public class RecvLoopTaskTimeMsg : NetMsg
{
    short remaintime;
    public RecvLoopTaskTimeMsg()
    {
        m_ID = 808;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // As a short, the value ranges from -32768 to 32767 and is stored as sent.
        LoopTaskManager.Get().m_lptData.m_remainTime = remaintime;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        remaintime = UnFormatShort();
        EndUnFormat();
    }
}
