/*
 * Reads one int of remaining time and passes it unchanged to AthleticsHonourManager.SetRefreshTime
 * during parsing, so Execute has nothing left to do afterwards.
 */
using UnityEngine;

public class RecvAthleticRemainTime : NetMsg 
{
    public RecvAthleticRemainTime()
    {
        m_ID = 1017;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvAthleticRemainTime();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
     }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The value's unit is whatever SetRefreshTime expects; no conversion happens here.
        int lessTime = NetMsg.UnFormatInt();
        AthleticsHonourManager.Get().SetRefreshTime(lessTime);

        NetMsg.EndUnFormat();
    }
}
