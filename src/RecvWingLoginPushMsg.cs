/*
 * Fills WingManager's m_data from the login push and seeds ZhulingBroadManager's level and
 * progress while parsing. Execute then copies the wing id and level onto the player, rebuilds
 * equipment, and sets each general's m_bIsYuHua by membership in the freshly read m_YuHuaList. It
 * finishes by calling WingManager.LoginPush.
 */
using System;

public class RecvWingLoginPushMsg : NetMsg
{
    private WingData m_data;

    public RecvWingLoginPushMsg()
    {
        this.m_ID = 0x432;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWingLoginPushMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        GameMain.m_sGameMain.m_Me.m_iWingId = this.m_data.m_iWingID;
        GameMain.m_sGameMain.m_Me.m_iWingLv = this.m_data.m_iWingLevel;
        GameMain.m_sGameMain.m_Me.UpdateEuip();
        foreach (DataGeneral general in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
        {
            bool flag = false;
            // Membership is checked against the list that UnFomatMsg has just rebuilt, so parsing
            // must come first. A match gives 1 and no match gives 0.
            foreach (int yuHuaId in WingManager.Get().m_data.m_YuHuaList)
            {
                if (general.m_iGeneralId == yuHuaId)
                {
                    flag = true;
                    break;
                }
            }
            general.m_bIsYuHua = flag ? ((byte) 1) : ((byte) 0);
        }
        WingManager.Get().LoginPush();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_data = WingManager.Get().m_data;
        this.m_data.m_i64MasterID = NetMsg.UnFormatInt64();
        this.m_data.m_iWingID = NetMsg.UnFormatInt();
        this.m_data.m_iWingLevel = NetMsg.UnFormatInt();
        this.m_data.m_iCurBless = NetMsg.UnFormatInt();
        this.m_data.m_iJinDuZhi = NetMsg.UnFormatInt();
        this.m_data.m_iTotalTime = NetMsg.UnFormatInt();
        this.m_data.m_iSurplusTime = NetMsg.UnFormatInt();
        // This int is read and discarded only to keep the read position aligned, as are the string
        // and byte at the end.
        NetMsg.UnFormatInt();
        this.m_data.m_iLowCnt = NetMsg.UnFormatInt();
        this.m_data.m_YuHuaList.Clear();
        // The list always receives exactly four entries, one per wire slot.
        for (int i = 0; i < 4; i++)
        {
            int item = NetMsg.UnFormatInt();
            this.m_data.m_YuHuaList.Add(item);
        }
        NetMsg.UnFormatString();
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        // m_iRateCnt starts equal to the total time from the push.
        this.m_data.m_iRateCnt = this.m_data.m_iTotalTime;
        ZhulingData data = ZhulingBroadManager.Get().m_data;
        // The panel level is one above the wire level: wire level 0 gives m_CurLevel 1.
        data.m_CurLevel = this.m_data.m_iWingLevel + 1;
        data.m_JinDuZhi = this.m_data.m_iJinDuZhi;
    }
}
