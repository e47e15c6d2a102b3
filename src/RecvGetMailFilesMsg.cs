/// <summary>
/// The reply to SendNM_GET_MAIL_FIlES: the mail whose attachments were taken, which the mailbox
/// empties of them.
/// </summary>
public class RecvGetMailFilesMsg : NetMsg
{
    public long id;

    public RecvGetMailFilesMsg()
    {
        m_ID = 3201;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvGetMailFilesMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MailBoxBoardManager.Get().getMailFilesByID(id);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        id = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
