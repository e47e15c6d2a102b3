using System.Collections.Generic;

/// <summary>
/// The mails of the role's box, sent on entering and when a mail arrives: each is put in
/// MeDataCollection.m_MailList (a mail of the same id is replaced), then the main screen's mail
/// notice and an open mailbox are brought up to date.
/// </summary>
public class RecvMailListMsg : NetMsg
{
    public List<MailItem> m_Mails = new List<MailItem>();

    public RecvMailListMsg()
    {
        m_ID = 3200;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvMailListMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        List<MailItem> list = GameMain.m_sGameMain.m_Me.m_Data.m_MailList;
        foreach (MailItem mail in m_Mails)
        {
            list.RemoveAll(m => m.id == mail.id);
            list.Add(mail);
        }
        MailBoxBoardManager.Get().NeedUpdate = true;
        MailBoxBoardManager.setMailNotice();
    }

    /// <summary>
    /// Count, then per mail: id, read (1) or not, sender, subject, content, exp, gold, the seconds
    /// it is kept, the attachment count and each attachment's id and count.
    /// </summary>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        int count = NetMsg.UnFormatInt();
        for (int i = 0; i < count; i++)
        {
            MailItem mail = new MailItem();
            mail.id = NetMsg.UnFormatInt64();
            mail.Readed = NetMsg.UnFormatByte() == 1;
            mail.Sender = NetMsg.UnFormatString();
            mail.Subject = NetMsg.UnFormatString();
            mail.Content = NetMsg.UnFormatString();
            mail.Exp = NetMsg.UnFormatInt();
            mail.Golden = NetMsg.UnFormatInt();
            mail.retainDays = NetMsg.UnFormatInt();
            int items = NetMsg.UnFormatByte();
            for (int j = 0; j < items; j++)
            {
                int id = NetMsg.UnFormatInt();
                mail.addItem(id, NetMsg.UnFormatInt());
            }
            m_Mails.Add(mail);
        }

        NetMsg.EndUnFormat();
    }
}
