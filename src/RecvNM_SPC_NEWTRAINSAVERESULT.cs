/// <summary>
/// A kept training (SendNM_SPC_NEWTRAINSAVE with isSave 1): whose attributes changed (-1 the
/// player, else a partner's id) and their life, attack, defence and roar now, which the training
/// board then shows as its current values.
/// </summary>
public class RecvNM_SPC_NEWTRAINSAVERESULT : NetMsg
{
    int m_iDestId;
    int m_iHp;
    int m_iAttack;
    int m_iDefense;
    int m_iRoar;

    public RecvNM_SPC_NEWTRAINSAVERESULT()
    {
        m_ID = 3171;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_NEWTRAINSAVERESULT();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_iDestId == -1)
        {
            DataRole data = GameMain.m_sGameMain.m_Me.m_PlayerData;
            data.m_MaxHp = m_iHp;
            data.m_PhyAttack = m_iAttack;
            data.m_PhyDefense = m_iDefense;
            data.m_Roar = m_iRoar;
        }
        else
        {
            DataGeneral data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iDestId];
            data.m_iMaxHp = m_iHp;
            data.m_iAttack = m_iAttack;
            data.m_iDefense = m_iDefense;
            data.m_iRoar = m_iRoar;
        }
        NewTrainManager.Get().ShowNewAttr(m_iDestId);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_iDestId = NetMsg.UnFormatInt();
        m_iHp = NetMsg.UnFormatInt();
        m_iAttack = NetMsg.UnFormatInt();
        m_iDefense = NetMsg.UnFormatInt();
        m_iRoar = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
