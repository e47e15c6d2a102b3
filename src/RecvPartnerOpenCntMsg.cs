/*
 * Adds or updates one partner record from the server. All of the work happens inside UnFomatMsg,
 * and Execute only calls it. Type 1 targets m_GeneralDic and any other type targets
 * m_GeneralSoulDic, reusing an existing entry or adding a new one. The record's fields are read
 * from the message and the rest are filled from the general_main table. It then sets YuHua flags,
 * re-sorts the board if it is active, and calls RecvZhaoMu for a newly added partner.
 */
using UnityEngine;
using System;

public class RecvPartnerOpenCntMsg : NetMsg
{
    /// <summary>
    /// This is the DataGeneral being filled. It is the same object stored in the dictionary, so the
    /// writes below land in the hero's data.
    /// </summary>
    private DataGeneral m_data = null;
    private Table temp = null;

    public RecvPartnerOpenCntMsg()
    {
        m_ID             = 882;
        m_MsgLen         = 0;
        m_Secret         = 123;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvPartnerOpenCntMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte type = NetMsg.UnFormatByte();
        long generalGUID = NetMsg.UnFormatInt64();
        long masterGUID = NetMsg.UnFormatInt64();
        int generalID = NetMsg.UnFormatInt();
        // A partner the role did not have is one just recruited.
        bool recruited = false;
        if (type == 1)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(generalID))
                m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[generalID];
            else
            {
                m_data = new DataGeneral();
                // Its worn list holds the four slots from the start, a blank Item in each (as the
                // hero's, ObjMe): the team points read them; SeReNM_EQUIP_INFO tells a lineup one's.
                for (int slot = 0; slot < 4; slot++)
                {
                    Item blank = Item.GetItem(0);
                    blank.index = slot;
                    m_data.m_EquipList.Add(blank);
                }
                // The entry is added before its fields are set; the writes below still reach it
                // through m_data.
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Add(generalID, m_data);
                recruited = true;
            }
        }
        else
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(generalID))
                m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[generalID];
            else
            {
                m_data = new DataGeneral();
                // Soul entries get no worn slots and never set recruited.
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Add(generalID, m_data);
            }
        }
        
        // Both branches share this tail, so a soul record reads the same fields as a partner
        // record.
        m_data.m_i64GeneralGUID = generalGUID;
        m_data.m_i64MasterGUID = masterGUID;
        m_data.m_iGeneralId = generalID;
        m_data.m_byIsArrange = NetMsg.UnFormatByte();
        m_data.m_byIsZhaoMu = NetMsg.UnFormatByte();
        m_data.m_iCurGeneralSoulCnt = NetMsg.UnFormatInt();
        m_data.m_iAttackPower = NetMsg.UnFormatInt();
        m_data.m_iBreakThroughLevel = NetMsg.UnFormatInt();
        m_data.m_bIsHuFa = NetMsg.UnFormatByte();
        // A sent 2 becomes m_bIsHuFa 0 with m_bIsShangWei 1. The values 0 and 1 are kept as sent,
        // and they leave m_bIsShangWei untouched.
        if (m_data.m_bIsHuFa == (byte)2)
        {
            m_data.m_bIsHuFa = 0;
            m_data.m_bIsShangWei = 1;
        }
        // The level arrives as an int and is cast to short, which drops its upper bits.
        m_data.m_i16CurLevel = (short)NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
        
        //根据基础表，进一步填充武将数据
        if(temp == null)
            temp = TableManager.Get().GetTableFrom("general_main");
        // These lookups read only the table, keyed by the id as text. Convert.ToInt32 throws
        // FormatException on entries that are not numbers.
        m_data.m_sName = temp.GetIniData(m_data.m_iGeneralId.ToString(),"name");
        m_data.m_sHeadImg = temp.GetIniData(m_data.m_iGeneralId.ToString(),"icon");
        m_data.m_iPinJie = Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(),"rank"));
        m_data.m_iStarRank = Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(), "starRank"));
        m_data.m_sPinJiePicName = GeneralItem.GetPinJiePicName(m_data.m_iPinJie);
        m_data.m_iZhaoMuNeedSoulCnt = Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(),"lv2cost"));
        m_data.m_iStarRank = Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(), "starRank"));
        // Every positive id in the YuHua list that is also in m_GeneralDic gets m_bIsYuHua set to
        // 1; nothing here resets it to 0.
        foreach (int hufu_generalid in WingManager.Get().m_data.m_YuHuaList)
        {
            if (hufu_generalid > 0 && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(hufu_generalid))
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[hufu_generalid].m_bIsYuHua = 1;
        }
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
            GeneralManager.Get().m_Broad.UpdateSort(true);
        // recruited is true only when type 1 created the entry, so updates to partners already
        // held skip RecvZhaoMu.
        if (recruited)
            GeneralManager.Get().RecvZhaoMu(generalID);
    }
}
