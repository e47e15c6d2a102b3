/*
 * Applies a new soul count for one partner and tells the player how it changed. UnFomatMsg reads
 * the partner id, GUID and new count. Execute looks up the name and rank in the general_main
 * table, updates or creates the entry in m_GeneralSoulDic, and refreshes the general board if it
 * is active. The change is computed as old count minus new count. A positive value shows text
 * 10059 on screen and in chat; a negative value shows text 10060 in chat only.
 */
using UnityEngine;
using System;

public class RecvPartnerChangeSoulMsg : NetMsg
{
    private int m_iPartnerId;
    private long m_partnerGUID = 0;
    private int m_iSoulCnt = 0;
    /// <summary>
    /// The general_main table is loaded on the first Execute and reused by this instance.
    /// </summary>
    private Table temp = null;

    public RecvPartnerChangeSoulMsg()
    {
        m_ID             = 876;
        m_MsgLen         = 0;
        m_Secret         = 123;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvPartnerChangeSoulMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        if(temp == null)
            temp = TableManager.Get().GetTableFrom("general_main");
        string partnerName = temp.GetIniData(m_iPartnerId.ToString(), "name");
        // Convert.ToInt16 throws FormatException if the rank entry is not a number.
        int pinjie = Convert.ToInt16(temp.GetIniData(m_iPartnerId.ToString(), "rank"));
        string nameColorStr = Item.GetQualityColor((eITEMQUALITY)pinjie);
        int subCount = 0;
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(m_iPartnerId))
        {
            // For example, 30 held and 20 received gives a subCount of 10.
            subCount = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iPartnerId].m_iCurGeneralSoulCnt - m_iSoulCnt;
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iPartnerId].m_iCurGeneralSoulCnt = m_iSoulCnt;
        }
        else
        {
            // A count of zero or less for an unknown partner creates no entry.
            if (m_iSoulCnt > 0)
            {
                DataGeneral dg = new DataGeneral();
                dg.m_i64GeneralGUID = m_partnerGUID;
                dg.m_iGeneralId = m_iPartnerId;
                // m_byIsZhaoMu is 1 when the partner is already in m_GeneralDic.
                dg.m_byIsZhaoMu = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId) ? (byte)1 : (byte)0;
                dg.m_iCurGeneralSoulCnt = m_iSoulCnt;
                dg.m_sName = temp.GetIniData(dg.m_iGeneralId.ToString(), "name");
                dg.m_sHeadImg = temp.GetIniData(dg.m_iGeneralId.ToString(), "icon");
                dg.m_iZhaoMuNeedSoulCnt = Convert.ToInt32(temp.GetIniData(dg.m_iGeneralId.ToString(), "lv2cost"));
                dg.m_iPinJie = Convert.ToInt32(temp.GetIniData(dg.m_iGeneralId.ToString(), "rank"));
                dg.m_iStarRank = Convert.ToInt32(temp.GetIniData(dg.m_iGeneralId.ToString(), "starRank"));
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Add(m_iPartnerId, dg);
            }
            // An unknown partner is treated as holding 0, so receiving 5 gives -5 and chat text
            // 10060 with X5.
            subCount = (0 - m_iSoulCnt);
        }
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
            GeneralManager.Get().m_Broad.UpdateItemData();
        // A subCount of 0 posts nothing, and Math.Abs keeps the shown count positive.
        if (subCount > 0)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10059) + partnerName + "X" + Math.Abs(subCount), 0);
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10059) + "Ж" + partnerName + "{0}ФX" + Math.Abs(subCount));
        }
        else if (subCount < 0)
        {
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10060) + "Ж" + partnerName + "{0}ФX" + Math.Abs(subCount));
        }
    }

    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_iPartnerId= NetMsg.UnFormatInt();
        m_partnerGUID = NetMsg.UnFormatInt64();
        m_iSoulCnt = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
