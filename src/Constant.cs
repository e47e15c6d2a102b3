using UnityEngine;

public enum CLIENT_TYPE
{
    CT_CLIENT,
    CT_GAMELOGIN,
    CT_GM,
}

public enum CONNECT_TYPE
{
    BILLING,
    GAMESERVER,
}

public enum EffectState
{
    STATE_BORN,
    STATE_LIVE,
    STATE_DEAD,
}

public enum EffectType
{
    TYPE_POS,  //static effect
    TYPE_FLY,  //fly effect
}

public enum EffectPlayType
{
    PLAY_ONCE,
    PLAY_LOOP,
}

/// <summary>
/// These callbacks are used across the client with no arguments, a bool, or the sending GameObject.
/// </summary>
public delegate void CallBack();
public delegate void CallBackWithBool(bool value);
public delegate void CallBackWithSender(GameObject sender);

/// <summary>
/// The flag says whether the section is to be shown or hidden.
/// </summary>
public delegate void EUISectionFunc(bool show);

public enum ChatChannels
{
    CCT_WORLD = 0,		//	世界
    CCT_NEAR,			//	附近
    CCT_TEAM,			//	队伍
    CCT_GUILD,			//	帮派
    CCT_PRIVATE,		//	私聊
    CCT_SYSTEM,			//	系统
    CCT_GM,				//  管理员
    CCT_BOSS,			//  BOSS频道
    CCT_NOTICE,			//  公告频道
}

/// <summary>
/// CTG_WORLD to CTG_SYSTEM share values 0 to 5 with ChatChannels. CTG_ALL is 6, the same number as
/// ChatChannels.CCT_GM, so a tag of 6 must not be read as a channel.
/// </summary>
public enum ChatTags
{
    CTG_WORLD = 0,		//WORLD
    CTG_NEAR,			//NEAR
    CTG_TEAM,			//TEAM
    CTG_GUILD,			//GUILD
    CTG_PRIVATE,		//PRIVATE
    CTG_SYSTEM,			//SYSTEM
    CTG_ALL,			//ALL
}

public enum EDATAROLE
{
    /// <summary>
    /// TYPE_MAX_ATTACK and TYPE_MAX_DEFEND both equal 6, so they cannot be told apart once cast to
    /// int.
    /// </summary>
    TYPE_MAX_ATTACK = 6,
    TYPE_MAX_DEFEND = 6,
    ITEM_EFFECT_MAX = 24,
}

/// <summary>
/// In Unity a higher render queue draws later, so NPCs at 2461 draw after player characters at
/// 2460.
/// </summary>
public enum ERenderQueue
{
    PC_QUEUE = 2460,
    NPC_QUEUE = 2461,
}

public enum EM_OPENTYPE
{
    OPEN_NORMAL = 0,	//正常模式
    OPEN_YUHUA = 1,		//仙武
    OPEN_HUFA = 2,			//护法
    OPEN_BEIDOUQIXING = 3,	//北斗七星
    OPEN_GENERAL = OPEN_NORMAL,	//伙伴界面本身（主界面打开）
}

enum EMState
{
    SPC_STATE_GENERIC = 0,
    SPC_STATE_TRADE,
    SPC_STATE_BUY_CREDITS,
}

//物品数据类型
public enum EMGOODSTYPE
{
    TYPE_GOODS = 1,//角色/伙伴装备
    TYPE_FaBao = 2,//法宝
    TYPE_PARTNERSoul = 3,  //伙伴魂魄
}

public enum COLOR_GRADUAL_TYPE
{
    CLAMP,
    LOOP,
    REVERSE,
}

/// <summary>
/// 0 is the invalid grade, so a zero-initialised field reads as invalid, not white.
/// </summary>
public enum EM_PinJieLV
{
    LV_INVALID = 0,		//无效品阶
    LV_WHITE = 1,			//白品
    LV_GREEN = 2,			//绿品
    LV_BLUE = 3,			//蓝品
    LV_PURPLE = 4,			//紫品
    LV_ORANGE = 5,			//橙品
    LV_YELLOW = 6,			//黄品
}

//合成品阶
public enum COMPOSE_PINJIE
{
    /// <summary>
    /// COMPOSE_PINJIE_MAX is itself a valid grade (3), not a count past the last grade.
    /// </summary>
    COMPOSE_PINJIE_NONE = 0,
    COMPOSE_PINJIE_LOW = 1,
    COMPOSE_PINJIE_MID = 2,
    COMPOSE_PINJIE_MAX = 3,
}

public enum EM_GENERALTAG
{
    TAG_GENERAL,
    TAG_GENERALSOUL,
    TAG_OTHER,
    TAG_TEAM,
}

//方向
public enum EM_DIR
{
    DIR_RIGHT_UP,
    DIR_LEFT_UP,
    DIR_RIGHT_DOWN,
    DIR_LEFT_DOWN,
    /// <summary>
    /// This is used only for the starting motion, not as a fifth steady direction.
    /// </summary>
    DIR_RIGHT_UP_UP	//刚出现时的速度
}

//老虎机格子大小
public enum EM_KUAANG_SIZE
{
    SIZE_ZERO,
    SIZE_BIG,
    SIZE_SMALL,
}


public enum ClientPlatform
{
    PLATFORM_DESKTOP,
    PLATFORM_IOS,
    PLATFORM_ANDROID,
    PLATFORM_WIN_WEBPLAYER,
    PLATFORM_OSX_WEBPLAYER,
    PLATFORM_WEB,
}


/// <summary>
/// PART_HAIR and PART_SHADOW both equal 11, so a switch cannot list both and turning 11 back into a
/// name yields only one of them. The values are not in declaration order, and PART_MAX_NUM (12) is
/// one past the highest value used.
/// </summary>
public enum CHAR_PART
{
    PART_BASE = -1,
    PART_FACE = 0,		//脸  头发  手
    PART_WEAPON = 8,
    PART_HAIR = 11,
    PART_BODY = 9,		//身体
    PART_HAND = 16,
    PART_FOOT = 10,
    PART_SHADOW = 11,
    PART_MAX_NUM = 12,
}

/// <summary>
/// 星座界面状态
/// </summary>

public enum EM_GeneralState
{
    STATE_CLOSE,	//	关闭
    STATE_OPEN		//	星座界面
}

//星座盒子左端的按钮类型
public enum EM_GeneralBoxType
{
    Box_GENERAL,	//GENERAL					星座
    Box_GENERALSOUL,	//GENERALSOUL				星位显示
    BOX_TROOPS,		//TROOPS					兵法
    BOX_ARRAY = Box_GENERAL,	//伙伴列表（GeneralItem 的称呼）
}

public enum EM_PARTNERTAG
{
    TAG_INFO,		//基本信息
    TAG_TRAIN,		//洗练
    TAG_RONGHE,		//融合
    TAG_BREAKTHROUGH,//突破
    TAG_TEAM,		//组队
}

//返回时的模块类型
public enum EM_MODULES
{
    MODULES_ROLE = 1,	//角色
    MODULES_BAG = 2,	//包裹
    MODULES_PARTNER = 3,//伙伴
    MODULES_SKILL = 4,	//技能
    MODULES_WING = 5,	//元气
    MODULES_FABAO = 6,	//法宝
    MODULES_DONGTIAN = 7,	//洞天
    MODULES_XIANYU = 8,		//仙府
    MODULES_LiXianJingJi = 9,	//离线竞技
    MODULES_SHOP = 10,			//商店
    MODULES_SETS = 11,			//设置
    MODULES_LeiJiDengLu = 12,	//累计登陆
    MODULES_OnLine = 13,	//在线奖励
    MODULES_HaoLi = 14,	//豪礼
    MODULES_ChongZhiHuoDong = 15,	//充值活动
    MODULES_ManManXiXingLu = 16,	//慢慢续新路
    MODULES_JiJiangKaiQi = 17,	//即将开启
    MODULES_KaiFuHuoDong = 18,	//开服活动
    MODULES_QianDao = 19,	//签到
    MODULES_ZhuLing = 20,	//祝灵
    MODULES_Paihangbang = 21,	//排行榜
    MODULES_RECRUIT = 22,	//招募
    MODULES_FIRSTCHARGE = 23,	//首充
    MODULES_REPLENISH = 24,	//充值推送
    // The main board's names of the buttons above (MainBroad.m_ModuleList keys, buttonweight rows).
    MODULES_SPIRIT = MODULES_XIANYU,
    MODULES_CHALLENGE = MODULES_LiXianJingJi,
    MODULES_SET = MODULES_SETS,
    MODULES_LOGIN = MODULES_LeiJiDengLu,
    MODULES_ONLINE = MODULES_OnLine,
    MODULES_CONTINUE = MODULES_ManManXiXingLu,
    MODULES_SIGN = MODULES_QianDao,
    MODULES_ZHU = MODULES_ZhuLing,
    MODULES_RANK = MODULES_Paihangbang,
    // No module: what MainBroad.GetModuleByNewComerID returns when no button has the condition.
    EM_NONE = 0,
    MODULE_NONE = EM_NONE,
    // The newcomer guide group that opens a module, as ModuleCell.IsNeed takes it.
    MODULE_QIANDAO = (int)NCG_TYPE.NG_LOGIN_OVER_AWARD,	//签到
    MODULE_YOUHUI = (int)NCG_TYPE.NG_VIP,	//首充优惠
    MODULE_HAOLIHUODONG = (int)NCG_TYPE.NG_VIP,	//豪礼活动
}


//任务日志界面上下箭头类型
public enum EMScrollDir
{
    HORIZONTAL,	//水平
    VERTICAL,		//垂直
    Horizontal = HORIZONTAL,
}




//弹出窗口上的按钮分布方向
public enum EMPOPBOXBUTTONDIR
{
    DIR_HORIZONTAL,	//HORIZONTAL	DIR_HORIZONTAL
    DIR_VERTICAL	//VERTICAL	DIR_VERTICAL
}


/// <summary>
/// The character heads use negative values so they cannot clash with positive head ids. 0 means no
/// head.
/// </summary>
public enum EMHEADID
{
    HEAD_INVALID = 0,			// 无效	
    HEAD_MALE_WARRIOR = -1,		// 男武道	
    HEAD_MALE_MASTER = -2,		// 男法师	
    HEAD_FEMALE_WARRIOR = -3,		// 女武道	
    HEAD_FEMALE_MASTER = -4,		// 女法师
}

//如果是小队， 传参是小队头像ID
//如果单人， 传参是队员ID
enum EMIDType
{
    ID_TuJian = 0,
    ID_NOTFIND = 1000,
    ID_Master = -1,  //大师头像ID
}


public enum EM_MONSTERGUIDEDIR
{
    DIR_UP,
    DIR_DOWN,
    DIR_LEFT,
    DIR_RIGHT,
}

public enum CultivateState
{
    STATE_NORMAL,
    STATE_START,
    STATE_FINISH,
}

//伙伴传送结果
public enum BpPartnerTransmitResult
{
    PARTNERTRANSMIT_SUCCESS,
    PARTNERTRANSMIT_FAIL,
    PARTNERTRANSMIT_INFIGHTING,
    PARTNERTRANSMIT_NOENOUGHMONEY,
    PARTNERTRANSMIT_NOSUCHITEM,
}

public enum BpSpcRewardType
{
    TYPE_REWARD_INVALID = 0,
    TYPE_REWARD_SPC_EXP,
    TYPE_REWARD_SPC_MONEY,
    TYPE_REWARD_PARTNER_EXP,
    TYPE_REWARD_TONGYONG_ITEM,
    TYPE_REWARD_ZHIYE_ITEM,
    TYPE_REWARD_ZHIYE_SKILL,
    TYPE_REWARD_GET_PARTNER,	// 获得伙伴
    TYPE_REWARD_GET_SOUL,		// 获得伙伴魂魄
}

/// <summary>
/// The index is (stars - 1) * 4 plus the kind, in the order attack-placeholder, attack-pollute,
/// defend-placeholder, defend-pollute. For example, a 3-star pollute defend gem is 8 + 3 = 11.
/// BPGEMTYPE_MAX is 16.
/// </summary>
public enum BpGemType
{
    BPGEMTYPE_0, // 1星占位攻击宝石
    BPGEMTYPE_1, // 1星污染攻击宝石
    BPGEMTYPE_2, // 1星占位防御宝石
    BPGEMTYPE_3, // 1星污染防御宝石

    BPGEMTYPE_4, // 2星占位攻击宝石
    BPGEMTYPE_5, // 2星污染攻击宝石
    BPGEMTYPE_6, // 2星占位防御宝石
    BPGEMTYPE_7, // 2星污染防御宝石

    BPGEMTYPE_8, // 3星占位攻击宝石
    BPGEMTYPE_9, // 3星污染攻击宝石
    BPGEMTYPE_10, // 3星占位防御宝石
    BPGEMTYPE_11, // 3星污染防御宝石

    BPGEMTYPE_12, // 4星占位攻击宝石
    BPGEMTYPE_13, // 4星污染攻击宝石
    BPGEMTYPE_14, // 4星占位防御宝石
    BPGEMTYPE_15, // 4星污染防御宝石

    BPGEMTYPE_MAX,
};

/// <summary>
/// One gem in an equipment hole. The level is a byte, so it holds 0 to 255.
/// </summary>
public struct BpItemGem
{
    public long i8GemGuid;
    public byte i1GemColor;
    public byte i4Lvl;
    public int i4GemIndex;
};

/// <summary>
/// Ten equipment slots repeat one layout: an item id, a short level and three gem holes. Keep new
/// slots in the same pattern so code that walks the fields in order stays aligned.
/// </summary>
public struct BpTmNetSpcChange
{
    /*武器	*/public long ui8SpcGuid;
    public int i4Weapon;
    public short i4WeaponLvl;
    public BpItemGem WeaponHole1;
    public BpItemGem WeaponHole2;
    public BpItemGem WeaponHole3;
    /*头盔	*/public int i4Helmet;
    public short i4HelmetLvl;
    public BpItemGem HelmetHole1;
    public BpItemGem HelmetHole2;
    public BpItemGem HelmetHole3;
    /*盔甲	*/public int i4Armour;
    public short i4ArmourLvl;
    public BpItemGem ArmourHole1;
    public BpItemGem ArmourHole2;
    public BpItemGem ArmourHole3;
    /*护腕	*/public int i4Bracelet;
    public short i4BraceletLvl;
    public BpItemGem BraceletHole1;
    public BpItemGem BraceletHole2;
    public BpItemGem BraceletHole3;
    /*鞋子	*/public int i4Shoe;
    public short i4ShoeLvl;
    public BpItemGem ShoeHole1;
    public BpItemGem ShoeHole2;
    public BpItemGem ShoeHole3;
    /*戒指  */public int i4Ring;
    public short i4RingLvl;
    public BpItemGem RingHole1;
    public BpItemGem RingHole2;
    public BpItemGem RingHole3;
    /*项链  */public int i4Necklace;
    public short i4NecklaceLvl;
    public BpItemGem NecklaceHole1;
    public BpItemGem NecklaceHole2;
    public BpItemGem NecklaceHole3;
    /*耳饰  */public int i4Earing;
    public short i4EaringLvl;
    public BpItemGem EaringHole1;
    public BpItemGem EaringHole2;
    public BpItemGem EaringHole3;
    /*盾牌  */public int i4Shield;
    public short i4ShieldLvl;
    public BpItemGem ShieldHole1;
    public BpItemGem ShieldHole2;
    public BpItemGem ShieldHole3;
    /*法宝  */public int i4MagicObj;
    public short i4MagicObjLvl;
    public BpItemGem MagicObjHole1;
    public BpItemGem MagicObjHole2;
    public BpItemGem MagicObjHole3;
};

internal enum CultivatePrizeType
{
    PRIZE_VIGOR,		//体力
    PRIZE_EXP,			//经验
    PRIZE_BINGHUN,		//兵魂
    PRIZE_ITEM,			//道具
}

internal enum CultivateRefreshInfo
{
    CULTIVATEREFRESH_INFO,			//刷新信息
    CULTIVATEREFRESH_SUCCESS,		//刷新成功
    CULTIVATEREFRESH_FAIL,			//刷新失败
    CULTIVATEREFRESH_FAIL_NO_MONEY,	//元宝不足
    CULTIVATEREFRESH_FAIL_NO_TIMES,	//刷新次数不足
    CULTIVATEREFRESH_FAIL_NO_NEED,	//无需刷新
    CULTIVATEREFRESH_FAIL_OTHER,	//其他错误
}

internal enum CultivateStartResult
{
    START_SUCCESS,			//闭关成功
    START_FAIL_NO_TIMES,	//闭关次数不足
    START_FAIL_OTHER,		//其他原因
}

internal enum CultivateGetPrizeResult
{
    GETPRIZE_SUCCESS,			//领取成功
    GETPRIZE_FAIL_BAGSPACE,		//背包空间不足
    GETPRIZE_FAIL_OTHER,		//其他原因
}

internal enum ChangeNameRes
{
    CHANGENAME_RES_SUC,		//改名成功
    CHANGENAME_RES_NAME_ERR,// 角色改名, 名字中有敏感词
    CHANGENAME_RES_ITEM_ERR, // 角色改名, 没有改名卡
    CHANGENAME_RES_NAME_UNABLE,// 角色改名, 名字已存在
    CHANGENAME_RES_NAME_LONGERR,// 角色改名, 名字太长	
    /// <summary>
    /// CHANGENAME_RES_MAX is 4, the number of results before it.
    /// </summary>
    CHANGENAME_RES_MAX,
}

//斗法场战斗结果
public enum EMChallengeErr
{
    /// <summary>
    /// Every value is explicit, so the codes from 0 to 15 stay fixed however the list is reordered.
    /// </summary>
    CHALLENGE_SUCCESS					= 0,
    CHALLENGE_LEVELERR					= 1,
    CHALLENGE_NOITEM					= 2,
    CHALLENGE_ISQUEUED					= 3,
    CHALLENGE_NOAUTH					= 4,
    CHALLENGE_NOOPPOSITE				= 5,
    CHALLENGE_CANTBEYOU					= 6,
    CHALLENGE_INBATTLE					= 7,
    CHALLENGE_REJECT					= 8,
    CHALLENGE_ABANDON					= 9,
    CHALLENGE_WIN						= 10,
    CHALLENGE_Fail						= 11,
    CHALLENGE_TIE						= 12,
    CHALLENGE_OPPLVLERR					= 13,
    CHALLENGE_OPPINSPEC					= 14,	//	对方在特殊状态中
    CHALLENGE_OTHERERR					= 15,
}

//斗法场挑战类型
public enum EMChallengeType
{
    BPCHALLENGETYPE_ALL = 0,
    BPCHALLENGETYPE_SOLO = 1,
}

//离线竞技挑战结果
public enum BpApplyChallengeOfflineEnum
{
    /// <summary>
    /// Every value is explicit, from 0 to 8.
    /// </summary>
    BPOFFLINE_BATTLE_OK = 0,
    BPOFFLINE_BATTLE_OPPISNONE = 1,
    BPOFFLINE_BATTLE_OPPINBAT = 2,
    BPOFFLINE_BATTLE_LEVELERR = 3,
    BPOFFLINE_BATTLE_ITEMERR = 4,
    BPOFFLINE_BATTLE_MONEYERR = 5,
    BPOFFLINE_BATTLE_CANPKYOURSELF = 6,
    BPOFFLINE_BATTLE_FAILED = 7,
    BPOFFLINE_BATTLE_TIMEERR = 8,
}


public enum EM_ACTIVITYOPEN
{
    SYSACTIVITY_AETHEREALLYPALACE,//虚无缥缈
    SYSACTIVITY_HELL, //地狱之门
    SYSACTIVITY_GUARDWAROFCAC,//长安保卫战
    SYSACTIVITY_GUARDWAROFBXG,//宝象国保卫战
    SYSACTIVITY_GUARDWAROFNEG,//女儿国保卫战
    SYSACTIVITY_TEAMWORK,//组队
    ACTIVITY_XiangLu,//巡路
    ACTIVITY_DouFaChang,//斗法场
    /// <summary>
    /// SYSACTIVITY_MAX is 8. It counts ACTIVITY_XiangLu and ACTIVITY_DouFaChang as well as the
    /// SYSACTIVITY_ entries.
    /// </summary>
    SYSACTIVITY_MAX,
};

/// <summary>
/// The values follow declaration order from 0. Entries up to RECV_PAY_YUANBAO_NOT_ENOUGH (45) match
/// EMERRORMSG one for one. The task and hell entries after it move RECV_ERROR_END here to 54, while
/// EMERRORMSG ends at 46. Inserting an entry anywhere shifts every later code.
/// </summary>
public enum EMERROR
{
    RECV_SUCCESS = 0,//操作正确
    RECV_FAIL = 1,//检查错误
    RECV_STATUS_DIE,//状态死亡，不允许该事件
    RECV_STATUS_MAGIC,//状态发呆，不允许该事件
    RECV_STATUS_INTONATE,//吟唱状态
    RECV_STATUS_INHIBITION_MAGIC,//禁止魔法状态
    RECV_SKILL_ERROR,//技能错误
    RECV_SKILL_COOLDOWNNING,//技能冷却中
    RECV_SKILL_SLOT_ERROR,//技能栏错误
    RECV_SKILL_EXPEND_ERROR,//技能消耗错误
    RECV_SKILL_TARGET_INVALID,//技能目标无效
    RECV_SKILL_DIST_ERROR,//技能距离错误
    RECV_MYHOME_NOEXIST,//没有这个领地
    RECV_MYHOME_PERMIT_NO,//没有访问领地的权限
    RECV_BAG_SPACE_ERROR,//包裹空间不够
    RECV_MALLMONEY_ERROR,//商城物品价格错误
    RECV_LOWLV_ERROR,//等级不足
    RECV_HIGHLV_ERROR,//等级过高
    RECV_NO_ENOUGH_MONEY,//没有足够的货币进行交易
    RECV_COUNT_ERROR,//数量错误
    RECV_DISSELL_ERROR,//物品不允许出售
    RECV_DISSELL_WHERE_ERR,//特定仓库不允许出售
    RECV_SHOP_DISSELL_ERR,//商城商品禁止出售
    RECV_PREVENT_ERR,//防沉迷操作
    RECV_LINE_SPC_MAX_ERR,//跨线组队伍满员
    RECV_CREDITS_NO_ITEM,//商城点券，商品不存在
    RECV_ITEM_NUMLIMIT_ERR,//数据错误，背包物品超过限制
    RECV_VIP_LOWLV_ERROR,	//VIP等级不足
    RECV_VIP_HIGHLV_ERROR,	//VIP等级过高
    RECV_ITEM_SELL_TIME_ERR,	//不在出售时间内
    RECV_MAP_ERROR,	//地图限制
    RECV_MOUNT_STATE_ERR,	//已经坐骑

    RECV_NO_ENOUGH_CHIP,//碎片不足
    RECV_ITEM_ONLY,//装备只能装备一个

    RECV_OVERTIME_ERR,//没有足够的时间卖
    RECV_MAX_OVERTIME_ERR,	//超过最大累计时间

    RECV_ACCOUNT_EXISTED,//用户名已被使用过
    RECV_ACCOUNT_INVALID,//用户名无效
    RECV_PASSWORD_INVALID,//密码无效
    RECV_EMAIL_INVALID,//邮箱无效

    RECV_ISOFFLINE, //离线竞技场未开启
    RECV_MAILBOX_FULL,	//邮箱满
    RECV_UPDATE_RANK_SUC,//更新排名
    RECV_RANK_IS_HIGHER,//对方名次比当前高
    RECV_PAY_REWARD_HAS_GOT,//充值奖励领取过了
    RECV_PAY_YUANBAO_NOT_ENOUGH,//元宝不足
    RECV_TASK_ACCEPT_LIMIT,
    RECV_TASK_FINISH_LIMIT,
    RECV_TASK_ACTIVITY_FINISHED,

    RECV_ENTERHELL_LEVELLIMITED,
    RECV_ENTERHELL_NOT_IN_TIME,
    RECV_ENTERHELL_FINISH,
    RECV_ENTERHELL_MAX_TIMES,
    RECV_SKILL_CANNOTATTACK,		//技能无法使用,指定目标不合法
    RECV_ERROR_END,//错误消息值定义
};

/// <summary>
/// This mirrors EMERROR up to RECV_PAY_YUANBAO_NOT_ENOUGH (45), so casting between the two holds
/// only in that range. Its RECV_ERROR_END is 46, which in EMERROR is RECV_TASK_ACCEPT_LIMIT.
/// </summary>
public enum EMERRORMSG
{
    RECV_SUCCESS = 0,//操作正确
    RECV_FAIL = 1,//检查错误
    RECV_STATUS_DIE,//状态死亡，不允许该事件
    RECV_STATUS_MAGIC,//状态发呆，不允许该事件
    RECV_STATUS_INTONATE,//吟唱状态
    RECV_STATUS_INHIBITION_MAGIC,//禁止魔法状态
    RECV_SKILL_ERROR,//技能错误
    RECV_SKILL_COOLDOWNNING,//技能冷却中
    RECV_SKILL_SLOT_ERROR,//技能栏错误
    RECV_SKILL_EXPEND_ERROR,//技能消耗错误
    RECV_SKILL_TARGET_INVALID,//技能目标无效
    RECV_SKILL_DIST_ERROR,//技能距离错误
    RECV_MYHOME_NOEXIST,//没有这个领地
    RECV_MYHOME_PERMIT_NO,//没有访问领地的权限
    RECV_BAG_SPACE_ERROR,//包裹空间不够
    RECV_MALLMONEY_ERROR,//商城物品价格错误
    RECV_LOWLV_ERROR,//等级不足
    RECV_HIGHLV_ERROR,//等级过高
    RECV_NO_ENOUGH_MONEY,//没有足够的货币进行交易
    RECV_COUNT_ERROR,//数量错误
    RECV_DISSELL_ERROR,//物品不允许出售
    RECV_DISSELL_WHERE_ERR,//特定仓库不允许出售
    RECV_SHOP_DISSELL_ERR,//商城商品禁止出售
    RECV_PREVENT_ERR,//防沉迷操作
    RECV_LINE_SPC_MAX_ERR,//跨线组队伍满员
    RECV_CREDITS_NO_ITEM,//商城点券，商品不存在
    RECV_ITEM_NUMLIMIT_ERR,//数据错误，背包物品超过限制
    RECV_VIP_LOWLV_ERROR,	//VIP等级不足
    RECV_VIP_HIGHLV_ERROR,	//VIP等级过高
    RECV_ITEM_SELL_TIME_ERR,	//不在出售时间内
    RECV_MAP_ERROR,	//地图限制
    RECV_MOUNT_STATE_ERR,	//已经坐骑

    RECV_NO_ENOUGH_CHIP,//碎片不足
    RECV_ITEM_ONLY,//装备只能装备一个

    RECV_OVERTIME_ERR,//没有足够的时间卖
    RECV_MAX_OVERTIME_ERR,	//超过最大累计时间

    RECV_ACCOUNT_EXISTED,//用户名已被使用过
    RECV_ACCOUNT_INVALID,//用户名无效
    RECV_PASSWORD_INVALID,//密码无效
    RECV_EMAIL_INVALID,//邮箱无效

    RECV_ISOFFLINE, //离线竞技场未开启
    RECV_MAILBOX_FULL,	//邮箱满

    RECV_UPDATE_RANK_SUC,//更新排名
    RECV_RANK_IS_HIGHER,//对方名次比当前高
    RECV_PAY_REWARD_HAS_GOT,//充值奖励领取过了
    RECV_PAY_YUANBAO_NOT_ENOUGH,//元宝不足
    RECV_ERROR_END,//错误消息值定义
}


public enum EMSHOPTAGTYPE
{
    SHOPTAG_INVALID,
    SHOPTAG_NEW,
    SHOPTAG_HOTSALE,
    SHOPTAG_DISCOUNT,
    SHOPTAG_LIMTTIME,
    SHOPTAG_LIFE,
    SHOPTAG_PRODUCT,
    SHOPTAG_JIFENSHOP,
    SHOPTAG_YUANQI,
    SHOPTAG_LUCKCHOUJIANG,
}

public enum COLLITION_TYPE
{
    Sphere,//球体碰撞
    CollisionLayer,//碰撞层
}
/*--------粒子属性--------*/
/// <summary>
/// 发粒子器的类型
/// </summary>
public enum EMITTYPE
{
    POINT,		//点
    BOX,		//盒子
    SPHERE,		//球
    CIRCLE,		//圈
    LINE,		//线
    Mesh,		//网格
}

/// <summary>
/// 区域形状
/// </summary>
public enum DIRECTION_TYPE
{
    One,		//在一个方向，范围会一个点
    Cone,		//在锥形
    Sphere,		//在球形
    Cylindrical,	//圆柱
}

/// <summary>
/// The first twenty codes (0 to 19) match EMERROR and EMERRORMSG. RECV_ERROR_END here is 20, which
/// in the other two is RECV_DISSELL_ERROR.
/// </summary>
public enum Common_Type
{
    RECV_SUCCESS = 0,
    RECV_FAIL = 1,
    RECV_STATUS_DIE,
    RECV_STATUS_MAGIC,
    RECV_STATUS_INTONATE,
    RECV_STATUS_INHIBITION_MAGIC,
    RECV_SKILL_ERROR,
    RECV_SKILL_COOLDOWNNING,
    RECV_SKILL_SLOT_ERROR,
    RECV_SKILL_EXPEND_ERROR,
    RECV_SKILL_TARGET_INVALID,
    RECV_SKILL_DIST_ERROR,
    RECV_MYHOME_NOEXIST,
    RECV_MYHOME_PERMIT_NO,
    RECV_BAG_SPACE_ERROR,
    RECV_MALLMONEY_ERROR,
    RECV_LOWLV_ERROR,
    RECV_HIGHLV_ERROR,
    RECV_NO_ENOUGH_MONEY,
    RECV_COUNT_ERROR,
    RECV_ERROR_END,//错误消息值定义
}

//伙伴和角色强化属性更新的类型
public enum EQUIP_BROAD_TYPE
{
    /// <summary>
    /// The values are explicit, 1 for the role and 2 for a partner. 0 is neither.
    /// </summary>
    EQUIP_BROAD_TYPE_ROLE = 1,	//角色更新
    EQUIP_BROAD_TYPE_PARTNER = 2,	//伙伴更新
}

public enum EMTIMEDIR
{
    DIR_UP,
    DIR_DOWN
}

/// <summary>
/// Only the first seven values are explicit. TYPE_Sky goes on implicitly as 8, through TYPE_Hell at
/// 12, so a new entry after TYPE_LoopTask shifts all of these.
/// </summary>
enum EMTYPE
{
    TYPE_LianJiSkill = 1,
    TYPE_LeiJiQiRiJiangLi = 2,
    TYPE_NuQiSkill = 3,
    TYPE_StrengthenEquip = 4,
    TYPE_DongTai = 5,
    TYPE_Partner = 6,
    TYPE_LoopTask = 7,
    TYPE_Sky,			//sky活动
    TYPE_ShouWeiDanLu,	//守卫单路安全期
    TYPE_OfflineAthletics,	//离线竞技
    TYPE_DouFaCang,		//斗法场
    TYPE_LunHuiShiLian,	//轮回试炼
    TYPE_Hell,			//地府
}

public enum EMMONEYTYPE
{
    TYPE_YUANBAO,
    TYPE_JIFEN,
}

/// <summary>
/// VALUE_MAX (4) counts the values, so it can size an array indexed by the others.
/// </summary>
public enum EMVALUE
{
    VALUE_HP = 0,		//当前HP
    VALUE_ATTACK = 1,	//STR力量，攻击最小值
    VALUE_DEFENSE = 2,	//VIT体质，防御最大值
    VALUE_RAGE = 3,	//怒气
    VALUE_MAX = 4,
}

public enum EFFECT_ATTACH_TYPE
{
    NONE = 0,			//无附加
    PARENT = 1,			//附加到父节点
    SLOT = 2,			//附加到slot
    BILLBOARD = 3,		//2D效果，如技能CD
}

public enum EFFECT_BLEND_TYPE
{
    ALPHA_BLEND = 0,	//透明
    ADD,				//添加
}

public enum EFFECT_POS_TYPE
{
    FOOT,		//脚底
    FOOT_OFFSET,
    CENTER,	//特效根节点
    CENTER_OFFSET,
    SLOT,		//对应插槽
    SLOT_OFFSET,
    NAME_BOARD,//头顶标记
}

public enum EFFECT_DIRECTION_TYPE
{
    NONE,		//无指向
    GROUND,	//平行于地
    PLAYER,	//朝向玩家
    SLOT,
}

public enum EFFECT_CALCULATE_POS_TYPE
{
    NONE,
    START,
    CREATE,
}

//商店
internal enum EMSORT
{
    SORT_V1,
    SORT_38,
    SORT_V2,
    SORT_V3,
    SORT_V4,
    SORT_588,
}

//BUFF

public enum EMBUFFTYPE    //BUFF类型
{
    BUFFTYPE_NONE,
    BUFFTYPE_BUFF,			//外显增益BUFF
    BUFFTYPE_DEBUFF,		//外显减益BUFF
    BUFFTYPE_NOTVISIBLE,	//不可见BUFF
}

public enum EMBUFFDISWHENDIE    //死亡时BUFF是否消失
{
    DISAPPEAR_NO,
    DISAPPEAR_YES,
}

public enum COMMOND_EXC_TYPE
{
    EXC_TYPE_OK,
    EXC_TYPE_FAIL,
}

public enum COMMOND_TYPE
{
    NORMAL,
    /// <summary>
    /// The server state is polled, not pushed, for this and DAMAGE.
    /// </summary>
    ACTION,//当前服务端角色动作状态需要变化  没完全消息化，采用轮循方式
    AI,
    DAMAGE,//目标服务器端伤害计算完毕   没完全消息化，采用轮循方式
    LOAD,
    PATH_FIND,
    PLANT_MONSTER,
    DAMAGE_DISPLAY,
}

public enum DAMAGE_TYPE
{
    NORMAL,
    BAOJI,
    PUDU,
    MIAOYIN,
    JINGTIAN,
    JIYUN,
    MIAOSHA,
    GANGTI
}

public enum EMQianDaoRes
{
    SIGN_IN_SUCCESS,            // 签到成功
    SIGN_IN_FAIL,               // 签到失败
    SIGN_IN_PATCH_SUCCESS,        // 补签成功
    SIGN_IN_PATCH_FAIL_YUANBAO,   // 补签失败, 元宝不够
    SIGN_IN_PATCH_FAIL,         // 补签失败
    SIGN_IN_AWARD_SUCCESS,     // 领取奖励成功
    SIGN_IN_AWARD_FAIL,         // 领取奖励失败

    /// <summary>
    /// SIGN_IN_MAX is 7, the number of results before it.
    /// </summary>
    SIGN_IN_MAX,
}

public enum ENTER91_TYPE
{
    ENTER_VIRTUAL_SHOP = 0,
    ENTER_91_PLATFORM,
    ENTER_91_LOGIN,
}


internal enum BpNpcType
{
    BPNPC_PLAYER = 0,		//玩家
    BPNPC_MONSTER_NORMAL,	//普通怪
    BPNPC_WORKER,			//有commander的monster
    BPNPC_PATROL,			//巡逻怪
    BPNPC_MONSTER_LEADER,	//拥有小怪的领袖
    BPNPC_MONSTER_BOSS,		//领袖
    BPNPC_MONSTER_SOLDIER,	//拥有帮手的领袖
    BPNPC_MONSTER_GOD,		//神
    BPNPC_MONSTER_HERB,		//草药
    BPNPC_MONSTER_MINE,		//矿物
    BPNPC_MONSTER_WOOD,		//木材
    BPNPC_MONSTER_TREASURE,	//宝箱
    BPNPC_MONSTER_BUILDING,	//大本营
    BPNPC_MONSTER_GOLDEGG,	//金蛋
    BPNPC_MONSTER_TRANSPORT,	//传送点
    BPNPC_MONSTER_DUNGEONTRANSPORT,	//通天塔传送阵
    BPNPC_WORK_MYHOME_TRANSPORT,	//家园传送点
    BPNPC_MONSTER_DANSTOVE,	//炼丹炉
    BPNPC_MONSTER_CITY,		//洞府主城

    /// <summary>
    /// BPNPC_ALLMONSTER (19) and BPNPC_MAX (20) come after every concrete type, so new NPC types go
    /// before them.
    /// </summary>
    BPNPC_ALLMONSTER,		//所有怪物
    BPNPC_MAX,
}

internal enum BpBillboardGetMpcInfoEnum
{
    GETMPCINFO_OK,
    GETMPCINFO_OFFLINE,
}

// trump 特效类型
public enum BpTrumpExtraAddAttr
{
    BP_TRUMP_EXTRA_ATTR_NONE 		 = 0,
    BP_TRUMP_EXTRA_ATTR_SHIXUE       = (500+ 1),         //嗜血
    BP_TRUMP_EXTRA_ATTR_SHENYOU      = (500+ 2),         //神佑
    BP_TRUMP_EXTRA_ATTR_POZHU        = (500+ 3),         //破咒
    BP_TRUMP_EXTRA_ATTR_HOUPU        = (500+ 4),         //厚朴
    BP_TRUMP_EXTRA_ATTR_POFANG       = (500+ 5),         //迫防
    BP_TRUMP_EXTRA_ATTR_CHAIZHAO     = (500+ 6),         //拆招
    BP_TRUMP_EXTRA_ATTR_WEIYA        = (500+ 7),         //威压
    BP_TRUMP_EXTRA_ATTR_JINGHUN      = (500+ 8),         //惊魂
    BP_TRUMP_EXTRA_ATTR_JIYUN        = (500+ 9),         //疾运
    BP_TRUMP_EXTRA_ATTR_MIAOSHA      = (500+ 10),        //秒杀
    BP_TRUMP_EXTRA_ATTR_GANGTI       = (500+ 11),        //刚体
    BP_TRUMP_EXTRA_ATTR_FENGMANG     = (500+ 12),        //封芒
    BP_TRUMP_EXTRA_ATTR_TAOHUI       = (500+ 13),        //饕餮
    BP_TRUMP_EXTRA_ATTR_JINGTIAN     = (500+ 14),        //惊天
    BP_TRUMP_EXTRA_ATTR_MIAOYIN      = (500+ 15),        //妙音
    BP_TRUMP_EXTRA_ATTR_PUDU         = (500+ 16),        //普渡
    BP_TRUMP_EXTRA_ATTR_YUANZHENG    = (500+ 17),        //远征
    BP_TRUMP_EXTRA_ATTR_GUANGSHI     = (500+ 18),        //广施
    BP_TRUMP_EXTRA_ATTR_XIAOYAO      = (500+ 19),        //逍遥
    BP_TRUMP_EXTRA_ATTR_CHUZHI       = (500+ 20),        //除智

    BP_TRUMP_EXTRA_ATTR_MAX,
};

//新手引导步骤
public enum EMNewComerGuide
{
    USERGUIDE_INVALID = 0,
    USERGUIDE_ACCEPTTASK,
    USERGUIDE_GETTASKAWARD,
    USERGUIDE_CHANGESCENE,
    USERGUIDE_ENTERCOPYSCENE,
    USERGUIDE_MAPGRADEAWARD,
    USERGUIDE_ACCEPTTASKTWO,
    USERGUIDE_GETTASKAWARDTWO,
    USERGUIDE_EQUIPINTENSIFY,
    USERGUIDE_ACCEPTTASKTHREE,
    USERGUIDE_ENTERCOPYSCENE_2,
    USERGUIDE_ACCEPTTASK_4,
    USERGUIDE_GETTASKAWARD_4,
    USERGUIDE_PRAYS,
    USERGUIDE_RECRUITPARTNER,
    USERGUIDE_DISPATCHPARTNER,
    USERGUIDE_ACCEPTTASK_5,
    USERGUIDE_ENTERCOPYSCENE_3,
    USERGUIDE_SHOP_BUY,
    USERGUIDE_OPENPRESENT,
    USERGUIDE_INTENSIFYPARTNEREQUIP1,
    USERGUIDE_CHONGZHI,
    USERGUIDE_RECRUITPARTNERTWO,
    USERGUIDE_DISPATCHPARTNERTWO,
    USERGUIDE_EQUIPSKILL,
    USERGUIDE_FIGHT,
    USERGUIDE_PARTNER,
    USERGUIDE_REFINING,
    USERGUIDE_SHOP_REFINED_GIFT,
    USERGUIDE_TIANGONG,
    USERGUIDE_TIANGONG_SHOP,
    USERGUIDE_PARTNER_REFINING,
    USERGUIDE_TRAIN,
    USERGUIDE_JINGJI,
    USERGUIDE_YUANGQI_SHOP,
    USERGUIDE_DANHOUSE,
    USERGUIDE_WING,
    USERGUIDE_FABAO,
    USERGUIDE_LUNHUI,
    USERGUIDE_DIFU,
    USERGUIDE_ZHULING,
    USERGUIDE_ESSENCECOPY,
    USERGUIDE_BOSS_SKILL,
    USERGUIDE_QUIT_TIANGONG,
    USERGUIDE_MAX,
}
