using System;
/// <summary>
/// Values run 0 to 8 in declaration order, SUCCESS being 0. Insert new codes only at the end so the
/// numbers already in use keep their meaning.
/// </summary>
public enum EnterTeamWorkMapRes
{
    SUCCESS = 0,
    NOTENOUGHPHYSTRENGTH = SUCCESS+1,
    NOTOPENED = NOTENOUGHPHYSTRENGTH+1,
    INCDTIME = NOTOPENED+1,
    NOTINACTIVITYTIME = INCDTIME+1,
    OTHERERROR = NOTINACTIVITYTIME+1,
    CONDITIONUNCOMPLETED = OTHERERROR+1,
    ISFULL = CONDITIONUNCOMPLETED+1,
	INSTANCEISUNDERWAY = ISFULL+1,
};
/// <summary>
/// The chained "+1" gives 0 to 4. Only 0 means the reward was granted.
/// </summary>
public enum EnumGetRewardErr
{
    GETREWARD_SUCCESS = 0,	// 成功
    GETREWARD_NOTAUTH = GETREWARD_SUCCESS+1,	// 没有领奖权限		
    GETREWARD_OUTTIME = GETREWARD_NOTAUTH+1,	// 超时，没有立即领取
    GETREWARD_HASGOTAWARD = GETREWARD_OUTTIME+1,	// 已领取		
    GETREWARD_FAILED = GETREWARD_HASGOTAWARD+1,	// 领取失败
};

public delegate void ExcuteFunc();
/// <summary>
/// NONE works out to 13 and follows the last real slot. It serves as the "no slot" value, so new
/// slots belong before it.
/// </summary>
public enum FABAO_ITEMTYPE
{
    SECLECT_FABAO = 0,
    PROTECT_FABAO = SECLECT_FABAO+1,
    PROTECT_PARTNER = PROTECT_FABAO+1,
    SRC_UP_FABAO = PROTECT_PARTNER+1,	// 打造-升级法宝
    DEST_UP_FABAO = SRC_UP_FABAO+1,//  打造-被升级法宝
    CAN_USE_ITEM = DEST_UP_FABAO+1,
    DIRECTION_FABAO = CAN_USE_ITEM+1,
    COMPOSE_FABAO = DIRECTION_FABAO+1,
    COMPOSE_FABAO_RAWA = COMPOSE_FABAO+1,
    COMPOSE_FABAO_RAWB = COMPOSE_FABAO_RAWA+1,
    COMPOSE_FABAO_RES = COMPOSE_FABAO_RAWB+1,
    COMPOSE_FRIEND = COMPOSE_FABAO_RES+1,
    COMPOSE_USE_ITEM = COMPOSE_FRIEND+1,	// 合成-消耗物品,潜影无法合成
    NONE = COMPOSE_USE_ITEM+1,
};
/// <summary>
/// Copying this struct copies the m_EquipList reference and not the array, so copies share and
/// change the same equipment list.
/// </summary>
public struct FenShenInfo
{
    public byte m_Class;
    public byte m_Gender;
    public UnityEngine.Vector3 m_Pos;
    public float m_Dir;
    public string m_Name;
    public int m_Level;
    public int m_VipLevel;
    public int[] m_EquipList;
    public byte m_Rank;
    public int m_WingID;
};
public enum FileType
{
    FILE_TXT = 0,
    FILE_JPG = FILE_TXT+1,
    FILE_PNG = FILE_JPG+1,
    FILE_WAV = FILE_PNG+1,
    FILE_MP3 = FILE_WAV+1,
    FILE_GRAPH = FILE_MP3+1,
    FILE_BUNDLE = FILE_GRAPH+1,
};
public delegate void FindFunc();
public enum FriendMsgType
{
    FRIEND_ADD = 0,
    FRIEND_DEL = FRIEND_ADD+1,
    BLACK_ADD = FRIEND_DEL+1,
    BLACK_DEL = BLACK_ADD+1,
    FRIEND_ADD_CONFIRM = BLACK_DEL+1,
    FRIEND_ADD_REJECT = FRIEND_ADD_CONFIRM+1,
    /// <summary>
    /// These have no initialiser and continue from FRIEND_ADD_REJECT (5). FRIENDORBLACK_ADD_FAIL is
    /// 6 and FRIEND_FAST_ADD is 10.
    /// </summary>
    FRIENDORBLACK_ADD_FAIL,
    CHAT_WINDOW_DETAIL,
    FRIEND_ADD_MANUAL,
    FRIEND_ADD_SEND_OK,
    FRIEND_FAST_ADD
};
/// <summary>
/// With no explicit values this numbers 0 to 3 in declaration order, so reordering changes every
/// code.
/// </summary>
enum FuBenSkipType
{
    FUBENSKIPTYPE_SUCCESS,
    FUBENSKIPTYPE_NOENOUGHMONEY,
    FUBENSKIPTYPE_NOTGOTTHREESTAR,
    FUBENSKIPTYPE_OTHERERROR
};
public delegate void Func1(bool attr);
public delegate void Func2(bool attr);
public enum GAME_SIG
{
    GAME_WISH = 0,
    GAME_ADV_WISH = GAME_WISH+1,
    GAME_WISH_FOUNTAIN = GAME_ADV_WISH+1,
    /// <summary>
    /// GAME_MAX is 3, the count of the wish kinds above it, and is not a wish itself.
    /// </summary>
    GAME_MAX = GAME_WISH_FOUNTAIN+1,
};
public enum GAME_STATE
{
    GAME_STATE_INIT = 0,
    GAME_STATE_START = GAME_STATE_INIT+1,
    GAME_STATE_CSCENE = GAME_STATE_START+1,
    GAME_STATE_GAME = GAME_STATE_CSCENE+1,
    GAME_STATE_APPRUN = GAME_STATE_GAME+1,
};
enum GET_CDKEY_REWARD_ERROR_TYPE
{
	GET_CDKEY_REWARD_SUC = 0,
	GET_CDKEY_REWARD_HAVEGET = GET_CDKEY_REWARD_SUC+1,
	GET_CDKEY_REWARD_INVAL = GET_CDKEY_REWARD_HAVEGET+1,
	GET_CDKEY_REWARD_OUTOFDATE = GET_CDKEY_REWARD_INVAL+1,
	GET_CDKEY_REWARD_SAME_BATCH = GET_CDKEY_REWARD_OUTOFDATE+1,	// 同批次只能用一次
	GET_CDKEY_REWARD_OTHER = GET_CDKEY_REWARD_SAME_BATCH+1,
};
/// <summary>
/// These are plain integers with no unit or range check here. Callers decide what the distance and
/// speed values mean.
/// </summary>
public struct GS_AttackConfig
{
    public int m_AttackDis;
    public int m_AttackSpeed;
    public int m_AttackFlySpeed;
    public string m_AttackEffectName;
};
public struct GuDingJiangLi
{
    public int partnerId;
    public int oldLevel;
    public int newLevel;
};
public enum GuardWarBroadType
{
    GUARD_TIP = 0,
    GUARD_HONOUR = GUARD_TIP+1,
    GUARD_SCENE = GUARD_HONOUR+1,
};
/// <summary>
/// NOTFINISH is 0, so a default-initialised field reads as "not finished".
/// </summary>
enum GuardWarFinishType
{
    GUARDWARFINISHED_NOTFINISH = 0,
    GUARDWARFINISHED_TIMEISOVER = GUARDWARFINISHED_NOTFINISH+1,
    GUARDWARFINISHED_SUCCESS = GUARDWARFINISHED_TIMEISOVER+1,
    GUARDWARFINISHED_FAIL = GUARDWARFINISHED_SUCCESS+1,
};
enum GuardWarGetAwardState
{
    GUARDWARGETAWARD_SUCCESS = 0,
    GUARDWARGETAWARD_FAIL = GUARDWARGETAWARD_SUCCESS+1,
    GUARDWARGETAWARD_HAVEGOTAWARD = GUARDWARGETAWARD_FAIL+1,
    GUARDWARGETAWARD_OTHERERROR = GUARDWARGETAWARD_HAVEGOTAWARD+1
};
public enum GuardWarInstanceState
{
    GUARDWARINSTANCESTATE_NOTOPEN = 0,
    GUARDWARINSTANCESTATE_UNDERWAY = GUARDWARINSTANCESTATE_NOTOPEN+1,
    GUARDWARINSTANCESTATE_FINISHED = GUARDWARINSTANCESTATE_UNDERWAY+1
};
public enum GuardWarSceneType
{
    CHANGAN = 0,
    BAOXIANGGUO = CHANGAN+1,
    NVERGUO = BAOXIANGGUO+1,
    /// <summary>
    /// END is 3, one past the last scene, and can be used as a count or loop bound.
    /// </summary>
    END = NVERGUO+1,
};
public enum HellHonourSceneType
{
	HellOneLayer = 0,
	HellSecondLayer = HellOneLayer+1,
};
public enum ICONTYPE
{
    ICON_ITEM = 0,  	// 图标类型为物品
    ICON_PARTNER = ICON_ITEM+1,  	// 伙伴
};
public enum ITEM_USE_TYPE
{
    NORMAL_ITEM_TYPE_INVAL = 0,
    NORMAL_ITEM_TYPE_TASK = NORMAL_ITEM_TYPE_INVAL+1,
    NORMAL_ITEM_TYPE_TASK_USE = NORMAL_ITEM_TYPE_TASK+1,
    NORMAL_ITEM_TYPE_USE = NORMAL_ITEM_TYPE_TASK_USE+1,
    NORMAL_ITEM_TYPE_MATERIAL = NORMAL_ITEM_TYPE_USE+1,	// 材料
    NORMAL_ITEM_TYPE_PRECIOUS_BOX = NORMAL_ITEM_TYPE_MATERIAL+1,	//珍宝箱
    NORMAL_ITEM_TYPE_BOX_KEY = NORMAL_ITEM_TYPE_PRECIOUS_BOX+1,	// 珍宝箱钥匙
    NORMAL_ITEM_TYPE_GIFT_BAG = NORMAL_ITEM_TYPE_BOX_KEY+1,     //　礼包
    NORMAL_ITEM_TYPE_TRUMP_HOPE = NORMAL_ITEM_TYPE_GIFT_BAG+1,  // 法宝寄望
};
public enum IntensifyItemRes
{
    INTENSIFYITEM_SUCCESS = 0,
    INTENSIFYITEM_NOTENOUGHGOLD = 1,
    INTENSIFYITEM_NOTENOUGHMALLMONEY = INTENSIFYITEM_NOTENOUGHGOLD+1,
    INTENSIFYITEM_ITEMERR = INTENSIFYITEM_NOTENOUGHMALLMONEY+1,
    INTENSIFYITEM_NOTEQUIP = INTENSIFYITEM_ITEMERR+1,
    INTENSIFYITEM_MAXLV = INTENSIFYITEM_NOTEQUIP+1,
    INTENSIFYITEM_INBATTLEGROUND = INTENSIFYITEM_MAXLV+1,
    INTENSIFYITEM_MAX = INTENSIFYITEM_INBATTLEGROUND+1,
};
/// <summary>
/// These are implicit values 0 to 6, with INTENSIFYWING_MAX at 6 acting as the end marker.
/// </summary>
enum IntensifyWingResult
{
    INTENSIFYWING_SUCCESS,
    INTENSIFYWING_INJECTSUCCESS,
    INTENSIFYWING_NOTENOUGHDAN,
    INTENSIFYWING_NOTENOUGHITEM,
    INTENSIFYWING_MAXLV,
    INTENSIFYWING_INBATTLEGROUND,
    INTENSIFYWING_MAX
};public enum ItemType
{
    TYPE_NOMAL = 0
};
public delegate bool LoadFunc();
public delegate bool LoadFuncWithArg(System.Object arg);
public delegate bool LoadTaskFunc(TaskStruct ts);
public enum LoginFailType
{
	LOGINFAIL_ACCOUNT_INEXISTENT	= 0,						
	LOGINFAIL_PASSWORD_ERROR	=	LOGINFAIL_ACCOUNT_INEXISTENT+1,						
	LOGINFAIL_CONNECT_ERROR	=	 LOGINFAIL_PASSWORD_ERROR+1,	
	LOGINFAIL_ACCOUNT_ILLEGAL	= LOGINFAIL_CONNECT_ERROR+1,						
	LOGINFAIL_SERVER_FULL	=	LOGINFAIL_ACCOUNT_ILLEGAL+1,							// 游戏已达到人数限制	
    LOGINFAIL_QUEUE = LOGINFAIL_SERVER_FULL+1,
	LOGINFAIL_UNUSUAL	=	LOGINFAIL_QUEUE+1,								// 账号锁定,问题封	
}
/// <summary>
/// Every value here is positional. LT_FREE is implicitly 1, LT_GAME 2, LT_RRAC 6, and the
/// unassigned list after it continues from 7. Inserting or removing any entry renumbers everything
/// after it, so new channels belong just before LT_END.
/// </summary>
public enum Login_Type
{
    LT_IDLE = 0,
    LT_FREE,	// 随机
	
	LT_GAME = LT_FREE+1,		// 外网
	PC___BP = LT_GAME+1,
	LT_QQAC = PC___BP+1,
	LT_WBAC = LT_QQAC+1,
	LT_RRAC = LT_WBAC+1,

	IOS__91,	// 91助手
	a_sbdyx,
	IOS__PP,	// 游戏黄金联赛
	a_s__dj,	// 豌豆荚
	IOS__QY,	// 奇游
	a_s__uc,	// UC
	IOS__DL,	// dangler
	IOS_360,	// 360
	IOS__KX,	// 快用
	IOS__BD,	// 百度
	IOS_PGY,	// pgy
	IOS__FG,	// 飞鸽
	IOS__RL,	// 瑞凌
	IOS__FL,	// 飞流
	IOS_PPS,	// pps
	a_sdown,	// downjoy
	a_s360_,	// 360
	a_s__qy,	// 奇游
	ias__qy,	// 奇游
	a_s__xm,	// 小米
	a_sbdzf,	// 百度贡献版
	ios__dj,	// 豆荚
	iosqytw,	// ios hk 奇游
	iasqytw,	// Android hk 奇游
	a_sqytw,	// Android HK 奇游
	agsqytw,	// Android 港澳台
	a_s_yyh,	// 应用汇
	a_sduok,	// duok
	ias__ky,	// duok
	a_s_mzw,	// 拇指玩
	a_s0086,	// 8086
	a_skeke,	// kuaiyong
	a_sipay,	// 爱贝
	a_svivo,	// VIVO
	a_sip00,	// IPO

	IOS__Q9,
	IOS_007,
	IOS_008,
	IOS_009,

    AND__PP,
    AND__91,
    AND__QY,
    AND__KX,
    AND__BD,
    AND__DJ,
    AND_360,
    AND__UC,
    AND__DL,
    AND__AZ,
    AND_WDJ,
    AND__SG,
    AND_MZW,
    AND_RER,
    AND__FG,
    AND__RL,
    AND__FL,
    AND_PPS,
    AND__CK,
    AND_000,
    AND_001,
    AND_002,
    AND_003,
    AND_004,
    AND_005,
    AND_006,
    AND_007,
    AND_008,
    AND_009,
    AND_010,
    AND_011,
    AND_012,
    AND_013,
    AND_014,
    AND_015,
    AND_016,
    AND_017,
    AND_018,
    AND_019,
    AND_020,
    AND_021,
    AND_022,
    AND_023,
    AND_024,
    AND_025,
    AND_026,
    AND_027,
    AND_028,
    AND_029,
	/// <summary>
	/// LT_END is one past the last channel, and can be used as a bound when checking or iterating.
	/// </summary>
	LT_END,

};
public enum LoopTaskFailType
{
    /// <summary>
    /// Numbering starts at 1 and there is no 0 member, so a default-initialised value of this type
    /// is not a named failure.
    /// </summary>
    LPTASK_ACCEPT_UPPER_LIMIT = 1,
    LPTASK_FINISH_UPPER_LIMIT = 2,
    LPTASK_TOO_FAR = 3,
    LPTASK_NOT_ENOUGH_MONEY = 4,
    LPTASK_NO_LOOP_TASK = 5
};
public enum MAGTYPE
{
    Fixed = 0,
    Curve = 1
};
public enum MAP_TYPE
{
    /// <summary>
    /// NULL is 0, the "no map" value. MAX is 9, one past PUTUOXIANJING.
    /// </summary>
    NULL = 0, 
    CHANGANJINGDI = NULL+1, 
    WUXINGSHAN = CHANGANJINGDI+1, 
    DONGSHENGSHENZHOU = WUXINGSHAN+1, 
    HEIFENGLING = DONGSHENGSHENZHOU+1,
    HUANGFENGLING = HEIFENGLING+1, 
    HEISONGLIN = HUANGFENGLING+1, 
    PINGDINGSHAN = HEISONGLIN+1,
    PUTUOXIANJING = PINGDINGSHAN+1,
    MAX = PUTUOXIANJING+1	
};
public enum MODEL_TYPE
{
    SIM_MODEL = 0,
    COM_MODEL = SIM_MODEL+1,
};
/// <summary>
/// The arrays are shared by reference when the struct is copied. Their lengths are not fixed here.
/// </summary>
public struct MapNationStruct
{
    public int m_SceneID;   // 场景ID
    public int[] m_Score;    // 个人功勋
    public int[] m_EnterTimes;   // 进入次数
    public int m_AreaType;   // 地图区域划分类型
};
/// <summary>
/// FINISHED and GOTAWARD here are 1 and 2. In MarketActivityStateNew the same names are 2 and 3, so
/// never convert between the two enums by number.
/// </summary>
public enum MarketActivityStageStateNew
{
    UNFINISHED = 0,	// 未完成
	FINISHED	=	UNFINISHED+1,	// 已完成
	GOTAWARD	=	FINISHED+1,	// 完成并已领取奖品
	OVER	=		GOTAWARD+1	// 活动结束
};
/// <summary>
/// NEW occupies 1 and shifts the later states up by one compared with MarketActivityStageStateNew.
/// </summary>
public enum MarketActivityStateNew
{
    NORMAL = 0,
	NEW	=	NORMAL+1,
	FINISHED	=	NEW+1,
	GOTAWARD	=	FINISHED+1,
	OVER	=	GOTAWARD+1
};
public enum NEXTSCENE_COMMOND_TYPE
{
    NORMAL = 0,
    PATH_FIND = 1,
};
public enum NPCDialogBroadType
{
    NPCDialogBroadType_Normal = 0,
    NPCDialogBroadType_Reward,
};
/// <summary>
/// Ids of the messages whose classes take their id from this enum (each name is used by one class).
/// The original numbers are not in these files; these were chosen unique, 2000 upward, clear of
/// every id the message classes set.
/// </summary>
public enum MSG_ID
{
    MSG_ID_LOGIN = 2000,
    MSG_ID_CREATEROLE = 2001,
    MSG_ID_CHAT = 2002,
    MSG_ID_CHATWINDOW = 2003,
    MSG_ID_FRIEND = 2004,
    MSG_ID_FRIEND_FAST_ADD = 2005,
    MSG_ID_GM = 2006,
    MSG_ID_SKILLINTERRUPT = 2007,
    MSG_ID_CULTI_BEGIN = 2008,
    MSG_ID_TOGGLE_HUFA = 2009,
    MSG_ID_FABAO_GETLIST = 2010,
    MSG_ID_FABAO_LEVEL_UP = 2011,
    MSG_ID_FABAO_COMPOSE_ATT = 2012,
    MSG_ID_CDKEY_REWARD = 2013,
    MSG_ID_91DEAL = 2014,
    NM_BILLBOARD_TRYGETMPCINFO = 2015,
    NM_SPC_COUNT = 2016,
    NM_SPC_PURCHASE = 2017,
};
/// <summary>
/// States of a UI manager's logic. UIBase keeps the state in an int, so the values are int
/// constants; every manager starts in INIT.
/// </summary>
public static class LOGICSTATE
{
    public const int INIT = 0;
};
/// <summary>
/// The groups of panels that PriorityManager keeps apart: opening a panel closes the open,
/// replaceable panels of another group. PRIOR_DEFAULT (0, the default of a PriorityType field)
/// means no group is open.
/// </summary>
public enum PriorityType
{
    PRIOR_DEFAULT = 0,
    PRIOR_ACTIVITY,
    PRIOR_BAG,
    PRIOR_CHALLENGESINGLE,
    PRIOR_CHAT,
    PRIOR_DIERELIVE,
    PRIOR_DONGTIAN,
    PRIOR_DOWNLOAD,
    PRIOR_EQUIP,
    PRIOR_FRIEND,
    PRIOR_GODREGION,
    PRIOR_HAOLISONGBUTING,
    PRIOR_LOOPTASK,
    PRIOR_MAIL,
    PRIOR_NEWCOMERHELPER,
    PRIOR_NPCTALK,
    PRIOR_ONLINEAWARD,
    PRIOR_OPENACTIVITY,
    PRIOR_PARTNER,
    PRIOR_QIANDAO,
    PRIOR_REWARD,
    PRIOR_RIDE,
    PRIOR_SKYTASK,
    PRIOR_VIP,
    PRIOR_Wing,
    PRIOR_WORLDMAP,
};
/// <summary>
/// A panel's weight within PriorityManager, in increasing order: any open, replaceable panel
/// heavier than WEIGHT_ONE is closed when another group opens.
/// </summary>
public enum WeightType
{
    WEIGHT_ONE = 1,
    WEIGHT_TWO = WEIGHT_ONE+1,
};
/// <summary>
/// The colour a flowing word is shown in (ScreenFlowWordMgr.Add).
/// </summary>
public enum WordColor
{
    RED = 0,
};
