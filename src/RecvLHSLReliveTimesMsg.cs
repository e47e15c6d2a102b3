/*
 * Receives the current revive count as an int and writes it straight into
 * LunHuiShiLianReliveManager's data, replacing any value counted locally.
 */
using System;
public class RecvLHSLReliveTimesMsg : NetMsg
{
    int iReliveTimes;
    public RecvLHSLReliveTimesMsg()
    {
        m_ID = 1070;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLReliveTimesMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Because this is a plain assignment, a value lower than the local count, including zero,
        // resets it.
        LunHuiShiLianReliveManager.Get().m_Data.m_reliveTimes = iReliveTimes;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iReliveTimes = UnFormatInt();
        EndUnFormat();
    }
}
