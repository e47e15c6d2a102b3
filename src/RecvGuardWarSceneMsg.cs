/// <summary>
/// The guard war the player is in: seconds left, monsters left, the player's score (the damage
/// done) and the city wall's health (0 to 1). Sent on entering the war's map and after each
/// monster killed there; it shows the in-battle panel.
/// </summary>
public class RecvGuardWarSceneMsg : NetMsg
{
    private int m_Seconds;
    private int m_Monsters;
    private long m_Score;
    private float m_CityHp;

    public RecvGuardWarSceneMsg()
    {
        m_ID = 3231;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvGuardWarSceneMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_SCENE;
        GuardWarSceneTipManager.Get().SetSceneRemainTime(m_Seconds);
        GuardWarSceneTipManager.Get().SetSceneMonsterRemainNum(m_Monsters);
        GuardWarSceneTipManager.Get().SetSceneHurtNum(m_Score);
        GuardWarSceneTipManager.Get().SetHpProgressBar(m_CityHp);
        GuardWarSceneTipManager.Get().Show(true);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Seconds = NetMsg.UnFormatInt();
        m_Monsters = NetMsg.UnFormatInt();
        m_Score = NetMsg.UnFormatInt64();
        m_CityHp = NetMsg.UnFormatInt() / 100f;
        NetMsg.EndUnFormat();
    }
}
