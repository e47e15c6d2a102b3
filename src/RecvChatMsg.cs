public class RecvChatMsg : NetMsg
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser=string.Empty;
    public string touser=string.Empty;
    public string context=string.Empty;
    public int m_iUserVip;

    public RecvChatMsg()
    {
        m_ID = 32;

        m_MsgLen = 0;

        m_Secret = 579;
    }

    public override NetMsg Clone()
    {
        return new RecvChatMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        //替换不能发的字
        if (context.Contains("*/"))
        {
            context = context.Replace("*/", "Ж");
        }

        // The unviewed entry is added only while chat is closed, and the view update below runs
        // either way.
        if (!ChatManager.Get().m_isOpen)
            ChatManager.Get().chatData.unviewedList.Add(new singlechatdata(sendid, receiveid, channel, fromuser, touser, context));
        if (channel != 4)
        {
            ChatManager.Get().UpdateView(sendid, receiveid, channel, fromuser, touser, context, m_iUserVip);
        }
        else
        {
            ChatManager.Get().UpdatePrivateView(sendid, receiveid, channel, fromuser, touser, context, m_iUserVip);
        }

        ChatManager.Get().UpdateMainLabel();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Two 64-bit ids come first, then the short channel, three strings and the VIP int.
        sendid = NetMsg.UnFormatInt64();
        receiveid = NetMsg.UnFormatInt64();
        channel = NetMsg.UnFormatShort();
        fromuser = NetMsg.UnFormatString();
        touser = NetMsg.UnFormatString();
        context = NetMsg.UnFormatString();
        m_iUserVip = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
