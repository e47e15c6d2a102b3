/// <summary>
/// The server's notice of the day, sent on entering the game before the map: it becomes
/// AnouncementBoardManager.content, which the game state shows once after entering.
/// </summary>
public class RecvAnnouncementMsg : NetMsg
{
    public string content = string.Empty;

    public RecvAnnouncementMsg()
    {
        m_ID = 3202;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvAnnouncementMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        AnouncementBoardManager.content = content;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        content = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
    }
}
