/// <summary>
/// A partner of the role comes onto the map (in an arena, frozen until summoned): its guid, general_main id, life and
/// place (fixed point, 1/1024 units from a scene corner, as the NPC messages have it). The
/// partner's data is the role's own (m_GeneralDic); ObjSoldiers.CreateSoliders makes it.
/// </summary>
public class RecvSoldierEnterMsg : NetMsg
{
    long m_GUID;
    int m_GeneralID;
    int m_Hp;
    int m_MaxHp;
    int m_X;
    int m_Z;

    public RecvSoldierEnterMsg()
    {
        m_ID = 3127;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSoldierEnterMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DataGeneral data;
        if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(m_GeneralID, out data))
        {
            return;
        }
        data.m_i64GeneralGUID = m_GUID;
        data.m_iMaxHp = m_MaxHp;
        data.m_iCurHp = m_Hp;
        data.m_iX = (int)(m_X * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.x);
        data.m_iZ = (int)(m_Z * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.z);
        ObjSoldiers.CreateSoliders(data);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        m_GeneralID = NetMsg.UnFormatInt();
        m_Hp = NetMsg.UnFormatInt();
        m_MaxHp = NetMsg.UnFormatInt();
        m_X = NetMsg.UnFormatInt();
        m_Z = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
