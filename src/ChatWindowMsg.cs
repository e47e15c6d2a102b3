/*
 * Carries a role name and a text for the chat window. An incoming packet is decoded, then either
 * handed to FriendManager.MsgOpenPanel when no friend board exists or delivered at once through
 * ContinueMsg, which passes the fields on with the fixed first argument 1.
 */
using UnityEngine;

public class ChatWindowMsg : NetMsg
{
    public string rolename = string.Empty;
    public string context = string.Empty;

    public ChatWindowMsg()
        : base()
    {
        m_ID = (ushort)MSG_ID.MSG_ID_CHATWINDOW;
        m_MsgLen = 0;
		m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();

        NetMsg.FormatString(rolename);
        NetMsg.FormatString(context);

        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new ChatWindowMsg();
    }

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);

        // With no friend board, the message object itself is passed rather than its fields, so the
        // decoded rolename and context stay on it for ContinueMsg.
        if (FriendManager.Get().frdBroad == null)
        {
            FriendManager.Get().MsgOpenPanel(this);
        }
        else
        {
            ContinueMsg();
        }

	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

		this.rolename = NetMsg.UnFormatString(); 

        this.context = NetMsg.UnFormatString();
        
        NetMsg.EndUnFormat();
	}

    public override void ContinueMsg()
    {
        FriendManager.Get().RecvChatWindowMsg(1, this.rolename, this.context);
    }
}
