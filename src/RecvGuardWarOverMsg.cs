/// <summary>
/// The end of the player's guard war: the city defended (1) or lost (0), and the honour ranking of
/// the city's defenders (their guid, name and score, best first) with the player's own rank (0 not
/// ranked) and score. The notice's confirm leaves the war's map.
/// </summary>
public class RecvGuardWarOverMsg : NetMsg
{
    private byte m_Defended;
    private System.Collections.Generic.List<GuardWarHonourData> m_Datas = new System.Collections.Generic.List<GuardWarHonourData>();
    private GuardWarHonourData m_MyData = new GuardWarHonourData();

    public RecvGuardWarOverMsg()
    {
        m_ID = 3232;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvGuardWarOverMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        GuardWarManager.Get().SetDataShow(m_Datas);
        GuardWarManager.Get().m_MyselfCellData = m_MyData;
        GuardWarManager.Get().ResetRewardButtonState();
        GuardWarSceneTipManager.Get().ShowTipScene(GameUI.Get().GetDicText(m_Defended == 1 ? 12640 : 12641));
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Defended = NetMsg.UnFormatByte();
        int count = NetMsg.UnFormatInt();
        for (int i = 0; i < count; i++)
        {
            GuardWarHonourData data = new GuardWarHonourData();
            long guid = NetMsg.UnFormatInt64();
            string name = NetMsg.UnFormatString();
            data.SetData(i, guid, name, NetMsg.UnFormatInt64());
            m_Datas.Add(data);
        }
        int rank = NetMsg.UnFormatInt();
        m_MyData.SetData(rank, GameMain.m_sGameMain.m_Me.GetGUID(), GameMain.m_sGameMain.m_Me.GetName(), NetMsg.UnFormatInt64());
        NetMsg.EndUnFormat();
    }
}
