/// <summary>
/// 玩家数据
/// A player's data as the server sends it: the player's own (ObjMe.m_PlayerData) or another
/// player's (ObjOther.m_PlayerData).
/// </summary>
public class DataRole
{
    // 当前地图的PVP类型, 1 可以攻击其他玩家
    public static int SPVPType;

    public long m_GUID;
    public string m_Name = string.Empty;
    public int m_Class;             // 职业 0 武士 1 法师
    public byte m_Gender;           // 性别 0 男 1 女
    public short m_Level;
    public int m_HeadImgID;
    public int m_CurTitle = -1;     // 称号, GameUI.m_TitleList 的下标, -1 没有
    public byte m_Rank;             // 品阶, 决定名字颜色
    public int m_VipLevel;
    public int m_iBarracksId;       // 兵营

    public int m_CurHp;
    public int m_MaxHp;
    public int m_CurMp;
    public int m_MaxMp;
    public int m_CurAnger;
    public int m_MaxAnger;
    public int m_CurExp;
    public int m_NeedExp;
    public int m_iFullLv;           // 满级

    public int m_PhyAttack;
    public int m_PhyDefense;
    public int m_Roar;
    public int m_AttackPower;       // 战斗力
    public int m_iYuanAtt;          // 元神加成
    public int m_iYuanDefe;
    public int m_iYuanHp;
    public int m_iYuanRoar;
    public int m_iBreakThroughLevel;
    public int m_iPotentialPoint;

    public int m_Gold;
    public int m_MallMoney;         // 元宝
    public int m_iFame;             // 声望
    public int m_iYuanQi;           // 元气
    public int m_iStrength;         // 体力
    public int m_iCurVim;           // 精力
    public int m_iCurSoul;
    public int m_iCense;
    public int m_iJiFen;            // 积分
    public int m_Vigor;             // 真气
    public int m_iCurChongZhiMoney;
    public int m_iTotalPayFlag;
    public int m_iVipFlag;

    public byte m_BagItemCount;     // 背包格子数
    public byte m_CangkuItemCount;  // 仓库格子数
    public short m_fastadd;         // 已快速加好友
    public int m_isHaveBatiBuff;
    public int m_openFaBao;

    // 分身等需要一份独立的拷贝
    public DataRole Clone()
    {
        return (DataRole)MemberwiseClone();
    }
}
