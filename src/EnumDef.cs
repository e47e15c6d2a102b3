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
	GET_CDKEY_REWARD_OK = GET_CDKEY_REWARD_SUC,	// the success code under the name ExchangeMsg uses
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
    GUARDWARINSTANCESTATE_FINISHED = GUARDWARINSTANCESTATE_UNDERWAY+1,
    GUARDWARINSTANCESTATE_LISTEN = GUARDWARINSTANCESTATE_UNDERWAY,	// under way: the time left to the end is shown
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
	One = HellOneLayer,
};
public enum ICONTYPE
{
    ICON_ITEM = 0,  	// 图标类型为物品
    ICON_PARTNER = ICON_ITEM+1,  	// 伙伴
    EQUIP = ICON_PARTNER+1,  	// 装备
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
	OVER	=		GOTAWARD+1,	// 活动结束
	HASNOTGOTAWARD = FINISHED,	// 完成未领取: the same state as FINISHED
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
/// <summary>
/// Where the player stands in the dan-house (furnace defence) event. NORMAL (0) starts a run from
/// stage 1 and costs an attempt; READY continues a run already begun.
/// </summary>
public enum enumDanStageState
{
    ACTIVITY_DANHOUSENORMAL = 0,
    ACTIVITY_DANHOUSEREADY = ACTIVITY_DANHOUSENORMAL+1,
};
/// <summary>
/// The sweep (auto-clear) of the dan-house stages; the cover board shows one cover per state.
/// </summary>
public enum enumDanGuardSweepState
{
    NO_SWEEP = 0,
    SWEEPING = NO_SWEEP+1,
    FINISH_SWEEP = SWEEPING+1,
};
/// <summary>
/// The player's dan-house guard state as the player data keeps it; no file reads a named value.
/// </summary>
public enum enumDanGuardState
{
};
/// <summary>
/// A supply slot of the dan-house prepare board, set on each slot's DanGuardScript in the prefab;
/// the value is the slot's index in DanGuardData.m_supplyStateList.
/// </summary>
public enum enumSupplyIndex
{
};
/// <summary>
/// What a DanGuardScript entry of the prepare board stands for. The default 0 is a supply slot;
/// monster wave entries are marked SPRITETYPE_MONSTER and do nothing on click.
/// </summary>
public enum SpriteType
{
    SPRITETYPE_MONSTER = 1,
};
/// <summary>
/// Error byte of the open-furnace-grid reply (RecvNM_RECV_USABLE_DANGRID); 0 is success.
/// </summary>
public enum eRecvOpenDanFurnaceErr
{
    ERR_NOT_ENOUGH_COST = 1,
};
/// <summary>
/// The state of one furnace grid of the bagualu: 1 locked, 2 open and empty, 3 brewing (cooling
/// down), 4 ready to collect.
/// </summary>
public enum bagualuStata
{
    stata1 = 1,
    stata2 = stata1+1,
    stata3 = stata2+1,
    stata4 = stata3+1,
};
/// <summary>
/// Challenge result commands. CHALLENGE_GAMEOVER is a win; CHALLENGE_GAMEOVER + 1 is a loss.
/// </summary>
public enum NM_ChallengeCmd
{
    CHALLENGE_GAMEOVER = 10,
};
/// <summary>
/// The answer byte of SendAcceptChallengeMsg.
/// </summary>
public enum ACCEPT_BTN_TAG
{
    TAG_ACCEPT = 0,
    TAG_REFUSE = TAG_ACCEPT+1,
};
/// <summary>
/// The attribute a BeiDouQiXing star adds (column attribute_style of its table).
/// </summary>
public enum BDQX_ATTR_TYPE
{
    ATTACK = 1,
    DEFENSE = ATTACK+1,
    HP = DEFENSE+1,
    ROAR = HP+1,
    CHAIZHAO = ROAR+1,
    JINGHUN = CHAIZHAO+1,
    WEIYA = JINGHUN+1,
};
/// <summary>
/// Result byte of the sea-market (DingHaiShenZhen) ask-buy reply.
/// </summary>
public enum BUY_SEAACTIVITY_RESULT
{
    BUY_SEA_SUCCEED = 0,
    BUY_SEA_NOTENOUGH_MALLMONEY = BUY_SEA_SUCCEED+1,
    BUY_SEA_READYEXIST = BUY_SEA_NOTENOUGH_MALLMONEY+1,
    BUY_ACTIVITY_NOTEXIST = BUY_SEA_READYEXIST+1,
};
/// <summary>
/// Type of a promotional or open-server activity, as the server sends it. Numbered from 1: the
/// promotion board shows its m_objList[type - 1] for type.
/// </summary>
public enum ActivityTypeNew
{
    LEVELUP = 1,
    CONTINOUS_RECHARGE = LEVELUP+1,
    CONTINOUS_CONSUME = CONTINOUS_RECHARGE+1,
    PARTNER_COLLECT = CONTINOUS_CONSUME+1,
    A_PARTNER_COLLECT = PARTNER_COLLECT+1,
    WEALTHRANK = A_PARTNER_COLLECT+1,
    POWERRANK = WEALTHRANK+1,
    OFFLINEBATTLERANK = POWERRANK+1,
    TOTAL_RECHARGE = OFFLINEBATTLERANK+1,
    TOTAL_CONSUME = TOTAL_RECHARGE+1,
    MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING = TOTAL_CONSUME+1,
    MARKETACTIVITYTYPE_OPENSERVER_POWERKING = MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING+1,
    JINGJIDAREN = MARKETACTIVITYTYPE_OPENSERVER_POWERKING+1,
};
/// <summary>
/// Which part of the sky (TianGong) event SkyActivityCoverManager opens.
/// </summary>
public enum SkyActivityTag
{
    COVER = 0,
    SHOP = COVER+1,
    Sky = SHOP+1,
};
/// <summary>
/// State of a sky (yijie) task, the numbers the task messages set: ACCEPT can be taken, SUBMIT is
/// under way (RecvTaskNewMsg 3), FINISH can be handed in (RecvTaskFinishMsg 4), LOSE is over
/// (RecvTaskOverMsg 5).
/// </summary>
public enum EMYIJIETASKSTATE
{
    EYTS_TASK_ACCEPT = 2,
    EYTS_TASK_SUBMIT = EYTS_TASK_ACCEPT+1,
    EYTS_TASK_FINISH = EYTS_TASK_SUBMIT+1,
    EYTS_TASK_LOSE = EYTS_TASK_FINISH+1,
};
/// <summary>
/// A player of the offline arena ranking as seen by me. UNUSE (0) is resolved on the client by
/// UIAthleticsHonour.SetPlayerType; DELETE removes the player from the list.
/// </summary>
public enum AthleticsPlayerType
{
    UNUSE = 0,
    OWN = UNUSE+1,
    FIGHT_ME = OWN+1,
    CAN_FIGHT = FIGHT_ME+1,
    CANNOT_FIGHT = CAN_FIGHT+1,
    DELETE = CANNOT_FIGHT+1,
};
/// <summary>
/// The page of the athletics honour board; the page buttons pass the value as their parameter.
/// </summary>
public enum AthleticsSceneType
{
    SCROLL_SCENE = 0,
    MODEL_SCENE = SCROLL_SCENE+1,
    YUANQI_SCENE = MODEL_SCENE+1,
};
/// <summary>
/// What the player does with a LunHuiShiLian drop: give it up, or ask for it.
/// </summary>
public enum RollItemOperateType
{
    ABANDON = 0,
    NEED = ABANDON+1,
};
/// <summary>
/// Why the player leaves a LunHuiShiLian instance (RecvLHSLKickedMsg).
/// </summary>
public enum TeamWorkInstaceKickType
{
    SUCCESS = 0,
    JUSTKICK = SUCCESS+1,
    TIMEISOVER = JUSTKICK+1,
};
/// <summary>
/// The LunHuiShiLian preparation room's special state, as the server sends it.
/// </summary>
public enum TeamWorkMapSpcState
{
    SPCSTATE_NORMAL = 0,
    SPCSTATE_PREPARE = SPCSTATE_NORMAL+1,
    SPCSTATE_START = SPCSTATE_PREPARE+1,
};
/// <summary>
/// State of a LunHuiShiLian dungeon in the map list. TWMS_NORMAL_1 (0) is a dungeon that cannot
/// be entered yet: the board shows its condition text instead of the enter button.
/// </summary>
public enum TeamWorkMapState
{
    TWMS_NORMAL_1 = 0,
};
/// <summary>
/// A LunHuiShiLian dungeon's state as an int: lhsl_dungeon_state_none (0, TeamWorkMapState
/// TWMS_NORMAL_1) cannot be entered.
/// </summary>
public enum lhsl_dungeon_state
{
    lhsl_dungeon_state_none = TeamWorkMapState.TWMS_NORMAL_1,
};
/// <summary>
/// State of a team instance: NORMAL and READY are the preparation room, INFIGHTING the fight.
/// </summary>
public enum BP_INSTANCE_STATE
{
    INSTANCESTATE_NORMAL = 0,
    INSTANCESTATE_READY = INSTANCESTATE_NORMAL+1,
    INSTANCESTATE_INFIGHTING = INSTANCESTATE_READY+1,
};
/// <summary>
/// The revive a partner gets in LunHuiShiLian; LOW is the normal one and has the value of
/// ReliveType.RELIVE_NORMAL.
/// </summary>
public enum RelivePartnerType
{
    LOW = 0,
};
/// <summary>
/// The revive sent in SendLHSLRelivePartnerMsg: normal or advanced.
/// </summary>
public enum ReliveType
{
    RELIVE_NORMAL = 0,
    RELIVE_ADVANCE = RELIVE_NORMAL+1,
};
/// <summary>
/// Dictionary ids of notices shown with ScreenFlowWordMgr.Add.
/// </summary>
public enum UI_FORMAT
{
    UI_FORMAT_LHSL_FB_NONE = 10641,
    UI_FORMAT_TILI_NOT_ENOUGH = 10642,
};
/// <summary>
/// The online-award tree: DEFAULT, then not ripe, ripe, shaking, shaken, and the award shown.
/// </summary>
public enum TaoShuState
{
    DEFAULT = 0,
    NO_RIPE = DEFAULT+1,
    RIPE = NO_RIPE+1,
    SHAKEING = RIPE+1,
    SHAKED = SHAKEING+1,
    AWARD = SHAKED+1,
};
/// <summary>
/// The offline rest reward tier; the value is also the index of its select sprite.
/// </summary>
public enum ZazenAwardType
{
    ZAZENAWARDTYPE_NOEXPEND = 0,
    ZAZENAWARDTYPE_LOWEXPEND = ZAZENAWARDTYPE_NOEXPEND+1,
    ZAZENAWARDTYPE_HIGHEXPEND = ZAZENAWARDTYPE_LOWEXPEND+1,
};
/// <summary>
/// Result byte of the zazen (meditation) begin reply.
/// </summary>
public enum BP_ZAZENRESULT
{
    BPZAZEN_SUCC = 0,
    BPZAZEN_NOENOUGHITEM = BPZAZEN_SUCC+1,
};
/// <summary>
/// A sign-in streak reward's state byte: 0 cannot be claimed, 1 claimed, 2 can be claimed.
/// </summary>
public enum QianDaoState
{
    enum_CanGet = 2,
};
/// <summary>
/// Chat channels as the chat messages carry them (a short). The values index ChatData's
/// per-channel arrays (intervals, timers, colours) and agree with ChatChannels: 4 is the private
/// channel that RecvChatMsg sends to the private view, 6 (the GM channel) has no name here.
/// </summary>
public enum ChatChannel
{
    GENERAL = 0,        // the chat board's own channel (ChatChannels.CCT_WORLD)
    WORLD = 1,          // ChatChannels.CCT_NEAR
    TEAM = 2,
    GUILD = 3,
    PRIVATE = 4,
    SYSTEM = 5,
    BOSS = 7,
    BOARD = 8,          // notices (ChatChannels.CCT_NOTICE)
};
/// <summary>
/// The chat board's tabs and the channels it sorts into them. ALL (6) and HINT (5) are the tag
/// values ChatData.itag holds (6 by default); WORLD, PRIVATE, HINT, BATTLE and NOTICE are compared
/// with a record's channel, so they share the numbers of ChatChannel.
/// </summary>
public enum MCHANNEL_SIGN
{
    WORLD = 0,          // ChatChannel.GENERAL, shown with the VIP mark
    PRIVATE = 4,        // ChatChannel.PRIVATE
    HINT = 5,           // ChatChannel.SYSTEM, the system tab
    ALL = 6,            // the all tab
    BATTLE = 7,         // ChatChannel.BOSS
    NOTICE = 8,         // ChatChannel.BOARD
};
/// <summary>
/// The chat tab a world chat message is shown in. ECT_ALL is the general channel (0), the one
/// ChatManager.UpdateView keeps for the all tab.
/// </summary>
public enum ECTAB
{
    ECT_ALL = 0,
};
/// <summary>
/// The kinds of confirmation notice the friends board clones from its NoticeObj.
/// </summary>
public enum NoticeType
{
    DELETEFRIEND = 0,   // 删除好友
};
/// <summary>
/// The OBB reader's two steps: wait until a whole block has arrived, then write it.
/// </summary>
public enum ObbStates
{
    STATE_READ_BLOCK_SIZE = 0,
    STATE_READ_BLOCK = 1,
};
/// <summary>
/// Why the level data is downloaded, cast from DownloadGameLevelDataBoardManager.EShowType:
/// GameLogining is its StartGame (0), the download before the game has started.
/// </summary>
public enum DownType
{
    GameLogining = 0,
};
/// <summary>
/// ObjectData.ObjType: 0 for another player (ObjectManager.UpdateMpcData), 1 for an NPC.
/// </summary>
public enum eObjType
{
    Role = 0,
};
/// <summary>
/// The kind of map the server puts the player on (RecvEnterMapMsg's mapType). INVALID is 0, the
/// value before any map and after a change of account.
/// </summary>
public enum BP_MAP_TYPE
{
    MAP_TYPE_INVALID = 0,
    MAP_TYPE_SHARE,                 // shared field map
    MAP_TYPE_PLOT,                  // plot instance
    MAP_TYPE_MYHOME,                // the player's home
    MAP_TYPE_BATTLEGROUND,          // challenge arena
    MAP_TYPE_OFFLINEBATTLEGROUND,   // offline challenge
    MAP_TYPE_SKY,                   // sky palace
    MAP_TYPE_HELL,                  // hell event
    MAP_TYPE_DANHOUSE,              // dan furnace guard
    MAP_TYPE_TEAMWORK,              // team instance
    MAP_TYPE_GUARDWAR,              // guard war
};
/// <summary>
/// The area of a map (RecvEnterMapMsg's areaType): east holds the 10xx scenes, south the 11xx and
/// west the 12xx (Map.cs: main towns 1003, 1101, 1201).
/// </summary>
public enum BP_AREA_TYPE
{
    AREA_EAST = 0,
    AREA_SOUTH = 1,
    AREA_WEST = 2,
};
/// <summary>
/// The PVP rule of a map, kept as the server sends it (RecvEnterMapMsg's pvpType).
/// </summary>
public enum BP_PVP_TYPE
{
};
/// <summary>
/// MeDataCollection.m_IsFirstDispatch: 1 when the player enters the game for the first time.
/// </summary>
public enum ARRANGE_FIRST_TIME
{
    YES = 1,
};
/// <summary>
/// How a Billboard label moves (set on the prefab).
/// </summary>
public enum eBloodLableMoveType
{
};
/// <summary>
/// Quality of a task, as the task messages carry it; the tracker colours the title by it (1 green,
/// 2 blue, 3 purple, 4 orange, as LoopTaskBroad does for loop tasks).
/// </summary>
public enum TASK_QUALITY
{
    TASK_QUALITY_YANJU = 1,
    TASK_QUALITY_XINJU = TASK_QUALITY_YANJU+1,
    TASK_QUALITY_FENGJU = TASK_QUALITY_XINJU+1,
    TASK_QUALITY_SHENJU = TASK_QUALITY_FENGJU+1,
};
/// <summary>
/// State of an accepted task: RecvTaskFinishMsg sets 4 when the goal is reached, and the reward
/// can then be claimed (3 is under way, 5 handed in).
/// </summary>
public enum TASK_STATE
{
    TASK_FINISH = 4,
};
/// <summary>
/// Task type of the sky (travel) tasks: their ids are 6000 + slot*100 + count and type 6 takes its
/// quality from the hundreds digit (RecvTaskMainMsg).
/// </summary>
public enum EMTASKTYPE
{
    EMTT_MAZE = 6,
};
/// <summary>
/// Error byte of CultiBeginMsg: 0 the cultivation started, 1 no times are left.
/// </summary>
public enum CULTIVATE_BEGIN_RETURN
{
    CULTIVATR_BEGIN_EFFECT = 0,
    CULTIVATR_BEGIN_NO_TIMES = CULTIVATR_BEGIN_EFFECT+1,
};
/// <summary>
/// Error byte of RecvNM_RECV_SUMM_RIDE; 0 is success.
/// </summary>
public enum SummRideState
{
    CLIENT_SUMM_FAIL_FORBIDMANYRIDE = 1,
    CLIENT_SUMM_FAIL_LACK_FIGHTPOSITION = CLIENT_SUMM_FAIL_FORBIDMANYRIDE+1,
};
/// <summary>
/// Newcomer guide groups (NewComerGuideManager.m_Dic keys, GuideItem.m_iGroup, the player's
/// m_iNewComerIndex). The numbers follow the boards that register their steps under them: 13 is
/// the sign-in button, 21 the first top-up, 24 the skill board, 40 the zhuling board, ...
/// </summary>
public enum NCG_TYPE
{
    NG_ACCEPTTASK_1 = 1,
    NG_GETTASKWARD_1 = NG_ACCEPTTASK_1+1,
    NG_CHANGESENCE_1 = NG_GETTASKWARD_1+1,
    NG_ENITERCOPYSCENE_SKILL = NG_CHANGESENCE_1+1,
    NG_MAPGRADEAWAD = NG_ENITERCOPYSCENE_SKILL+1,
    NG_ACCEPTTASK_2 = NG_MAPGRADEAWAD+1,
    NG_GETTASKWARD_2 = NG_ACCEPTTASK_2+1,
    NG_INTENSIFY_1 = NG_GETTASKWARD_2+1,
    NG_ACCEPTTASK_3 = NG_INTENSIFY_1+1,
    NG_CHANGESENCE_2 = NG_ACCEPTTASK_3+1,
    NG_ACCEPTTASK_4 = NG_CHANGESENCE_2+1,
    NG_GETTASKWARD_3 = NG_ACCEPTTASK_4+1,
    NG_LOGIN_OVER_AWARD = NG_GETTASKWARD_3+1,
    NG_COME_JIANGLI_1 = NG_LOGIN_OVER_AWARD+1,
    NG_GO_FIGHT = NG_COME_JIANGLI_1+1,
    NG_ACCEPTTASK_5 = NG_GO_FIGHT+1,
    NG_CHANGESENCE_3 = NG_ACCEPTTASK_5+1,
    NG_SHOP_BUY = NG_CHANGESENCE_3+1,
    NG_USE_NEWGIFTS = NG_SHOP_BUY+1,
    NG_INTENSIFY_2 = NG_USE_NEWGIFTS+1,
    NG_VIP = NG_INTENSIFY_2+1,
    NG_COME_JIANGLI_2 = NG_VIP+1,
    NG_GO_FIGHT_2 = NG_COME_JIANGLI_2+1,
    NG_MOVE_SKILL = NG_GO_FIGHT_2+1,
    NG_OPEN_PARTNER = NG_MOVE_SKILL+1,
    NG_FORMATION = NG_OPEN_PARTNER+1,
    NG_TUPO_1 = NG_FORMATION+1,
    NG_OPEN_SHOP_2 = NG_TUPO_1+1,
    NG_TIANGONG = NG_OPEN_SHOP_2+1,
    NG_OPEN_SHOP_3 = NG_TIANGONG+1,
    NG_TUPO_3 = NG_OPEN_SHOP_3+1,
    NG_PEIYANG_1 = NG_TUPO_3+1,
    NG_JINGJI = NG_PEIYANG_1+1,
    NG_OPEN_SHOP_4 = NG_JINGJI+1,
    NG_DAN_HOUSE = NG_OPEN_SHOP_4+1,
    NG_WING = NG_DAN_HOUSE+1,
    NG_FABAO = NG_WING+1,
    NG_LUNHUI = NG_FABAO+1,
    NG_DI_FU = NG_LUNHUI+1,
    NG_ZHULING = NG_DI_FU+1,
    NG_ESSENCE_COPY_1 = NG_ZHULING+1,
    NG_BOSS_USE_SKILL = NG_ESSENCE_COPY_1+1,
    NG_QUIT_TIANGONG = NG_BOSS_USE_SKILL+1,
};
/// <summary>
/// The guide groups that lead through the GodRegion board: the dan house, LunHuiShiLian and hell
/// entries (NCG_TYPE 35, 38 and 39).
/// </summary>
public enum EM_NEWCOMERGUIDE_INDEX
{
    ETHEREALLYGREETING = (int)NCG_TYPE.NG_DAN_HOUSE,
    POVERTYTEMPLE = (int)NCG_TYPE.NG_LUNHUI,
    ENTERHELL = (int)NCG_TYPE.NG_DI_FU,
};
/// <summary>
/// Step of those groups at which the GodRegion board is the target: step 3, the one the guide
/// waits for once the region board is open.
/// </summary>
public enum EM_NEWCOMERGUIDE_OBJ
{
    GOD_BOARD_DANLUSHOUWEI = 3,
};
/// <summary>
/// The guide groups whose steps the world map board registers: the three change-scene groups
/// (NCG_TYPE 3, 10 and 17, step 1) and the essence-copy group (41, step 2).
/// </summary>
public enum NewComerGuideStep
{
    OpenWorldMapBroad_Step = (int)NCG_TYPE.NG_CHANGESENCE_1,
    FirstEnterSpecialMap_Step = (int)NCG_TYPE.NG_CHANGESENCE_2,
    FirstEntereSprintCopy_Step = (int)NCG_TYPE.NG_CHANGESENCE_3,
    EquipsUp_Step = (int)NCG_TYPE.NG_ESSENCE_COPY_1,
};
/// <summary>
/// Which map MapManager shows: the world map or the LunHuiShiLian map.
/// </summary>
public enum WorldMapType
{
    WORLD_MAP = 0,
    LUN_HUI = WORLD_MAP+1,
};
/// <summary>
/// How an NPC talks: Normal lines (tasks, chat) or a Function menu of up to three choices.
/// </summary>
public enum eNPCDIALOGTYPE
{
    NpcDialogType_Normal = 0,
    NpcDialogType_Function = NpcDialogType_Normal+1,
};
/// <summary>
/// Profession of a role: 0 warrior (skeleton "_h"), 1 master ("_c"), as XuanrenBroad passes it.
/// </summary>
public enum Vocation
{
    WARRIOR = 0,
    MASTER = WARRIOR+1,
};
/// <summary>
/// Sex of a role: 0 male, 1 female, as XuanrenBroad passes it.
/// </summary>
public enum SexType
{
    MALE = 0,
    FEMALE = MALE+1,
};
/// <summary>
/// Guide groups that other boards test the player's newcomer index against: the sky shop guide
/// (NCG_TYPE 30).
/// </summary>
public enum GuideStepCondition
{
    GetSkyExpGuide = (int)NCG_TYPE.NG_OPEN_SHOP_3,
};
/// <summary>
/// State of the training board: NORMAL before a roll, TRAINING while a rolled result waits to be
/// kept or dropped.
/// </summary>
public enum NewTrainState
{
    NORMAL = 0,
    TRAINING = NORMAL+1,
};
/// <summary>
/// How a training roll is paid, sent as SendNM_SPC_NEWTRAINTRY.iOperateType: the plain roll (0,
/// the training item) or the MONEY roll that costs yuanbao as well.
/// </summary>
public enum NewTrainOperateType
{
    TRAINOPERATETYPE_MONEY = 1,
};
/// <summary>
/// What a world object is (MyObj.m_Type). No value is 0, so an object that never set its type
/// is none of them.
/// </summary>
public enum OBJ_TYPE
{
    OBJ_TYPE_ME = 1,        //主角
    OBJ_TYPE_OTHER,         //其他玩家
    OBJ_TYPE_MONSTER,       //怪物,npc
    OBJ_TYPE_SOLDIERs,      //武将
    OBJ_TYPE_FENSHEN,       //打坐分身
};
/// <summary>
/// Action states that ObjMonster changes to by name; each is the m_StateType of the ActionState_*
/// registered for it (the same numbers ObjActionCommond passes): 0 stand, 4 jump loop, 10 the
/// sitting loop after sitting down, 12 run, 13 ride, 14 the alert stance after an attack.
/// </summary>
public enum OBJ_STATE
{
    STATE_ZHANLI = 0,                   //站立
    STATE_TIAOYUE2 = 4,                 //跳跃2
    STATE_JIDAO = 10,                   //打坐中
    STATE_JING_TI = 12,                 //跑步
    STATE_CHI_QI = 13,                  //骑乘
    STATE_GONG_JI_DONG_HUA_JI_NV = 14,  //攻击后警戒
};
/// <summary>
/// MyObj.GetActionState(): the m_StateType of the current action state.
/// </summary>
public enum OBJ_ACTION
{
    OBJ_STATE_STAND = 0,
    OBJ_STATE_PAO_BU = 12,
    OBJ_STATE_JING_JIE = 14,
    OBJ_STATE_TALK = 33,
};
/// <summary>
/// MyObj.GetAIState(): the m_StateType of the current AI state (AIState_Type numbers them).
/// </summary>
public enum OBJ_AI_STATE
{
    STATE_IDLE = 0,
    STATE_ATTACK = 1,
    STATE_RIDEUP = 2,
    STATE_RIDEDOWN = 3,
    STATE_RIDE = 4,
};
/// <summary>
/// m_StateType of the AIState_* classes; AICommond changes to them by these numbers.
/// </summary>
public enum AIState_Type
{
    AI_STATE_IDLE = 0,
    AI_STATE_ATTACK = 1,
    AI_STATE_RIDEUP = 2,
    AI_STATE_RIDEDOWN = 3,
    AI_STATE_RIDE = 4,
};
/// <summary>
/// NPC type of a partner soldier (DataMonster.m_NpcType), the same 6 as BpNpcType's soldier.
/// </summary>
public enum eNPC_TYPE
{
    NT_PARTNER = 6,
};
/// <summary>
/// NPC types the mini map marks (MyObj.GetNPCType()): 1 monster, 2 task NPC, 14 and 15 the
/// transport points (BpNpcType numbers them the same).
/// </summary>
public enum BP_NPC_Type
{
    NPCTYPE_MONSTER = 1,
    NPCTYPE_TASK = 2,
    NPCTYPE_TRANSPORT_MASTER = 14,
    NPCTYPE_TRANSPORT_PREY = 15,
};
/// <summary>
/// The mark over a task NPC's board: none, or the exclamation (叹号). A board starts INVALID, so
/// the first TaskEffect always applies.
/// </summary>
public enum TaskEffectType
{
    INVALID = -1,
    NULL = 0,
    TAN = 1,
};
/// <summary>
/// The tooltip's shop buy button calls this: the buy of the goods the tooltip shows.
/// </summary>
public delegate void ShopTipBuy();
/// <summary>
/// Called once the helper-partner list has been answered, to start what the player pressed.
/// </summary>
public delegate void OnPressStartButton();
/// <summary>
/// How a partner-growth board (transmission) is closed: AnHand, by the player's hand from the
/// partner board.
/// </summary>
public enum EM_WinCloseWay
{
    AnHand = 0,
};
/// <summary>
/// Kinds of item. Equipment keeps ITEM_EQUEU in attribute_normal.itemType and its slot in
/// attribute_equ.attr_type: ITEM_EQU_JEWELRY (gems) to ITEM_EQU_MAGICKEY are the slot kinds, an
/// equipbase type plus 7 (type 1 is the weapon, 8); the worn slots WEAPON to EYE count from 8 like
/// CHAR_PART, and MAGICKEY (the fabao, slot 4) follows them. IT_EQUIP is no kind but the index of
/// the intensify board's item list (the equipment first, then its gems).
/// </summary>
public enum eITEMTYPE
{
    ITEM_PROP = 1,          //道具
    ITEM_TASK = 2,          //任务物品
    ITEM_OTHER = 3,         //其他(炼化材料)
    ITEM_EQUEU = 4,         //装备
    ITEM_MESSAGE = 5,       //任务奖励展示
    ITEM_AWARD = 6,         //奖励
    ITEM_EQU_JEWELRY = 7,   //宝石
    ITEM_EQU_WEAPON = 8,    //武器
    ITEM_EQU_ARMOUR = 9,    //衣服
    ITEM_EQU_EYE = 11,      //头饰
    ITEM_EQU_MAGICKEY = 12, //法宝
    ITEM_DanYao_Dan = 13,   //丹药(八卦炉)
    IT_EQUIP = 10,          //强化面板的物品列表
};
/// <summary>
/// Item quality, as the tables' quality and rank columns hold it: 1 white to 7 red (a partner's
/// pinjie 1 to 4 is white to violet).
/// </summary>
public enum eITEMQUALITY
{
    ITEM_WHITE = 1,
    ITEM_GREEN = 2,
    ITEM_BLUE = 3,
    ITEM_VIOLET = 4,
    ITEM_ORANGE = 5,
    ITEM_YELLOW = 6,
    ITEM_RED = 7,
};
/// <summary>
/// The stats of a gem (the attr_type of its subAttr), as Item.coverJWArrt names them.
/// </summary>
public enum jewelrArrt
{
    baoji = 1,      //暴击
    chaizhao,       //拆招
    fali,           //法力
    gedang,         //格挡
    miaosha,        //秒杀
    pofang,         //破防
    shengming,      //生命
    zhaojia,        //招架
    shanghai,       //伤害率
    shoushanghai,   //受伤害率
};
/// <summary>
/// Where an item slot belongs. From WHERE_EQUIP on, a board's item list is
/// m_ItemList[value - 1] (1 worn equipment, 2 the bag, 3 the storehouse, 7 sign-in rewards, 11 the
/// intensify board); the furnace and boss tower lists are read at their own value. WHERE_NONE and
/// the values after WHERE_INTENSIFY are tooltip sources only; 100, 101 and 200 are the drag kinds
/// of ItemManegerEx (a skill from the skill board, a skill out of a shortcut slot, a fabao to
/// compose).
/// </summary>
public enum eBroadType
{
    WHERE_NONE = 0,
    WHERE_EQUIP = 1,            //身上装备
    WHERE_CARRY = 2,            //背包
    WHERE_STORE = 3,            //仓库
    WHERE_TEMP = 4,             //临时
    WHERE_TASK = 5,             //任务奖励
    WHERE_CONTINU_REWARD = 6,   //连续登录奖励
    WHERE_QIANDAO_REWARD = 7,   //签到奖励
    WHERE_BOSSTOWER = 9,        //镇妖塔
    WHERE_INTENSIFY = 11,       //强化
    WHERE_BAGUALU = 12,         //八卦炉
    WHERE_NULL = 14,            //法宝选择的提示
    eBroadTypeItemStore = 15,   //商店的提示
    EBT_SINGLE = 16,            //天宫商店的提示
    WHERE_PARTNERIMAGEEX = 100, //拖拽:技能面板的技能
    WHERE_PARTNERAPTITUDEEX = 101, //拖拽:快捷栏的技能
    WHERE_COMPOSEFABAO = 200,   //拖拽:合成的法宝
};
/// <summary>
/// The two grid counts RecvNM_RECV_USER_ADD_BAG reports (1 storehouse, 2 bag).
/// </summary>
public enum eBagCangkuType
{
    CANGKU = 1,
    BAG = 2,
};
/// <summary>
/// ItemManegerEx's drag kinds: an item list index below WHERE_NONE (20) is an item of that list,
/// WHERE_ITEM_EQUIP the worn equipment's.
/// </summary>
public enum BROAD_TYPE
{
    WHERE_ITEM_EQUIP = 0,
    WHERE_NONE = 20,
};
/// <summary>
/// Input.GetMouseButton's button numbers.
/// </summary>
public enum MOUSE_BUTTON
{
    LEFT_BUTTON = 0,
};
/// <summary>
/// A role's class, as DataRole.m_Class holds it: 0 the warrior, 1 the mage.
/// </summary>
public enum Profession
{
    PHSICAL = 0,
    WIZARD = 1,
};
/// <summary>
/// The tabs of the partner info board (PartnerInfoBoard.ChangeYuanAndSkillTag): 0 the role, 1 the
/// skills, 2 the bonds' picture.
/// </summary>
public enum EM_PartnerInfoTag
{
    T_Detail = 0,
    T_Skill = 1,
    T_Picture = 2,
};
/// <summary>
/// What an AttackPowerChangeData upgrade entry is about; no kind is named in these files.
/// </summary>
public enum UpgradeType
{
};
namespace Engine.Utility
{
    /// <summary>
    /// The main attribute of a piece of equipment (the attr_type of its first subAttr), in the
    /// order of the dictionary's names 10277 to 10280.
    /// </summary>
    public enum arrt
    {
        BP_HP = 1,
        BP_ATTACK = 2,
        BP_DEFENSE = 3,
        BP_ANGER = 4,
    };
}
public enum bufEffectType
{
    BET_NORMAL = 0,
    BET_PERMANENT,
}
