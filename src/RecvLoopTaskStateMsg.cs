/*
 * Decodes a single acceptability byte for the loop task; Execute runs the decode and makes no
 * other call.
 */
using System;

public class RecvLoopTaskStateMsg : NetMsg
{
    byte acceptable;
    public RecvLoopTaskStateMsg()
    {
        m_ID = 804;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        acceptable = UnFormatByte();
        EndUnFormat();
    }
}
