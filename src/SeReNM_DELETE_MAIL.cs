/// <summary>
/// Sends a mail id as a 64-bit value after the head and, when a reply carrying an id arrives,
/// removes the mail with that id through MailBoxBoardManager.
/// </summary>
public class SeReNM_DELETE_MAIL: NetMsg {
    public long id;
    public SeReNM_DELETE_MAIL() {
        m_ID = 912; //MSG_PROTO_MAIL_REQ_DEL
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone() { return new SeReNM_DELETE_MAIL(); }
    public override byte[] FomatMsg() {
        BeginFormat();
        FormatHead();
        FormatInt64(id);//邮件ID
        return EndFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        id = UnFormatInt64();
        EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) {
        UnFomatMsg(Data, Index, Cnt);
        MailBoxBoardManager.Get().deleteMailByID(id);
    }

}
