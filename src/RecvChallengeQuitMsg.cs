/*
 * Reads one 64-bit GUID and, after parsing, calls MainManager.SetJingJiBut with false and that
 * GUID.
 */
using UnityEngine;

public class RecvChallengeQuitMsg : NetMsg {

    /// <summary>
    /// Holds the parsed GUID until Execute passes it on.
    /// </summary>
    private long m_guid;
    
    public RecvChallengeQuitMsg()
    {
        m_ID = 927;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChallengeQuitMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        MainManager.Get().SetJingJiBut(false,m_guid);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_guid = NetMsg.UnFormatInt64();

        NetMsg.EndUnFormat();
    }
}
