using StepData;

/// <summary>
/// The three honour leaderboards, power, partner and wealth in that order, each with the seconds
/// left to its award and its rows; they go to HonourManager, and an open board shows them.
/// </summary>
public class RecvHonourListMsg : NetMsg
{
    public PowerCellData[] m_Power;
    public PartnerCellData[] m_Partner;
    public WealthCellData[] m_Wealth;
    public int[] m_RemainTime = new int[3];

    public RecvHonourListMsg()
    {
        m_ID = 3204;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvHonourListMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        HonourManager.Get().SetPowerCellData(m_Power, m_RemainTime[0]);
        HonourManager.Get().SetPartnerCellData(m_Partner, m_RemainTime[1]);
        HonourManager.Get().SetWealthCellData(m_Wealth, m_RemainTime[2]);
        HonourManager.Get().UpdateShowScene();
    }

    /// <summary>
    /// Per leaderboard: the seconds left to its award, the row count, then each row's rank,
    /// player guid, player name and value.
    /// </summary>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_RemainTime[0] = NetMsg.UnFormatInt();
        m_Power = new PowerCellData[NetMsg.UnFormatInt()];
        for (int i = 0; i < m_Power.Length; i++)
        {
            m_Power[i] = new PowerCellData();
            m_Power[i].m_Rank = NetMsg.UnFormatInt();
            m_Power[i].m_PlayerGuid = NetMsg.UnFormatInt64();
            m_Power[i].m_PlayerName = NetMsg.UnFormatString();
            m_Power[i].m_Power = NetMsg.UnFormatInt64();
        }
        m_RemainTime[1] = NetMsg.UnFormatInt();
        m_Partner = new PartnerCellData[NetMsg.UnFormatInt()];
        for (int i = 0; i < m_Partner.Length; i++)
        {
            m_Partner[i] = new PartnerCellData();
            m_Partner[i].m_Rank = NetMsg.UnFormatInt();
            m_Partner[i].m_PlayerGuid = NetMsg.UnFormatInt64();
            m_Partner[i].m_PlayerName = NetMsg.UnFormatString();
            m_Partner[i].m_PartnerPower = NetMsg.UnFormatInt64();
        }
        m_RemainTime[2] = NetMsg.UnFormatInt();
        m_Wealth = new WealthCellData[NetMsg.UnFormatInt()];
        for (int i = 0; i < m_Wealth.Length; i++)
        {
            m_Wealth[i] = new WealthCellData();
            m_Wealth[i].m_Rank = NetMsg.UnFormatInt();
            m_Wealth[i].m_PlayerGuid = NetMsg.UnFormatInt64();
            m_Wealth[i].m_PlayerName = NetMsg.UnFormatString();
            m_Wealth[i].m_Money = NetMsg.UnFormatInt64();
        }

        NetMsg.EndUnFormat();
    }
}
