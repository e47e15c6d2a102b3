using System.Collections;

/// <summary>
/// 武将(伙伴)数据
/// A partner as the server sends it: the player's own (MeDataCollection.m_GeneralDic, by id),
/// one in the field (ObjSoldiers.m_GeneralData) or another player's. Name, look and skills come
/// from general_main by m_iGeneralId.
/// </summary>
public class DataGeneral
{
    public long m_i64GeneralGUID;
    public long m_i64MasterGUID;     // 主人
    public string m_sMasterName = string.Empty;
    public int m_iGeneralId;         // general_main 的行
    public string m_sName = string.Empty;
    public string m_sHeadImg = string.Empty;
    public string m_sPinJiePicName = string.Empty;
    public int m_iPinJie;            // 品阶 1-4
    public int m_iStarRank;          // 星级
    public int m_iPro;               // 职业
    public int m_Gender;
    public short m_i16CurLevel;
    public int m_iCurExp;
    public int m_iNeedExp;
    public int m_iBreakThroughLevel; // 突破等级
    public int m_iPotentialPoint;

    public int m_iCurHp;
    public int m_iMaxHp;
    public int m_iCurMp;
    public int m_iMaxMp;
    public int m_iCurAnger;
    public int m_iMaxAnger;
    public int m_iAttack;
    public int m_iDefense;
    public int m_iRoar;
    public int m_iAttackPower;       // 战斗力

    public byte m_byIsArrange;       // 上阵
    public byte m_byIsZhaoMu;        // 已招募
    public byte[] m_byCooperateFlag = new byte[3];  // 三个缘分是否激活
    public byte m_byIsGetSpecialSkill;
    public byte m_byIsGetSpecialWeapon; // 专属武器已激活
    public int m_iSpecialSkillId;       // 专属技能
    public int m_bIsHuFa;            // 护法
    public int m_bIsShangWei;
    public byte m_bIsYuHua;          // 羽化
    public int m_iWingId;
    public int m_iCurGeneralSoulCnt; // 魂魄数
    public int m_iZhaoMuNeedSoulCnt; // 招募需要的魂魄数

    // 场景中的位置和朝向
    public int m_iX;
    public int m_iY;
    public int m_iZ;
    public int m_iDir;

    // 装备, 0 武器, 4 法宝
    public ArrayList m_EquipList = new ArrayList();
}
