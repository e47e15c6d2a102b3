/*
 * Reads a single state byte from the server and hands it, cast to BP_INSTANCE_STATE, to the
 * LunHuiShiLianPrepareManager singleton.
 */
using System;

public class RecvLHSLInstanceStateMsg : NetMsg
{
    byte iInstanceState;

    public RecvLHSLInstanceStateMsg()
    {
        m_ID = 1059;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLInstanceStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The byte is cast directly, so every value from 0 to 255 reaches UpdateInstanceState as
        // an enum value, whether or not it is a named member.
        LunHuiShiLianPrepareManager.Get().UpdateInstanceState((BP_INSTANCE_STATE)iInstanceState);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iInstanceState = UnFormatByte();
        EndUnFormat();
    }
}
