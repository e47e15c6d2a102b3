/*
 * Reads a role's name, level, camp and guild. If no friend board exists, the message is handed to
 * FriendManager.MsgOpenPanel; otherwise ContinueMsg applies the data at once.
 */
using System;

public class RecvChatWindowInfoMsg : NetMsg
{
    /// <summary>
    /// These fields are public and hold the parsed values, so a later ContinueMsg call on this
    /// instance sends the same data.
    /// </summary>
    public short level;
    public short camp;
    public string rolename=string.Empty;
    public string guild = string.Empty;
    public RecvChatWindowInfoMsg()
    {
        m_ID = 112;

        m_MsgLen = 0;

        m_Secret = 123;
    }
    
    public override NetMsg Clone()
    {
        return new RecvChatWindowInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        //这个也单独做处理 因为无法知道流程是在哪里关闭的 可能是切换场景的问题
        if (FriendManager.Get().frdBroad == null)
            FriendManager.Get().MsgOpenPanel(this);
        else
             ContinueMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        
        rolename = NetMsg.UnFormatString();
        // The name string is read before the level and camp shorts, and the guild string comes
        // last.
        level = NetMsg.UnFormatShort();
        camp = NetMsg.UnFormatShort();
        guild = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Uses only the fields filled by UnFomatMsg, so it must run after parsing.
    /// </summary>
    public override void ContinueMsg()
    {
        FriendManager.Get().UpdateFriendInfo(rolename, level, camp, guild);
    }
}
