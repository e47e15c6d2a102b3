/*
 * Reads a partner id, a current experience and a needed experience, then writes the two experience
 * values into the matching entry of the local player's m_GeneralDic.
 */
using UnityEngine;

public class RecvChangPartnerExpMsg : NetMsg
{
    private int m_iPartnerId;
    private int m_iCurExp;
    private int m_iNeedExp;
    public RecvChangPartnerExpMsg()
    {
        m_ID = 898;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChangPartnerExpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // A partner id missing from m_GeneralDic is ignored, and the parsed values are dropped
        // rather than creating an entry.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId))
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurExp = m_iCurExp;
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iNeedExp = m_iNeedExp;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_iPartnerId = NetMsg.UnFormatInt();
        m_iCurExp = NetMsg.UnFormatInt();
        // The needed experience is copied as received; nothing here checks it against the current
        // value.
        m_iNeedExp = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
