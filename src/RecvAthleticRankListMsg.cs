/// <summary>
/// The offline athletics ranking that the honour board's scroll list shows: each player's row
/// (AthleticsHonourCellData), the player's own grade and the yuanqi its grade earns.
/// </summary>
public class RecvAthleticRankListMsg : NetMsg
{
    public RecvAthleticRankListMsg()
    {
        m_ID = 3240;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvAthleticRankListMsg();
    }

    /// <summary>
    /// Parses the message into AthleticsHonourManager and sorts the list. The scroll list is
    /// redrawn only if the board exists and its object is active, so a closed board is not redrawn
    /// here.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        AthleticsHonourManager.Get().SortList();
        if (AthleticsHonourManager.Get().m_Broad != null && AthleticsHonourManager.Get().m_Broad.gameObject.active)
        {
            AthleticsHonourManager.Get().m_Broad.ShowScrollPlayerData();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The list is cleared before parsing, so each message replaces the whole ranking instead
        // of adding to it.
        AthleticsHonourManager.Get().m_CellDatas.Clear();
        // The entry count is a single byte, so one message carries at most 255 entries. A count of
        // zero leaves the list empty.
        byte count = NetMsg.UnFormatByte();
        for (int i = 0; i < count; i++)
        {
            // guid, name, profession, level, partners (count, general ids), fight power, grade,
            // the player's type (AthleticsPlayerType)
            long guid = NetMsg.UnFormatInt64();
            string name = NetMsg.UnFormatString();
            byte prof = NetMsg.UnFormatByte();
            int level = NetMsg.UnFormatInt();
            // Partner general ids arrive as ints and are kept as strings. A partner count of zero
            // gives an empty array.
            string[] partners = new string[NetMsg.UnFormatByte()];
            for (int j = 0; j < partners.Length; j++)
            {
                partners[j] = NetMsg.UnFormatInt().ToString();
            }
            int power = NetMsg.UnFormatInt();
            short grade = NetMsg.UnFormatShort();
            AthleticsPlayerType type = (AthleticsPlayerType)NetMsg.UnFormatByte();
            AthleticsHonourCellData data = new AthleticsHonourCellData();
            data.InitData(i, guid, name, prof, level, partners, power, grade, 0, type);
            // The reward is read from the entry only after InitData has filled it, and is then
            // stored back on that same entry.
            data.m_PlayerReward = data.GetYuQiReward();
            // The player's own grade and reward go into static fields shared by all cell data. If
            // no entry is marked OWN, those fields keep the values from an earlier message.
            if (type == AthleticsPlayerType.OWN)
            {
                AthleticsHonourCellBaseData.m_MeHonourGrade = grade;
                AthleticsHonourCellBaseData.m_MeRewardYuanqi = data.m_PlayerReward;
            }
            AthleticsHonourManager.Get().AddReplaceDeleteData(data, AthleticsHonourManager.Get().m_CellDatas);
        }
        NetMsg.EndUnFormat();
    }
}
