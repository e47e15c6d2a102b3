/*
 * Reads the loop-task finish count as one byte, so in the range 0 to 255, and passes it to
 * LoopTaskManager.UpdateFinishCount.
 */
using System;

public class RecvLoopTaskCountMsg : NetMsg
{
    byte count;
    public RecvLoopTaskCountMsg()
    {
        m_ID = 812;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskCountMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        LoopTaskManager.Get().UpdateFinishCount(count);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        count = UnFormatByte();
        EndUnFormat();
    }
}
