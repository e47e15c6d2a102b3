/*
 * Decodes a one-byte error code for a sky task request and shows a floating screen message for
 * codes 46, 47 and 48.
 */
using UnityEngine;
using System;

public class RecvSkyTaskResultMsg : NetMsg
{
    private byte errorid = 0;

    public RecvSkyTaskResultMsg()
    {
        m_ID = 1026;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyTaskResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Any other code reaches the default branch and shows nothing, so a new code needs its own
        // case to be reported.
        switch (errorid)
        {
            case 48:     //有更高的玩家通过使用美诺斯寻访发布了悬赏任务   
                ScreenFlowWordMgr.Get().Add(10157);
                break;
            case 46:     //天界指引次数不足 
                ScreenFlowWordMgr.Get().Add(10158);
                break;
            case 47:
                ScreenFlowWordMgr.Get().Add(10159);
                break;
            default:
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The error code is the only field read after the header.
        errorid = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
