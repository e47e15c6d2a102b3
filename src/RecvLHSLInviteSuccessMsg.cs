/*
 * Reports that an invite was accepted: it reads the accepter's name and shows it inside dictionary
 * text 10581 as a floating message.
 */
using System;

public class RecvLHSLInviteSuccessMsg : NetMsg
{
    string strAccepterName;
    public RecvLHSLInviteSuccessMsg()
    {
        m_ID = 1141;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLInviteSuccessMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The name is inserted wherever the dictionary text has {0}, so a text without that slot
        // shows no name.
        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10581), strAccepterName));
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        strAccepterName = UnFormatString();
        EndUnFormat();
    }

}
