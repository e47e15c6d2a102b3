/*
 * Handles the reply to starting cultivation, whose body is a single error byte. Execute decodes it
 * and acts only on the no-times code, showing flow text 10111 and setting CultivateManager's
 * remaining count to 0. The effect code and any other value do nothing.
 */
using UnityEngine;

public class CultiBeginMsg : NetMsg
{
    // 错误码
    private byte errorID;

    public CultiBeginMsg()
        : base()
    {
        m_ID = (ushort)MSG_ID.MSG_ID_CULTI_BEGIN;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();

        // errorID is private and set only by UnFomatMsg, so an outgoing request carries zero
        // unless this instance decoded a reply first.
        NetMsg.FormatByte(errorID);

        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new CultiBeginMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        switch (errorID)
        {
            case (int)CULTIVATE_BEGIN_RETURN.CULTIVATR_BEGIN_EFFECT:
                break;
            case (byte)CULTIVATE_BEGIN_RETURN.CULTIVATR_BEGIN_NO_TIMES:
                ScreenFlowWordMgr.Get().Add(10111);
                CultivateManager.Get().RemainTimes(0);
                break;
            default:
                break;
        }
    }

    // 反格式化消息
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        errorID = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
