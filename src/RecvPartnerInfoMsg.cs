/// <summary>
/// The details of a partner (type 1) or of a partner's souls (type 0) that SendPartnerInfoMsg asked
/// for: profession (general_main type), life, attack, defence, roar, experience and what the next
/// level needs, potential. The partner board, showing that partner, then fills its panel; the role
/// panel, open, shows it (its head touched there asked for it), and so does the team tab.
/// </summary>
public class RecvPartnerInfoMsg : NetMsg
{
    byte m_type;
    int m_iPartnerId;
    DataGeneral m_Info = new DataGeneral();

    public RecvPartnerInfoMsg()
    {
        m_ID = 3172;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DataGeneral data = m_type == 1 ? GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId] : GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iPartnerId];
        data.m_iPro = m_Info.m_iPro;
        data.m_iMaxHp = m_Info.m_iMaxHp;
        data.m_iAttack = m_Info.m_iAttack;
        data.m_iDefense = m_Info.m_iDefense;
        data.m_iRoar = m_Info.m_iRoar;
        data.m_iCurExp = m_Info.m_iCurExp;
        data.m_iNeedExp = m_Info.m_iNeedExp;
        data.m_iPotentialPoint = m_Info.m_iPotentialPoint;
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active && GeneralBroad.s_iCurSelId == m_iPartnerId)
        {
            GeneralManager.Get().m_Broad.SetSelectData(m_iPartnerId);
        }
        // The role panel asked for the partner whose head was touched, and shows it now.
        if (m_type == 1 && RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active)
        {
            RoleManager.Get().m_Broad.SetSelectData(m_iPartnerId);
        }
        // So does the partner board's team tab, whose touch of the partner asked for it.
        if (m_type == 1 && GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active && GeneralBroad.s_iCurTag == 4)
        {
            GeneralManager.Get().m_Broad.m_TeamBoard.SetSelectData(m_iPartnerId);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_type = NetMsg.UnFormatByte();
        m_iPartnerId = NetMsg.UnFormatInt();
        m_Info.m_iPro = NetMsg.UnFormatInt();
        m_Info.m_iMaxHp = NetMsg.UnFormatInt();
        m_Info.m_iAttack = NetMsg.UnFormatInt();
        m_Info.m_iDefense = NetMsg.UnFormatInt();
        m_Info.m_iRoar = NetMsg.UnFormatInt();
        m_Info.m_iCurExp = NetMsg.UnFormatInt();
        m_Info.m_iNeedExp = NetMsg.UnFormatInt();
        m_Info.m_iPotentialPoint = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
