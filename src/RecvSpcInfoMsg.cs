using UnityEngine;

/// <summary>
/// 主角数据
/// The player's own character as the server sends it on entering the game, before the map: who
/// it is, its level, life and rage, experience, fighting values, vim, money, the sizes of the
/// bag and storehouse, fame and stamina, whether the fabao is open to it (1), its rank (the
/// team points read it), and the VIP and total-recharge prizes it took (one bit a level, as RecvGetVipAwardMsg and
/// RecvGetTotalPayAwardMsg tell them).
/// The status panel and the experience bar redraw when they are open.
/// </summary>
public class RecvSpcInfoMsg : NetMsg
{
    DataRole m_Data = new DataRole();

    public RecvSpcInfoMsg()
    {
        m_ID = 3100;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSpcInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DataRole me = GameMain.m_sGameMain.m_Me.m_PlayerData;
        me.m_GUID = m_Data.m_GUID;
        me.m_Name = m_Data.m_Name;
        me.m_Class = m_Data.m_Class;
        me.m_Gender = m_Data.m_Gender;
        me.m_Level = m_Data.m_Level;
        me.m_HeadImgID = m_Data.m_HeadImgID;
        me.m_VipLevel = m_Data.m_VipLevel;
        me.m_CurHp = m_Data.m_CurHp;
        me.m_MaxHp = m_Data.m_MaxHp;
        me.m_CurAnger = m_Data.m_CurAnger;
        me.m_MaxAnger = m_Data.m_MaxAnger;
        me.m_CurExp = m_Data.m_CurExp;
        me.m_NeedExp = m_Data.m_NeedExp;
        me.m_PhyAttack = m_Data.m_PhyAttack;
        me.m_PhyDefense = m_Data.m_PhyDefense;
        me.m_Roar = m_Data.m_Roar;
        me.m_AttackPower = m_Data.m_AttackPower;
        me.m_iCurVim = m_Data.m_iCurVim;
        me.m_Gold = m_Data.m_Gold;
        me.m_MallMoney = m_Data.m_MallMoney;
        me.m_BagItemCount = m_Data.m_BagItemCount;
        me.m_CangkuItemCount = m_Data.m_CangkuItemCount;
        me.m_iFame = m_Data.m_iFame;
        me.m_iStrength = m_Data.m_iStrength;
        me.m_openFaBao = m_Data.m_openFaBao;
        me.m_Rank = m_Data.m_Rank;
        me.m_iVipFlag = m_Data.m_iVipFlag;
        me.m_iTotalPayFlag = m_Data.m_iTotalPayFlag;

        if (MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.Reset();
        }
        if (MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.SetExp();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        RecvPlayerEnterMsg.UnFormatRole(m_Data);
        m_Data.m_CurAnger = NetMsg.UnFormatInt();
        m_Data.m_MaxAnger = NetMsg.UnFormatInt();
        m_Data.m_CurExp = NetMsg.UnFormatInt();
        m_Data.m_NeedExp = NetMsg.UnFormatInt();
        m_Data.m_PhyAttack = NetMsg.UnFormatInt();
        m_Data.m_PhyDefense = NetMsg.UnFormatInt();
        m_Data.m_Roar = NetMsg.UnFormatInt();
        m_Data.m_AttackPower = NetMsg.UnFormatInt();
        m_Data.m_iCurVim = NetMsg.UnFormatInt();
        m_Data.m_Gold = NetMsg.UnFormatInt();
        m_Data.m_MallMoney = NetMsg.UnFormatInt();
        m_Data.m_BagItemCount = NetMsg.UnFormatByte();
        m_Data.m_CangkuItemCount = NetMsg.UnFormatByte();
        m_Data.m_iFame = NetMsg.UnFormatInt();
        m_Data.m_iStrength = NetMsg.UnFormatInt();
        m_Data.m_openFaBao = NetMsg.UnFormatByte();
        m_Data.m_Rank = NetMsg.UnFormatByte();
        m_Data.m_iVipFlag = NetMsg.UnFormatInt();
        m_Data.m_iTotalPayFlag = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
