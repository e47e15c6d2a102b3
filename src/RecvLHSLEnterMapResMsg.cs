/*
 * Decodes the server's one-byte result for a request to enter a map and turns each nonzero code
 * into an on-screen floating text. Execute first calls UnFomatMsg to fill iErrorId, then switches
 * on it. The text depends only on the code, and no other game state is touched.
 */
using System;
/// <summary>
///轮回试炼进入地图结果消息
/// </summary>
public class RecvLHSLEnterMapResMsg : NetMsg
{
    byte iErrorId;
    public RecvLHSLEnterMapResMsg()
    {
        m_ID = 1062;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLEnterMapResMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Code 0 shows nothing, and any code above 5 matches no case and is ignored.
        switch (iErrorId)
        {
            case 0:
                //不干嘛
                break;
            case 1:
                ScreenFlowWordMgr.Get().Add(26044);
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add(26045);
                break;
            case 3:
                ScreenFlowWordMgr.Get().Add(26046);
                break;
            case 4:
                ScreenFlowWordMgr.Get().Add(26047);
                break;
            case 5:
                ScreenFlowWordMgr.Get().Add(34011);
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iErrorId = UnFormatByte();
        EndUnFormat();
    }
}
