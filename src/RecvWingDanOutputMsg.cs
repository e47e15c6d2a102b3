/*
 * Decodes three ints and forwards them unchanged to WingManager.SetLevelDan.
 */
using System;

public class RecvWingDanOutputMsg : NetMsg
{
    private int m_LowNum;
    private int m_SurplusTime;
    private int m_TotalTime;

    public RecvWingDanOutputMsg()
    {
        this.m_ID = 0x439;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWingDanOutputMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        WingManager.Get().SetLevelDan(this.m_LowNum, this.m_TotalTime, this.m_SurplusTime);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_LowNum = NetMsg.UnFormatInt();
        // The wire order is count, total, surplus, which matches SetLevelDan's argument order
        // rather than the field declaration order.
        this.m_TotalTime = NetMsg.UnFormatInt();
        this.m_SurplusTime = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
