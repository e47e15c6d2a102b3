/*
 * Handles the server's answer to a revive request. Code 0 shows a success text and raises the
 * local revive count, and each other known code shows its own failure notice.
 */
using System;
public class RecvLHSLReliveResultMsg : NetMsg
{
    byte iErrorId;
    public RecvLHSLReliveResultMsg()
    {
        m_ID = 1069;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLReliveResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (iErrorId)
        {
            case 0:
                ScreenFlowWordMgr.Get().Add(10640);
                // The count is raised locally by one, and a later RecvLHSLReliveTimesMsg
                // overwrites it with the server's absolute value.
                ++LunHuiShiLianReliveManager.Get().m_Data.m_reliveTimes;
                break;
            case 1:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add("10641");
                break;
            case 3:
                ScreenFlowWordMgr.Get().Add(34011);
                break;
            // Codes above 3 are ignored.
            default:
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
