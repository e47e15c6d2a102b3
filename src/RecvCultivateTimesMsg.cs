/// <summary>
/// The cultivation rounds left to the player today, sent on entering and after each round begun.
/// The board shows them; with none left its buttons are grey.
/// </summary>
public class RecvCultivateTimesMsg : NetMsg
{
    private int m_Times;

    public RecvCultivateTimesMsg()
    {
        m_ID = 3182;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultivateTimesMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Set here rather than by RemainTimes, whose 0 would stop the round just begun.
        CultivateManager.Get().m_CultiData.m_remainTimes = m_Times;
        if (CultivateManager.Get().m_Cultibd != null)
        {
            CultivateManager.Get().m_Cultibd.m_RemainLabel.text = m_Times.ToString();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Times = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
