/*
 * Receive-only message whose body is one int. Decoding itself adds a system chat line made of
 * dictionary text 10085 followed by that number, and Execute does nothing beyond the decode.
 */
using System;

public class NM_SPC_COUNTMsg : NetMsg
{
    public NM_SPC_COUNTMsg()
    {
        m_ID = (ushort)MSG_ID.NM_SPC_COUNT;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    public override NetMsg Clone()
    {
        return new NM_SPC_COUNTMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

		int num = NetMsg.UnFormatInt();
		ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10085) + num);
        
        NetMsg.EndUnFormat();
    }
}
