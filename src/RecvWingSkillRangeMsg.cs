/*
 * Reads one int and stores it, scaled by 1/100, as SkillManager's m_wingSkillRangeRatio.
 */
using System;
using System.Security.Cryptography;

public class RecvWingSkillRangeMsg : NetMsg
{
    private float ratio;

    public RecvWingSkillRangeMsg()
    {
        this.m_ID = 0x444;
        this.m_MsgLen = 0;
        this.m_Secret = 0x243;
    }

    public override NetMsg Clone()
    {
        return new RecvWingSkillRangeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        SkillManager.Get().m_wingSkillRangeRatio = this.ratio;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // The value arrives in hundredths, and the float division keeps the fraction: 150 becomes
        // 1.5f.
        this.ratio = ((float) NetMsg.UnFormatInt()) / 100f;
        NetMsg.EndUnFormat();
    }
}
