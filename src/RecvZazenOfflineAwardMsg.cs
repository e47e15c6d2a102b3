/// <summary>
/// The reward of a meditation that went on while the player was away, sent on entering: its
/// amount, which the rest-reward board offers (free, or more for yuanbao). While the announcement
/// board is open, the rest-reward board waits for it to close.
/// </summary>
public class RecvZazenOfflineAwardMsg : NetMsg
{
    private int m_SourceNum;

    public RecvZazenOfflineAwardMsg()
    {
        m_ID = 3183;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvZazenOfflineAwardMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        RestTipManager.Get().m_sourceNum = m_SourceNum;
        if (!AnouncementBoardManager.Get().m_isOpen)
        {
            RestTipManager.Get().Show(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_SourceNum = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
