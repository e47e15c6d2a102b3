/*
 * Reads one int cooldown and, after parsing, passes it to ChallengeSingleManager.EnterCD.
 */
using UnityEngine;

public class RecvChallengeEnterCDMsg : NetMsg
{
    /// <summary>
    /// Holds the parsed cooldown between UnFomatMsg and Execute; no unit conversion is applied.
    /// </summary>
    private int m_cd;

    public RecvChallengeEnterCDMsg()
    {
        m_ID = 968;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvChallengeEnterCDMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ChallengeSingleManager.Get().EnterCD(m_cd);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_cd = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
