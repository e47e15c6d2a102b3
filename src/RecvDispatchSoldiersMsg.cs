/// <summary>
/// The partners in the role's lineup, slot by slot (general_main ids, 0 an empty slot), as the
/// server holds it: it fills m_GeneralArrangeList, which the partner bar and the partner board
/// read, and marks each partner in or out of the lineup; the open partner board shows it.
/// </summary>
public class RecvDispatchSoldiersMsg : NetMsg
{
    int[] m_Slots;

    public RecvDispatchSoldiersMsg()
    {
        m_ID = 3126;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvDispatchSoldiersMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MeDataCollection data = GameMain.m_sGameMain.m_Me.m_Data;
        data.m_GeneralArrangeList.Clear();
        data.m_GeneralArrangeList.AddRange(m_Slots);
        foreach (int id in data.m_GeneralDic.Keys)
        {
            data.m_GeneralDic[id].m_byIsArrange = (byte)(data.m_GeneralArrangeList.Contains(id) ? 1 : 0);
        }
        // The partner board shows the new lineup while it is open.
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
        {
            GeneralManager.Get().m_Broad.ChangeArrangeInfo();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Slots = new int[NetMsg.UnFormatInt()];
        for (int i = 0; i < m_Slots.Length; i++)
        {
            m_Slots[i] = NetMsg.UnFormatInt();
        }
        NetMsg.EndUnFormat();
    }
}
