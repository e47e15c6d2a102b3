/*
 * Runs the main in-game HUD: it finds its child widgets by hierarchy path, drives the battle-start
 * countdown, slides the button groups in and out, lays out the feature buttons, and answers
 * show/hide calls from other managers. Awake resolves every widget through InitValue, registers
 * many of them with LittleButManager and NewComerGuideManager, and fills m_ModuleList. Start then
 * sets up the modules with InitModule and splits the non-top ones into leftList and upList with
 * InitFunctionArea, so Awake must run before either step. Reset refreshes module states and ends
 * with UpdateFunctionAreaSort, which needs those lists to be filled already. Update runs every
 * frame: it advances the static countdown state that BattleBegin starts, then moves the right
 * button group, the function area, the chat panel and the switch icon toward the targets set by
 * s_bBeginHide and m_bRightIBeginHide.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using StepData;

/// <summary>
/// Every child path used below is resolved relative to this object's transform. Renaming or moving
/// a child in the hierarchy therefore makes the matching FindChild return null, and the chained
/// GetComponent or gameObject access then throws during Awake.
/// </summary>
public class MainBroad : MonoBehaviour
{
    //开局的时候没有定东天的按钮
    public static bool s_bBeginHide = false;
    /// <summary>
    /// TickFunctionAreaScale sets this to true once the switch icon reaches 180 degrees on the show
    /// path, and to false once it reaches 0 on the hide path. Between those moments it keeps its
    /// last value.
    /// </summary>
    public static bool s_bCurFuncAreaState = true;
    private static Vector3 m_v3Temp = Vector3.zero;
    private static Vector3 m_v3Temp2 = Vector3.zero;
    private static Vector3 m_v3Temp3 = Vector3.zero;
    private static ETimer m_ScreenTipsTimer = new ETimer();
    /// <summary>
    /// Set by BattleBegin and cleared by Update once the countdown has gone below zero. While it is
    /// true, Update polls s_Timer once per frame.
    /// </summary>
    public static bool m_bIsBegin = false;
    /// <summary>
    /// Reset to 3 by BattleBegin and lowered by one each time s_Timer.TimePass(1) is true. It
    /// passes through 2, 1 and 0, and the countdown ends on the fourth tick, when it reaches -1.
    /// </summary>
    private static int m_iCntDown = 3;					// 提示结束倒计时
    /// <summary>
    /// Kept static so that the static BattleBegin can restart it without an instance. Update and
    /// BattleBegin are the only places that touch it.
    /// </summary>
    private static ETimer s_Timer = new ETimer();		// 提示结束目标时间对象

    private UISlider m_SliderExp;						// 经验条

    private GameObject m_goGuaJi;						// 挂机按钮
    private GameObject m_goExit;						// 退出临时队伍按钮

    /// <summary>
    /// Hidden in both Start and Reset.
    /// </summary>
    private static GameObject m_goTips;					// 提示信息，不能点击
    private static UILabel m_lblTips;					// Tips框。无图，只有提示文字

    public static UISprite s_sprTipsBg;					// Tips框背景图片
    private static UISprite m_sprTipsLeft;				// Tips左侧角图片
    private static UISprite m_sprTipsRight;				// Tips右侧角图片
    private static UISprite m_sprTipsTop;				// Tips上侧图片
    private static UISprite m_sprTipsBottom;			// Tips下侧图片

    private static Table m_TipsTable;					// Tips.txt配置生成的表

    /// <summary>
    /// Starts fully transparent from InitValue. BattleBegin sets its alpha to 1, and Update sets it
    /// back to 0 when the countdown ends.
    /// </summary>
    private static UILabel m_ScreenTips;				// 中间大的提示信息，1-3倒计时
    /// <summary>
    /// Color is a value type, so the code edits the alpha on this cached copy and then assigns the
    /// whole color back to the label. Changing the alpha on a copy alone would not reach the label.
    /// </summary>
    private static Color m_ScreenTipsColor;				// 中间大的提示字体颜色

    private UILabel m_MapName;							// 地图名称标签对象
    private UILabel m_MapPos;							// 地图坐标对象
    /// <summary>
    /// Working scale for the pulse of the claimable online button. SetOnlineTime grows and shrinks
    /// it between about 0.8 and 1 on x and y.
    /// </summary>
    private Vector3 tempScale;

    /// <summary>
    /// Rest scale given back to the online badge whenever it is not pulsing. It is also the
    /// starting point of each new pulse.
    /// </summary>
    private Vector3 tempOldScale = Vector3.one;

    /// <summary>
    /// Direction of the online pulse: false means growing, true means shrinking. It flips once x
    /// reaches 1 or falls to 0.8.
    /// </summary>
    private bool isMax;

    private UILabel m_lblOnlineTime;					// 在线剩余时间文本对象
    private UISprite m_sprOnline;						// 在线可领取标志图片
    private UILabel m_lblOnLineCnt;						// 在线剩余领取次数
    private GameObject m_goOnline;						// 在线按钮
    private BoxCollider m_btBoxColliderOnline;			// 在线按钮Collider
    /// <summary>
    /// Tint applied to the online sprite while a reward can be claimed. m_common resets it in the
    /// other states.
    /// </summary>
    private Color m_faGuang = new Color(1.0f, 0.7529412f, 0.05490196f, 1.0f);
    private Color m_gry = Color.gray;
    private Color m_common = Color.white;

    private Transform m_tfRight;						// 右侧按钮组Transform

    /// <summary>
    /// When true, TickHideButs moves the right group toward x = 225 and shows arrow sprite "shousuo
    /// (1)". When false, it moves the group toward x = 65 and shows "shousuo (2)". SetHideRightButs
    /// toggles it, and Reset sets it back to true.
    /// </summary>
    private bool m_bRightIBeginHide = true;				// 是否开始右侧按钮缩放
    private Transform m_tfBottom;						// 底部按钮组Transform
    private Transform m_tfUp;							// 上侧按钮组Transform
    private UISprite m_sprKaiGuanIcon;            // 开关按钮图标

    private bool m_bstart;

    private ETimer m_hideTimer = new ETimer();
    private ETimer m_RihtTimer = new ETimer();			// 右侧按钮组缩放计时器

    /// <summary>
    /// Target position written to m_tfRight on every frame. Only x is animated, and the y and z
    /// values here stay fixed.
    /// </summary>
    private Vector3 m_vRight = new Vector3(225, -133.8441f, 0);
    private Vector3 m_vBottom = new Vector3(0, -86, 0);
    private Vector3 m_text = new Vector3(-254.5f, 160, 5);
    /// <summary>
    /// Target position of the chat panel, written every frame by TickFunctionAreaScale. y moves
    /// down to 15 while hiding and back to 71.86183 while showing.
    /// </summary>
    private Vector3 m_vChat = new Vector3(480, 71.86183f, 5);

    private UISprite m_sprJianTou;                // 缩放按钮图标

    private UILabel m_noticeLabel;
    private UISprite m_noticeCircle;
    private UILabel m_noticeLabel2;
    private UISprite m_noticeCircle2;

    private UISprite m_sprGuaJiState;				// 挂机按钮状态图片
    /// <summary>
    /// Keys are EM_MODULES values cast to int. InitValue fills it with Dictionary.Add, which throws
    /// on a duplicate key, so each module may be added only once.
    /// </summary>
    private Dictionary<int, ModuleCell> m_ModuleList = new Dictionary<int, ModuleCell>();
    /// <summary>
    /// Non-top modules whose "buttonweight" type is 0. UpdateFunctionAreaSort lays them out from
    /// right to left along x.
    /// </summary>
    private List<ModuleCell> leftList = new List<ModuleCell>();
    /// <summary>
    /// Non-top modules whose "buttonweight" type is not 0. They stack upward along y.
    /// </summary>
    private List<ModuleCell> upList = new List<ModuleCell>();
    /// <summary>
    /// Gap in local units between neighbouring open buttons, used by both layouts: x = 540 - n*90
    /// for the left group and y = n*90 for the up group.
    /// </summary>
    private int space = 90;
    /// <summary>
    /// Target position for m_tfBottom. x runs from 0 (shown) to rightLimit (hidden).
    /// </summary>
    private Vector3 m_vLeft = new Vector3(0, 0, 0);
    /// <summary>
    /// Target position for m_tfUp. y runs from 0 (shown) to -400 (hidden).
    /// </summary>
    private Vector3 m_vUp = new Vector3(0, 0, 0);
    /// <summary>
    /// Target rotation of the switch icon. z runs from 180 (shown) to 0 (hidden).
    /// </summary>
    private Vector3 m_vAngle = new Vector3(0, 0, 0);
    /// <summary>
    /// Serves both as the hidden x of the left group and as the speed base of the slide. The left
    /// group and the base sprite move at rightLimit*3 = 3000 units per second, and the chat panel
    /// moves at 1000.
    /// </summary>
    private int rightLimit = 1000;
    /// <summary>
    /// x the base sprite snaps to once the left group has reached rightLimit during a hide.
    /// </summary>
    private int m_iRightLimit_Dadi = 2000;
    /// <summary>
    /// Target position of the base sprite. x moves between 404 (shown) and m_iRightLimit_Dadi
    /// (hidden), at the same speed as the left group.
    /// </summary>
    private Vector3 m_vDadi = new Vector3(404, -33, 3);

    private GameObject m_goBattleOrder; //阵型和自动战斗按钮
    private UICheckbox m_CheckAutoBattle; //是否自动打斗复选框

    private GameObject m_goJingJi;                 // 几率标志挡图片
    public GameObject m_goTask;		                // 当前任务界面
    private GameObject m_Dazuo;                       //打坐
    private GameObject m_Huodong;                     //活动
    private GameObject m_OpenActivity;                //开放活动
    private GameObject m_Shouchong;                  //首冲
    private GameObject m_goLiXianJingJi;             //离线竞技
    private GameObject m_Paihangbang;                //排行榜
    private GameObject m_QianDao;                    //签到
    private GameObject m_goKuaiSuWanCheng;           //快速完成
    private GameObject m_goChongZhiSongHaoLi;        //重置送好礼_prefab
    private GameObject m_goBati;                     //霸体按钮
    public GameObject m_goHell;                      //地
    public GameObject m_goSky;                      //天
    public GameObject m_goShou;                     //兽
    private GameObject m_goManManXiXingLu;          //满满兮兴录
    private GameObject m_goLeiJiDengLu;             //累計 登录
    private GameObject m_goDingHaiShenZhen;         //定海神针
    private GameObject m_goAllTopPartner;           //网络伙伴信息
    private GameObject m_goFriend;                  //好友按钮
    private GameObject m_goEmail;                   //邮箱按钮
    private GameObject m_goMap;                      //主界面地图Icon
    private GameObject m_goHaoyouDengAnNiu;          //主界面
    public GameObject m_goLun1;                      //轮回
    public GameObject m_goLun2;                      //轮回
    public GameObject m_goYou;
    private GameObject m_goAllMap;                      //主界面
    private GameObject m_goFunctionArea;              //功能区域
    private Transform m_tfSkill;                      //技能
    private UISprite m_activityAnim;

    public static Transform s_tfPartner; //伙伴按鈕
    public static Transform s_tfBag; //背包
    public static Transform s_tfKaiGuan;//开关
    private GameObject m_goRole;                        //1角色
    private GameObject m_goZhuLing;                     //珠灵
    private GameObject m_goBag;                        //2包裹
    private GameObject m_goPartner;                    //伙伴
    private GameObject m_goShop;                       //商店
    private GameObject m_goWing;                       //翅膀
    private GameObject m_goFaBao;                      //法宝
    private GameObject m_goSkill;                      //技能
    private GameObject m_goZhaoMu;                     //招募
    public PartnerHeadsBoard m_Partner;			  //左侧组队头像
    public bool IsOnce = true;
    private GameObject m_ObjChat;                       //界面左下角聊天对象

    #region MUIFriendBroad
    private UISprite m_sprDadi;     //底部底图
    #endregion
    /// <summary>
    /// The "globalconf" table, loaded in Awake. OpenBut and KuaiSuWanCheng read level thresholds
    /// and costs from it. InitFunctionArea and SetMapPos declare locals of the same name that hide
    /// this field.
    /// </summary>
    private Table temp;
    /// <summary>
    /// This flag and the other "isClick" flags let each Close…Animation method zero its highlight
    /// sprite only once. No shown code sets them back to false.
    /// </summary>
    private bool m_HuodongisClick;
    private bool isClick;
    private bool m_ShouchongisClick;
    /// <summary>
    /// Challenge id saved by SetJingJi and sent back by Finish1 when the challenge popup is
    /// answered.
    /// </summary>
    private long m_GUID;
    private bool m_goDingHaiShenZhenisClick;
	private bool m_LeiJiDengLuClick;
    private bool m_ManManXiXingLuisClick;

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // Must run first, because it fills every widget field and m_ModuleList that Start and
        // Reset use.
        InitValue();

        // BroadcastMessage reaches every component under this object that defines SetLabel or
        // SetLabelSize, including widgets found in InitValue. DontRequireReceiver stops the calls
        // from raising an error on objects that lack the method.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);

        UIAnchor anchor = transform.GetComponent<UIAnchor>();
        anchor.uiCamera = GameUI.Get().m_UICamera;

        // Loaded here so that it is ready before Reset calls OpenBut.
        temp = TableManager.Get().GetTableFrom("globalconf");
    }
    void Start()
    {
        // Registers this HUD with MainManager so other systems can reach it through m_Broad.
        MainManager.Get().m_Broad = this;
        m_goTips.SetActiveRecursively(false);
        SetChongzhiSprite();
        // MainChatLabel is assigned in InitValue during Awake. The check still protects against
        // that lookup having failed.
        if (ChatManager.Get().MainChatLabel != null)
        {
            ChatManager.Get().MainChatLabel.lineWidth = 390;
            ChatManager.Get().MainChatLabel.multiLine = true;
            ChatManager.Get().MainChatLabel.pivot = UIWidget.Pivot.TopLeft;
            ChatManager.Get().MainChatLabel.SetLabelSize(21.0f);
            ChatManager.Get().MainChatLabel.transform.localPosition = new Vector3(-295, 39, -3);
        }

        UISprite huan = transform.FindChild("M_center/bottom/plane/But(yonghuzhogxin)/Background").GetComponent<UISprite>();
        // For these two login types, the user-centre button is hidden by scaling its parent to
        // zero, which keeps it active. All other login types only get the "genghuanyonghu" sprite.
        if (LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.iasqytw)
        {
            huan.transform.parent.localScale = Vector3.zero;
        }
        else
        {
            huan.spriteName = "genghuanyonghu";
        }

        // InitModule sets m_eModule on every cell. UpdateFunctionAreaSort and SetNewFunctionButPos
        // compare that value against MODULES_SHOP, so InitModule must run before any layout.
        InitModule();
        // LoadMuster returns false until MusterManager has created its mbd board, and returns true
        // once it has moved the partner heads there.
        new LoadCommond(LoadMuster);
        // Splits the modules into leftList and upList. Calling this a second time would add every
        // module to the lists again.
        InitFunctionArea();
        MainManager.Get().Show(true);
    }

    /// <summary>
    /// Looks up the chat panel again on each call. It hides the panel by scaling it to zero rather
    /// than deactivating it, so its children stay active.
    /// </summary>
    public void CloseChatBroad(bool isShow)
    {
        m_ObjChat = transform.FindChild("M_center/bottom/plane/Chat").gameObject;
        if (isShow)
        {
            m_ObjChat.transform.localScale = Vector3.one;
        }
        else
        {
            m_ObjChat.transform.localScale = Vector3.zero;
        }

    }
    /// <summary>
    /// Each lookup assumes the child path exists. FindChild returns null for a missing path, and
    /// the chained GetComponent or gameObject then throws.
    /// </summary>
    void InitValue()
    {
        transform.FindChild("M_Right").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        transform.FindChild("M_top").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        transform.FindChild("M_center").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        transform.FindChild("M_Left").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        transform.FindChild("M_Bottom").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        transform.FindChild("M_center/Progress Bar").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;

        m_SliderExp = transform.FindChild("M_center/Progress Bar").GetComponent<UISlider>();
        // Moves the slider to this object's root after its anchor camera has been set, so it no
        // longer follows M_center.
        m_SliderExp.transform.parent = gameObject.transform;

        m_goTask = transform.FindChild("M_Left/left/Button(5task)").gameObject;

        m_goTips = transform.FindChild("Tips").gameObject;

        m_lblTips = m_goTips.transform.FindChild("Label").GetComponent<UILabel>();
        m_lblTips.SetLabel(GameUI.Get().m_MyFont, -2.0f);
        m_lblTips.SetLabelSize(22.0f);

        m_sprDadi = transform.FindChild("M_center/bottom/plane/b_but/SlicedSprite (dadi)").GetComponent<UISprite>();
        m_sprDadi.atlas = GameUI.Get().m_PubBGAtlas;
        m_sprDadi.spriteName = "dadi";
        m_sprDadi.MakePixelPerfect();

        m_ScreenTips = transform.FindChild("Label(ScreenTips)").GetComponent<UILabel>();
        m_ScreenTips.SetLabel(GameUI.Get().m_MyFont, -2.0f);
        m_ScreenTips.SetLabelSize(22.0f);
        // Red with zero alpha keeps the countdown label invisible until BattleBegin raises the
        // alpha.
        m_ScreenTips.color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
        m_ScreenTips.transform.localScale = new Vector3(66f, 66f, 1f);
        m_ScreenTipsColor = m_ScreenTips.color;

        // GameObject.Find searches the whole scene instead of only this object's children, so it
        // can match an object of the same path under another parent.
        m_goExit = GameObject.Find("M_top/Top/Button(4chubing)");

        m_goMap = transform.FindChild("M_top/Map/icon").gameObject;

        m_MapName = transform.FindChild("M_top/Map/Label").GetComponent<UILabel>();
        m_MapName.SetLabel(GameUI.Get().m_MyFont);

        m_MapPos = transform.FindChild("M_top/Map/Label(zuobiao)").GetComponent<UILabel>();
        m_MapPos.SetLabel(GameUI.Get().m_MyFont);
        m_MapPos.SetLabelSize(22f);
        // The coordinate label starts fully transparent. SetMapPos changes only its text, not its
        // alpha.
        m_MapPos.color = new Color(1, 1, 1, 0);

        m_goAllMap = transform.FindChild("M_top/Map").gameObject;

        m_lblOnlineTime = transform.FindChild("M_top/Top/top/But(1online)/Label").GetComponent<UILabel>();
        m_sprOnline = transform.FindChild("M_top/Top/top/But(1online)/bg/Background").GetComponent<UISprite>();
        m_lblOnLineCnt = transform.FindChild("M_top/Top/top/But(1online)/bg/Label").GetComponent<UILabel>();

        m_goOnline = transform.FindChild("M_top/Top/top/But(1online)/bg").gameObject;
        m_btBoxColliderOnline = transform.FindChild("M_top/Top/top/But(1online)").GetComponent<BoxCollider>();

        m_goKuaiSuWanCheng = transform.FindChild("M_top/Top/But(7kuaisuwancheng)").gameObject;

        m_tfRight = transform.FindChild("M_top/t_r_but");
        m_sprJianTou = transform.FindChild("M_top/t_r_but/Button(<)/Background").GetComponent<UISprite>();
        m_noticeLabel = transform.FindChild("M_top/t_r_but/Notice/Label").GetComponent<UILabel>();
        m_noticeCircle = transform.FindChild("M_top/t_r_but/Notice/Sprite (quan)").GetComponent<UISprite>();

        m_noticeLabel2 = transform.FindChild("M_top/t_r_but/Notice2/Label").GetComponent<UILabel>();
        m_noticeCircle2 = transform.FindChild("M_top/t_r_but/Notice2/Sprite (quan)").GetComponent<UISprite>();

        m_tfBottom = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane");
        m_tfUp = transform.FindChild("M_center/bottom/plane/b_but/Up/UpPlane");
        m_sprKaiGuanIcon = transform.FindChild("M_center/bottom/plane/b_but/Button(kaiguan)/Background").GetComponent<UISprite>();
        s_tfKaiGuan = transform.FindChild("M_center/bottom/plane/b_but/Button(kaiguan)");

        m_goBattleOrder = transform.FindChild("M_Right/right/battleOrder").gameObject;
        m_Dazuo = transform.FindChild("M_Left/But(3dazuo)").gameObject;
        m_Huodong = transform.FindChild("M_top/Top/But(3huodong)").gameObject;
        m_OpenActivity = transform.FindChild("M_top/Top/top/Button(Kaifuhudong)").gameObject;
        m_Shouchong = transform.FindChild("M_top/Top/top/But(ShouChong)").gameObject;
        m_goChongZhiSongHaoLi = transform.FindChild("M_top/Top/top/But(8chongzhituisong)").gameObject;
        m_goLiXianJingJi = transform.FindChild("M_center/bottom/plane/b_but/Up/UpPlane/But(6lixianJingji)").gameObject;
        m_Paihangbang = transform.FindChild("M_center/bottom/plane/b_but/Up/UpPlane/But(8paihangbang)").gameObject;
        m_CheckAutoBattle = transform.FindChild("M_Right/right/battleOrder/Button(followBattle)").GetComponent<UICheckbox>();
        m_activityAnim = transform.FindChild("M_top/Top/But(3huodong)/Sprite (schong1)").GetComponent<UISprite>();
        ChatManager.Get().MainChatLabel = transform.FindChild("M_center/bottom/plane/Chat/Label").GetComponent<UILabel>();
        m_QianDao = transform.FindChild("M_top/Top/But(5qiandao)").gameObject;

        m_goGuaJi = transform.FindChild("M_top/Top/Button(1guaji)").gameObject;
        m_sprGuaJiState = m_goGuaJi.transform.FindChild("Background").GetComponent<UISprite>();
        m_Partner = transform.FindChild("M_Left/Item").GetComponent<PartnerHeadsBoard>();
        m_goHell = transform.FindChild("M_top/ActivityTiShi/Button(1di)").gameObject;
        m_goSky = transform.FindChild("M_top/ActivityTiShi/Button(2tian)").gameObject;
        m_goShou = transform.FindChild("M_top/ActivityTiShi/Button(3shou)").gameObject;
        m_goJingJi = transform.FindChild("M_top/ActivityTiShi/Button(challenge)").gameObject;

        m_goFriend = transform.FindChild("M_top/ActivityTiShi/Button(you)").gameObject;
        m_goEmail = transform.FindChild("M_top/ActivityTiShi/Button(email)").gameObject;
        m_goLun1 = transform.FindChild("M_top/ActivityTiShi/Button(lun1)").gameObject;
        m_goLun2 = transform.FindChild("M_top/ActivityTiShi/Button(lun2)").gameObject;
        // Resolves the same path as m_goFriend, so both fields point to one object.
        m_goYou = transform.FindChild("M_top/ActivityTiShi/Button(you)").gameObject;
        m_goBati = transform.FindChild("M_top/Top/But(4Bati)").gameObject;
        m_goManManXiXingLu = transform.FindChild("M_top/Top/top/Button(lianxulogin)").gameObject;
        m_goLeiJiDengLu = transform.FindChild("M_top/Top/top/Button(leijilogin)").gameObject;
        m_goDingHaiShenZhen = transform.FindChild("M_top/Top/But(dinghaishenzhen)").gameObject;
        m_goAllTopPartner = transform.FindChild("M_top/Top/top").gameObject;
        
        m_goHaoyouDengAnNiu = transform.FindChild("M_top/t_r_but").gameObject;

        m_goRole = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(1role)").gameObject;
        m_goFunctionArea = transform.FindChild("M_center/bottom/plane/b_but").gameObject;

        s_tfPartner = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(4lead)");
        s_tfBag = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(2bag)");
        m_goZhuLing = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(6zhuling)").gameObject;
        m_goShop = transform.FindChild("M_center/bottom/plane/b_but/But(7shop)").gameObject;
        m_goWing = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(5chibang)").gameObject;
        m_goFaBao = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)").gameObject;
        m_goSkill = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)").gameObject;
        m_goZhaoMu = transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(5zhaomu)").gameObject;
        m_goBag = s_tfBag.gameObject;
        m_goPartner = s_tfPartner.gameObject;
        m_ObjChat = transform.FindChild("M_center/bottom/plane/Chat").gameObject;
        // Each small activity button is registered under its type before LittleButManager.Init
        // runs on the full set.
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_SKY, m_goSky.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_HELL, m_goHell.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_XIANG, m_goShou.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_DOU, m_goJingJi.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_FRIEND, m_goFriend.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_EMAIL, m_goEmail.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_LUN1, m_goLun1.GetComponent<LittleButton>());
        LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_LUN2, m_goLun2.GetComponent<LittleButton>());
		LittleButManager.Get().Init();
        
        // Registers the GameObjects that each newcomer-guide step targets. Each m_Dic entry for
        // the step numbers used here must already exist in NewComerGuideManager, or the indexer
        // throws.
        NewComerGuideManager.Get().m_Dic[25].Add(1, m_goGuaJi);
        NewComerGuideManager.Get().m_Dic[41].Add(1, transform.FindChild("M_top/Map/icon/Button(map)").gameObject);
        // Most steps from here on use the switch button as target 1 and the function area as
        // target 2, which gives the guide both the button to press and the area it opens.
        NewComerGuideManager.Get().m_Dic[28].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[27].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[31].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[8].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[24].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[19].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[15].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[20].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[14].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[18].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[26].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[29].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[39].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[30].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[32].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[33].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[36].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[37].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[40].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[35].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);
        NewComerGuideManager.Get().m_Dic[38].Add(1, m_sprKaiGuanIcon.transform.parent.gameObject);

        NewComerGuideManager.Get().m_Dic[38].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[35].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[40].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[37].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[36].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[33].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[32].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[30].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[39].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[29].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[27].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[31].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[8].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[24].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[19].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[20].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[18].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[28].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[14].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[22].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[15].Add(2, m_goFunctionArea);
        // Step 23 only gets the function area as target 2.
        NewComerGuideManager.Get().m_Dic[23].Add(2, m_goFunctionArea);
        NewComerGuideManager.Get().m_Dic[26].Add(2, m_goFunctionArea);
        // Step 13 matches the sign module's m_iCondition in InitModule, and step 21 below matches
        // the first-charge module's condition.
        NewComerGuideManager.Get().m_Dic[13].Add(1, m_QianDao);

        NewComerGuideManager.Get().m_Dic[43].Add(1, m_goExit);
        
        GameObject go = GameUI.Get().m_UICamera.transform.FindChild("Anchor").gameObject;
        NewComerGuideManager.Get().m_Dic[21].Add(1, m_Shouchong);
        
        // Each key is one EM_MODULES value, and the cells become the buttons that InitModule,
        // InitFunctionArea and the layout code work with.
        m_ModuleList.Add((int)EM_MODULES.MODULES_ROLE, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(1role)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_BAG, s_tfBag.GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_PARTNER, s_tfPartner.GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_RECRUIT, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(5zhaomu)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_SKILL, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_SPIRIT, transform.FindChild("M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_SHOP, transform.FindChild("M_center/bottom/plane/b_but/But(7shop)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_SET, transform.FindChild("M_center/bottom/plane/b_but/Up/UpPlane/But(9set)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_CHALLENGE, m_goLiXianJingJi.GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_WING, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(5chibang)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_FABAO, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_LOGIN, m_goLeiJiDengLu.GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_ONLINE, transform.FindChild("M_top/Top/top/But(1online)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_REPLENISH, transform.FindChild("M_top/Top/top/But(8chongzhituisong)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_FIRSTCHARGE, m_Shouchong.GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_CONTINUE, transform.FindChild("M_top/Top/top/Button(lianxulogin)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_SIGN, transform.FindChild("M_top/Top/But(5qiandao)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_ZHU, transform.FindChild("M_center/bottom/plane/b_but/Left/LeftPlane/But(6zhuling)").GetComponent<ModuleCell>());
        m_ModuleList.Add((int)EM_MODULES.MODULES_RANK, m_Paihangbang.GetComponent<ModuleCell>());
    }

    /// <summary>
    /// These getters return localPosition, which is relative to the button's parent. For the
    /// buttons under LeftPlane, that parent itself moves with the function-area slide.
    /// </summary>
    public Vector3 GetRolePosition()
    {
        return m_goRole.transform.localPosition;
    }

    public Vector3 GetPartnerPosition()
    {
        return m_goPartner.transform.localPosition;
    }

    public Vector3 GetBagPosition()
    {
        return m_goBag.transform.localPosition;
    }

    public Vector3 GetFaBaoPosition()
    {
        return m_goFaBao.transform.localPosition;
    }

    public Vector3 GetShopPosition()
    {
        return m_goShop.transform.localPosition;
    }

    public Vector3 GetZhuLingPosition()
    {
        return m_goZhuLing.transform.localPosition;
    }

    public Vector3 GetWingPosition()
    {
        return m_goWing.transform.localPosition;
    }

    public Vector3 GetZhaoMuPosition()
    {
        return m_goZhaoMu.transform.localPosition;
    }

    public Vector3 GetSkillPosition()
    {
        return m_goSkill.transform.localPosition;
    }

    /// <summary>
    /// Returns false until MusterManager's mbd board exists. Once it does, it parents the partner
    /// heads under that board at (40, -150, 0).
    /// </summary>
    bool LoadMuster()
    {
        if (MusterManager.Get().mbd == null)
            return false;
        m_Partner.transform.parent = MusterManager.Get().mbd.transform;
        m_Partner.transform.localPosition = new Vector3(40, -150, 0);
        return true;
    }

    public UIAtlas GetAtlas()
    {
        return m_activityAnim.atlas;
    }
    #region 界面信息的刷新

    /// <summary>
    /// 界面刷新
    /// </summary>
    public void Reset()
    {
        // Order matters: module states are refreshed by CheckState and OpenBut first, and
        // UpdateFunctionAreaSort runs last so the layout uses the final m_bIsOpen values.
        SetExp();

        m_bRightIBeginHide = true;

        m_goTips.SetActiveRecursively(false);

        // Also clears the stored challenge id, because guid falls back to its default of 0.
        SetJingJi(false);

        SetMapName();
        CheckDongTianBut();

        if (null != FriendManager.Get().frdBroad)
        {
            FriendManager.Get().frdBroad.InitClose();
        }

        // Every module rechecks its open state and drops its bubble and exclamation marker.
        foreach (ModuleCell info in m_ModuleList.Values)
        {
            info.CheckState();
            info.BubbleClose();
            info.TanHaoClose();
        }


        // The false branch opens or closes the level-gated modules directly, without the
        // first-open path.
        OpenBut(false);
        SetEmailNotice(0);
        UpdateFunctionAreaSort();
    }


    /// <summary>
    /// 设置主角经验条
    /// </summary>
    public void SetExp()
    {
        // The float cast forces floating-point division. For example, 300 of 1200 exp gives a
        // slider value of 0.25.
        m_SliderExp.sliderValue = (float)GameMain.m_sGameMain.m_Me.GetCurExp() / GameMain.m_sGameMain.m_Me.GetNeedExp();
    }
        
    /// <summary>
    /// 设置主界面下方Tips框中的内容
    /// </summary>
    /// <param name="TipsID">显示信息的ID</param>
    public static void SetTipsByID(int TipsID, bool isShow)
    {
        string content = string.Empty;
        SetTipsByContent(content, isShow);
    }

    /// <summary>
    ///设置主界面下方Tips框中的内容
    /// </summary>
    /// <param name="content">显示信息的内容</param>
    public static void SetTipsByContent(string content, bool isShow)
    {

    }

    #endregion

    #region 每帧调用的

    //////////////////////////////////////////////////////////////////////////
    //每帧调用

    void Update()
    {
        // Trace after BattleBegin: ticks take the counter to 2, 1, 0 and then -1. The -1 tick ends
        // the countdown, hides the label through its alpha, and lifts the operation block.
        if (m_bIsBegin)
        {
            if (s_Timer.TimePass(1))
            {
                m_iCntDown--;
                if (m_iCntDown > 0)
                {
                    m_ScreenTips.text = string.Empty;
                }
                else if (m_iCntDown == 0)
                {
                    m_ScreenTips.text = string.Empty;
                }
                else
                {
                    m_bIsBegin = false;
                    s_Timer.Stop();
                    m_ScreenTipsColor.a = 0.0f;
                    m_ScreenTips.color = m_ScreenTipsColor;
                    // Releases the block that BattleBegin placed with ForbidOtherOperate.
                    ForbidOperate.Get().ForbidOtherOperate(m_ScreenTips.gameObject, false);
                }
            }
        }

        // Both slide animations run on every frame, whether or not a battle countdown is active.
        TickHideButs();
        TickFunctionAreaScale();
    }

    #endregion

    #region 战斗部分代码

    /// <summary>
    /// 战斗开始时中间显示3、2、1
    /// </summary>
    public static void BattleBegin()
    {
        // Stopping before starting restarts the timer even when a countdown is already running.
        // Calling BattleBegin again therefore starts over at 3.
        s_Timer.Stop();
        s_Timer.Start();

        m_bIsBegin = true;
        m_ScreenTipsColor.a = 1.0f;
        m_iCntDown = 3;
        m_ScreenTips.color = m_ScreenTipsColor;
        m_ScreenTips.text = string.Empty;
        // Blocks other operations until Update releases the block after the countdown.
        ForbidOperate.Get().ForbidOtherOperate(m_ScreenTips.gameObject, true);
        // z = -100 draws the countdown in front of the rest of the HUD at the screen centre.
        m_ScreenTips.transform.localPosition = new Vector3(0f, 0f, -100f);
    }

    #endregion

    #region 公开提供的对系统显示的设置

    /// <summary>
    /// 设置退出按钮显示状态
    /// </summary>
    /// <param name="isShow"></param>
    public void SetExitButton(bool isShow)
    {
        m_goExit.SetActiveRecursively(isShow);
    }

    /// <summary>
    /// When asked to show, the panel appears only if a helpful partner exists or any slot in
    /// m_GeneralArrangeList is non-zero. In that case auto-battle is also checked. When neither
    /// holds, the panel keeps its current state.
    /// </summary>
    public void SetBattleOrderbut(bool isShow)
    {
        if (isShow)
        {
            if (HelpfulPartnerManager.Get().HasHelpfulPartner())
            {
                m_goBattleOrder.SetActiveRecursively(true);
                m_CheckAutoBattle.isChecked = true;
            }
            else
            {
                foreach (int id in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList)
                {
                    if (id != 0)
                    {
                        m_goBattleOrder.SetActiveRecursively(true);
                        m_CheckAutoBattle.isChecked = true;
                        break;
                    }
                }
            }
        }
        else
        {
            m_goBattleOrder.SetActiveRecursively(false);
        }
    }

    //打坐
    public void SetDazuoBut(bool isShow)
    {
        if (m_Dazuo != null)
        {
            m_Dazuo.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// Only the first call zeroes the highlight sprite's alpha, and later calls do nothing because
    /// m_HuodongisClick stays true.
    /// </summary>
    public void CloseHuodongAnimation()
    {
        if (!m_HuodongisClick)
        {
            m_Huodong.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            m_HuodongisClick = true;
        }
    }

    public void SetHuodongBut(bool isShow)
    {
        if (m_Huodong != null)
        {
            m_Huodong.SetActiveRecursively(isShow);
        }
    }

    public void SetOpenActivityBut(bool isShow)
    {
        if (m_OpenActivity != null)
        {
            m_OpenActivity.SetActiveRecursively(isShow);
        }
    }

    public void CloseHaoLiAnimation()
    {
        if (!isClick)
        {
            m_goChongZhiSongHaoLi.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            isClick = true;
        }
    }

    public void SetChongZhiSongHaoLi(bool isShow)
    {
        if (m_goChongZhiSongHaoLi != null)
        {
            m_goChongZhiSongHaoLi.SetActiveRecursively(isShow);
        }
    }

    public void CloseShouchongAnimation()
    {
        if (!m_ShouchongisClick)
        {
            m_Shouchong.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            m_ShouchongisClick = true;
        }
    }

    public void SetShouchongBut(bool isShow)
    {
        if (m_Shouchong != null)
        {
            m_Shouchong.SetActiveRecursively(isShow);
        }
    }

    public void SetPaihangbangBut(bool isShow)
    {
        if (m_goLiXianJingJi != null)
        {
            m_goLiXianJingJi.SetActiveRecursively(isShow);
        }
    }

    public void SetPaihangbang8But(bool isShow)
    {
        if (m_Paihangbang != null)
        {
            m_Paihangbang.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// Hides the group by moving it to x = 50000 and disabling each UIPanel under it, instead of
    /// deactivating it. Showing puts it back at the origin and enables the panels again.
    /// </summary>
    public void SetAllTopBut(bool isShow)
    {
        if (m_goAllTopPartner != null)
        {
            m_goAllTopPartner.transform.localPosition = isShow ? Vector3.zero : new Vector3(50000, 0, 0);
            foreach (UIPanel panel in m_goAllTopPartner.GetComponentsInChildren<UIPanel>())
            {
                panel.enabled = isShow;
            }
        }
    }

    public void SetMapTiaoXian(bool isEnable)
    {
    }

    public void SetMapIcon(bool isShow)
    {
        if (m_goMap != null)
        {
            m_goMap.SetActive(isShow);
        }
    }

    public void SetShowMapName(bool isShow)
    {
        if (m_goAllMap != null)
        {
            m_goAllMap.SetActive(isShow);
        }
    }

    public void SetHaoyouDengAnNiu(bool isShow)
    {
        if (m_goHaoyouDengAnNiu != null)
        {
            m_goHaoyouDengAnNiu.SetActive(isShow);
        }
    }

    /// <summary>
    /// Both notice badges mirror the same count. A count of zero or less blanks their text and
    /// makes the circles transparent.
    /// </summary>
    public void SetEmailNotice(int count)
    {
        if (count > 0)
        {
            m_noticeLabel.text = count.ToString();
            m_noticeCircle.alpha = 1;
            m_noticeLabel2.text = count.ToString();
            m_noticeCircle2.alpha = 1;
            m_goEmail.SetActiveRecursively(false);
        }
        else
        {
            m_noticeLabel.text = string.Empty;
            m_noticeCircle.alpha = 0;
            m_noticeLabel2.text = string.Empty;
            m_noticeCircle2.alpha = 0;
            m_goEmail.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// 设置底图名字
    /// </summary>
    public void SetMapName()
    {
        if (m_MapName != null)
        {
            m_MapName.text = GameMain.m_sGameMain.m_CurSceneChineseName;
        }
    }

    /// <summary>
    /// 设置底图坐标
    /// </summary>
    public void SetMapPos()
    {
        if (m_MapPos != null)
        {
            // temp here is a local Vector3 that hides the table field of the same name.
            Vector3 temp = GameMain.m_sGameMain.m_Me.GetPosition();
            Vector3 mapSize = GameMain.m_sGameMain.m_SceneSize;
            // The map origin is at the scene centre, so half the scene size is added and 0.5 is
            // added before the int cast. Example: x = -10 with a size of 200 gives -10 + 100 + 0.5
            // = 90.5, which truncates to 90. The cast truncates toward zero, so this rounding
            // holds only for non-negative sums.
            m_MapPos.text = (int)(temp.x + mapSize.x * 0.5f + 0.5f) + ":" + (int)(temp.z + mapSize.z * 0.5f + 0.5f);
        }
    }

    /// <summary>
    /// 设置挂机状态
    /// </summary>
    /// <param name="IsGuaJiZhong">指定挂机状态</param>
    public void ChangeGuaJiState(bool IsGuaJiZhong)
    {
        if (m_sprGuaJiState != null)
        {
            if (IsGuaJiZhong)
            {
                m_sprGuaJiState.spriteName = "guajiSelect";
            }
            else
            {
                m_sprGuaJiState.spriteName = "guaji";
            }
            m_sprGuaJiState.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 设置在线按钮显示
    /// </summary>
    /// <param name="isShow">是否显示</param>
    public void SetOnlineBut(bool isShow)
    {
        // Scales the bg object's parent, so the whole online button hides or shows together.
        if (m_goOnline != null)
        {
            if (isShow)
            {
                m_goOnline.transform.parent.localScale = Vector3.one;
            }
            else
            {
                m_goOnline.transform.parent.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// 设置在线倒计时时间
    /// </summary>
    /// <param name="TimeSpan">时间间隔</param>
    public void SetOnlineTime(int TimeSpan)
    {
        if (m_lblOnlineTime != null)
        {
            // The remaining claim count is refreshed on every call, whatever the state.
            m_lblOnLineCnt.text = MainManager.Get().m_OnLineAwardRemainNum.ToString();
            if (TimeSpan > 0)
            {
                if (m_btBoxColliderOnline.enabled || !m_lblOnlineTime.enabled || m_btBoxColliderOnline.gameObject.active)
                {
                    m_btBoxColliderOnline.enabled = false;
                    m_lblOnlineTime.enabled = true;
                    m_sprOnline.color = m_common;
                }
                m_goOnline.transform.localScale = tempOldScale;
                
                // The seconds value is multiplied by 1000 before it goes to TimeFormat.
                m_lblOnlineTime.text = BufferBroad.Get().TimeFormat(TimeSpan * 1000);
            }
            else if (TimeSpan <= 0 && m_sprOnline != null)
            {
                // After the last award, the button object is deactivated and stays at the rest
                // scale.
                if (MainManager.Get().m_LastOnLineAward)
                {
                    if (m_btBoxColliderOnline.enabled || !m_lblOnlineTime.enabled || m_btBoxColliderOnline.gameObject.active)
                    {
                        m_btBoxColliderOnline.enabled = false;
                        m_lblOnlineTime.enabled = false;
                        m_sprOnline.color = m_common;
                        m_btBoxColliderOnline.gameObject.SetActiveRecursively(false);
                    }
                    m_goOnline.transform.localScale = tempOldScale;
                }
                else
                {
                    // When entering the claimable state, the pulse restarts from the rest scale
                    // with isMax false, so its first step grows past 1 and flips to shrinking at
                    // once.
                    if (!m_btBoxColliderOnline.enabled || m_lblOnlineTime.enabled || !m_btBoxColliderOnline.gameObject.active)
                    {
                        m_btBoxColliderOnline.enabled = true;
                        m_sprOnline.color = m_faGuang;
                        m_lblOnlineTime.enabled = false;
                        isMax = false;
                        tempScale = tempOldScale;
                        m_btBoxColliderOnline.gameObject.SetActiveRecursively(true);
                    }
                    if (!isMax)
                    {
                        // Scale changes by 1.2/1.5 = 0.8 per second. At 60 fps that is about
                        // 0.0133 per frame, so shrinking from about 1.013 to 0.8 takes roughly 16
                        // frames.
                        tempScale.x += (1.2f * Time.deltaTime) / 1.5f;
                        tempScale.y += (1.2f * Time.deltaTime) / 1.5f;
                        tempScale.z = 1;
                        m_goOnline.transform.localScale = tempScale;
                        if (tempScale.x >= 1f)
                        {
                            isMax = true;
                        }
                    }
                    else
                    {
                        tempScale.x -= (1.2f * Time.deltaTime) / 1.5f;
                        tempScale.y -= (1.2f * Time.deltaTime) / 1.5f;
                        tempScale.z = 1;
                        m_goOnline.transform.localScale = tempScale;
                        if (tempScale.x <= 0.8f)
                        {
                            isMax = false;
                        }
                    }
                }
            }
        }
    }
    //隐藏底部和上面的按钮
    public void SetHideButs()
    {
        // Only flips the flag. TickFunctionAreaScale moves the function area toward the new state
        // over the next frames.
        s_bBeginHide = !s_bBeginHide;
    }

    public void ImmediateHideButs()
    {
        // Sets the hide flag instead of toggling it. The slide itself still plays out frame by
        // frame in TickFunctionAreaScale.
        s_bBeginHide = true;
        m_vBottom = new Vector3(0, -86, 0);
    }

    public void SetHideRightButs()
    {
        m_bRightIBeginHide = !m_bRightIBeginHide;
    }

    /// <summary>
    /// Moves the right group at 675 units per second. The 160-unit trip between 65 and 225 takes
    /// about 0.24 s. The check reads the transform's current x, so the last step can overshoot for
    /// one frame before the snap. The arrow sprite is set again on every frame the group rests at
    /// an end.
    /// </summary>
    void TickHideButs()
    {
        if (m_bRightIBeginHide)
        {
            if (m_tfRight.localPosition.x < 225)
            {
                m_vRight.x += 675 * Time.deltaTime;
            }
            else
            {
                m_vRight.x = 225;
                m_sprJianTou.spriteName = "shousuo (1)";
                m_sprJianTou.MakePixelPerfect();
            }
        }
        else
        {
            if (m_tfRight.localPosition.x > 65f)
            {
                m_vRight.x -= 675 * Time.deltaTime;
            }
            else
            {
                m_vRight.x = 65f;
                m_sprJianTou.spriteName = "shousuo (2)";
                m_sprJianTou.MakePixelPerfect();
            }
        }

        m_tfRight.localPosition = m_vRight;
    }

    /// <summary>
    /// For each module whose m_IsTop is false, the row named by its int id in "buttonweight"
    /// supplies its direction ("type") and its sort weight. Top modules are left out of both lists
    /// and are never moved by the layout code.
    /// </summary>
    void InitFunctionArea()
    {
        Table temp = TableManager.Get().GetTableFrom("buttonweight");
        foreach (int key in m_ModuleList.Keys)
        {
            EM_MODULES module = (EM_MODULES)key;
            if (!m_ModuleList[(int)module].m_IsTop)
            {
                m_ModuleList[(int)module].m_iDir = System.Convert.ToInt32(temp.GetIniData(((int)module).ToString(), "type"));
                m_ModuleList[(int)module].m_iWeight = System.Convert.ToInt32(temp.GetIniData(((int)module).ToString(), "weight"));

                if (m_ModuleList[(int)module].m_iDir == 0)
                {
                    leftList.Add(m_ModuleList[(int)module]);
                }
                else
                {
                    upList.Add(m_ModuleList[(int)module]);
                }
            }
        }
    }

    /// <summary>
    /// Both lists are sorted by ascending weight. Open left buttons get x = 540, 450, 360 … in that
    /// order, except the shop, which is pinned at 759.5995 and does not take a slot. Open up
    /// buttons get y = 0, 90, 180 …. Closed buttons are parked at 10000 on their axis.
    /// </summary>
    public void UpdateFunctionAreaSort()
    {
        // List.Sort is not stable, so buttons with equal weights may swap order between calls.
        leftList.Sort(compare);
        upList.Sort(compare);

        int openTime = 0;
        m_tfBottom.parent.localPosition = new Vector3(222f, 0, 0);
        for (int i = 0; i < leftList.Count; ++i)
        {
            if (leftList[i].m_bIsOpen)
            {
                if (leftList[i].m_eModule == EM_MODULES.MODULES_SHOP)
                {
                    leftList[i].transform.localPosition = new Vector3(759.5995f, 0, 0);
                    // An open shop also pulls the whole left container from x = 222 to 135.2.
                    // Without an open shop, the line above leaves it at 222.
                    m_tfBottom.parent.localPosition = new Vector3(135.2f, 0, 0);
                }
                else
                {
                    leftList[i].transform.localPosition = new Vector3(540 - openTime * space, 0, 0);
                    openTime++;
                }
            }
            else
            {
                leftList[i].transform.localPosition = new Vector3(10000, 0, 0);
            }
        }

        int openUpTime = 0;
        for (int i = 0; i < upList.Count; ++i)
        {
            if (upList[i].m_bIsOpen)
            {
                upList[i].transform.localPosition = new Vector3(0, 0 + openUpTime * space, 0);
                openUpTime++;
            }
            else
            {
                upList[i].transform.localPosition = new Vector3(0, 10000, 0);
            }
        }
    }
    /// <summary>
    /// Orders by ascending m_iWeight through comparisons rather than subtraction, so extreme
    /// weights cannot overflow the result.
    /// </summary>
    int compare(ModuleCell left, ModuleCell right)
    {
        if (left.m_iWeight < right.m_iWeight)
        {
            return -1;
        }
        else if (left.m_iWeight > right.m_iWeight)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Finds the slot a newly opened module takes among the buttons already open, without moving
    /// the others. Example on the left side: open weights 10 and 30 plus a new 20 sort to 10, 20,
    /// 30, so the new button's index is 1 and x = 540 - 90 = 450.
    /// </summary>
    public void SetNewFunctionButPos(ModuleCell newFunction)
    {
        List<ModuleCell> list = new List<ModuleCell>();
        list.Add(newFunction);

        // m_iDir uses the same 0-means-left rule as InitFunctionArea.
        if (newFunction.m_iDir == 0)
        {
            for (int i = 0; i < leftList.Count; ++i)
            {
                if (leftList[i].m_bIsOpen)
                {
                    list.Add(leftList[i]);
                }
            }

            list.Sort(compare);

            int openTime = 0;

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_eModule == newFunction.m_eModule)
                {
                    if (list[i].m_eModule == EM_MODULES.MODULES_SHOP)
                    {
                        newFunction.transform.localPosition = new Vector3(759.5995f, 0, 0);
                        break;
                    }
                    else
                    {
                        newFunction.transform.localPosition = new Vector3(540 - openTime * space, 0, 0);
                    }
                }
                openTime++;
            }
        }
        else
        {
            for (int i = 0; i < upList.Count; ++i)
            {
                if (upList[i].m_bIsOpen)
                {
                    list.Add(upList[i]);
                }
            }

            list.Sort(compare);

            int openTime = 0;

            // On the up side the slot index maps directly to y = index * 90.
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_eModule == newFunction.m_eModule)
                {
                    newFunction.transform.localPosition = new Vector3(0, 0 + openTime * space, 0);
                }
                openTime++;
            }
        }
    }

    /// <summary>
    /// Each part moves toward the target for s_bBeginHide, and all five transforms are written on
    /// every frame. At these speeds, the left group (1000 units at 3000/s), the up group (400 at
    /// 1200/s) and the 180-degree turn of the switch icon (at 540/s) each take about a third of a
    /// second. The chat panel's 56.86-unit move takes about 0.06 s.
    /// </summary>
    void TickFunctionAreaScale()
    {
        if (s_bBeginHide)
        {
            if (m_tfBottom.localPosition.x < rightLimit)
            {
                m_vLeft.x += rightLimit * 3 * Time.deltaTime;
                m_vDadi.x += rightLimit * 3 * Time.deltaTime;
            }
            else
            {
                m_vLeft.x = rightLimit;
                m_vDadi.x = m_iRightLimit_Dadi;
            }
            if (m_vChat.y > 15f)
            {
                m_vChat.y -= rightLimit * Time.deltaTime;
            }
            else
            {
                m_vChat.y = 15f;
            }

            if (m_tfUp.localPosition.y > -400)
            {
                m_vUp.y -= 1200 * Time.deltaTime;
            }
            else
            {
                m_vUp.y = -400f;
            }

            // Unity reports eulerAngles in the 0–360 range, so a tiny negative overshoot would
            // read close to 360. The extra check on m_vAngle stops the rotation at 0 even then.
            if (m_sprKaiGuanIcon.transform.eulerAngles.z > 0 && m_vAngle.z>0)
            {
                m_vAngle.z -= 540 * Time.deltaTime;
            }
            else
            {
                m_vAngle.z = 0;
                // The closed state is reported only when the rotation has finished, not when the
                // slide starts.
                s_bCurFuncAreaState = false;
            }
        }
        else
        {
            if (m_tfBottom.localPosition.x > 0)
            {
                m_vLeft.x -= rightLimit*3 * Time.deltaTime;
                m_vDadi.x -= rightLimit*3 * Time.deltaTime;
            }
            else
            {
                m_vLeft.x = 0f;
                m_vDadi.x = 404f;
            }
            if (m_vChat.y < 71.86183f)
            {
                m_vChat.y += rightLimit * Time.deltaTime;
            }
            else
            {
                m_vChat.y =  71.86183f;
            }

            if (m_tfUp.localPosition.y < 0)
            {
                m_vUp.y += 1200 * Time.deltaTime;
            }
            else
            {
                m_vUp.y = 0f;
            }

            if (m_sprKaiGuanIcon.transform.eulerAngles.z < 180 && m_vAngle.z < 180)
            {
                m_vAngle.z += 540 * Time.deltaTime;
            }
            else
            {
                m_vAngle.z = 180;
                s_bCurFuncAreaState = true;
            }
        }
        // Writing the targets on every frame means any change made elsewhere to these transforms'
        // positions, or to the switch icon's rotation, is overwritten on the next Update.
        m_sprDadi.transform.localPosition = m_vDadi;
        m_ObjChat.transform.localPosition = m_vChat;
        m_tfBottom.localPosition = m_vLeft;
        m_tfUp.localPosition = m_vUp;
        m_sprKaiGuanIcon.transform.eulerAngles = m_vAngle;
    }

    #endregion

    //////////////////////////////////////////////////////////////////////////
    //公开控制模块按钮显示状态
    public void SetGuaJiBut(bool isShow)
    {
        m_goGuaJi.SetActiveRecursively(isShow);
    }

    public void SetHell(bool isShow)
    {
        if (m_goHell != null)
        {
            m_goHell.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// Keeps the challenge id so Finish1 can send it back later. Hiding with the default argument
    /// resets it to 0.
    /// </summary>
    public void SetJingJi(bool isShow,long guid =0)
    {
        m_GUID = guid;
        m_goJingJi.SetActiveRecursively(isShow);
    }
    /// <summary>
    /// Shows a two-button horizontal popup that blocks other operations. Finish1 is registered as
    /// m_Function2.
    /// </summary>
    public void AcceptSerChallenge()
    {
        Deploy info = new Deploy();
        info.m_bIsFoibidOtherOperate = true;
        info.m_sCenterNotice = GameUI.Get().GetDicText(34037);
        info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        info.m_sButText1 = GameUI.Get().GetDicText(25016);
        info.m_sButText2 = GameUI.Get().GetDicText(25017);
        info.m_Function2 = Finish1;
        Popbox2Manager.Get().Show(info, true);
    }

    void Finish1(bool s)
    {
        // Sends the id stored by SetJingJi, with type 0 and result 0.
        SendAcceptChallengeMsg msg = new SendAcceptChallengeMsg();
        msg.m_type = 0;
        msg.m_Guid = m_GUID;
        msg.m_Res = 0;
        msg.Send();
    }

    public void SetActivityBtn(bool show)
    {
    }

    public void SetQianDao(bool IsShow)
    {
        if (m_QianDao != null)
        {
            m_QianDao.SetActive(IsShow);
        }
    }
    /// <summary>
    /// Shows or hides the sign button's highlight by setting its child sprite's alpha to 1 or 0.
    /// </summary>
    public void SetQianDaoEffect(bool IsShow)
    {
        if (m_QianDao != null)
        {
            if (IsShow)
            {
                m_QianDao.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                m_QianDao.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            }
        }
    }
    

    public void SetChongzhiSprite()
    {
    }
    public void SetBati(bool IsShow)
    {
        if (m_goBati != null)
        {
            m_goBati.SetActiveRecursively(IsShow);
        }
    }
    /// <summary>
    /// Like the other Close…Animation methods, this zeroes the highlight only on its first call.
    /// </summary>
    public void CloseDingHaiShenZhenAnimation()
    {
        if (!m_goDingHaiShenZhenisClick)
        {
            m_goDingHaiShenZhen.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            m_goDingHaiShenZhenisClick = true;
        }
    }
    public void SetDingHaiShenZhenBut(bool IsShow)
    {
        if (m_goDingHaiShenZhen != null)
        {
            m_goDingHaiShenZhen.SetActiveRecursively(IsShow);
        }
    }
	public void CloseLeiJiDengLuAnimation()
    {
        if (!m_LeiJiDengLuClick)
        {
            m_goLeiJiDengLu.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            m_LeiJiDengLuClick = true;
        }
    }
    public void SetLeiJiDengLuBut(bool IsShow)
    {
        if (m_goLeiJiDengLu != null)
        {
            m_goLeiJiDengLu.SetActiveRecursively(IsShow);
        }
    }
    public void CloseManManXiXingLuAnimation()
    {
        if (!m_ManManXiXingLuisClick)
        {
            m_goManManXiXingLu.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
            m_ManManXiXingLuisClick = true;
        }
    }
    public void SetManManXiXingLuBut(bool IsShow)
    {
        if (m_goManManXiXingLu != null)
        {
            m_goManManXiXingLu.SetActiveRecursively(IsShow);
        }
    }

    #region 新功能开启
    /// <summary>
    /// These condition numbers are newcomer-guide step ids: OpenModuleBut and GetModuleByNewComerID
    /// look modules up by them. Modules not listed here keep whatever m_iCondition their cell
    /// already has.
    /// </summary>
    void InitModule()
    {
        m_ModuleList[(int)EM_MODULES.MODULES_ROLE].m_iCondition = 8;
        m_ModuleList[(int)EM_MODULES.MODULES_BAG].m_iCondition = 3;

        m_ModuleList[(int)EM_MODULES.MODULES_PARTNER].m_iCondition = 15;

        m_ModuleList[(int)EM_MODULES.MODULES_SKILL].m_iCondition = 24;
        m_ModuleList[(int)EM_MODULES.MODULES_SHOP].m_iCondition = 18;
        m_ModuleList[(int)EM_MODULES.MODULES_RECRUIT].m_iCondition = 14;
        m_ModuleList[(int)EM_MODULES.MODULES_FIRSTCHARGE].m_iCondition = 21;
        m_ModuleList[(int)EM_MODULES.MODULES_SIGN].m_iCondition = 13;
        m_ModuleList[(int)EM_MODULES.MODULES_CHALLENGE].m_iCondition = 33;
        m_ModuleList[(int)EM_MODULES.MODULES_SPIRIT].m_iCondition = 29;
        m_ModuleList[(int)EM_MODULES.MODULES_WING].m_iCondition = 36;
        m_ModuleList[(int)EM_MODULES.MODULES_ZHU].m_iCondition = 40;
        m_ModuleList[(int)EM_MODULES.MODULES_FABAO].m_iCondition = 37;

        // Every cell learns its own module id, which the layout code uses to find the shop and to
        // match a newly opened button.
        foreach (int key in m_ModuleList.Keys)
        {
            m_ModuleList[key].m_eModule = (EM_MODULES)key;
        }
    }

    /// <summary>
    /// Every module that matches the condition and is still closed gets FirstOpen, so one step can
    /// open several buttons.
    /// </summary>
    public void OpenModuleBut(int condition)
    {
        foreach (ModuleCell info in m_ModuleList.Values)
        {
            if (info.m_iCondition == condition && !info.m_bIsOpen)
            {
                info.FirstOpen();
            }
        }
    }

    /// <summary>
    /// Returns the first match in dictionary order. When no module has that condition, it returns
    /// the enum value 0.
    /// </summary>
    public EM_MODULES GetModuleByNewComerID(int condition)
    {
        foreach (ModuleCell info in m_ModuleList.Values)
        {
            if (info.m_iCondition == condition)
            {
                return info.m_eModule;
            }
        }

        return 0;
    }

    /// <summary>
    /// A module missing from the dictionary counts as not open.
    /// </summary>
    public bool FunctionButtonIsOpen(EM_MODULES module)
    {
        if (m_ModuleList != null && m_ModuleList.ContainsKey((int)module) && m_ModuleList[(int)module].m_bIsOpen)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 模块序列FirstOpen
    /// </summary>
    /// <param name="mou"></param>
    public void FirstOpen(EM_MODULES mou)
    {
        // Queues the cell with FirstOpenManager. Ids missing from m_ModuleList are ignored.
        if (m_ModuleList.ContainsKey((int)mou))
        {
            FirstOpenManager.Get().Add(m_ModuleList[(int)mou]);
        }
    }

    /// <summary>
    /// type is an EM_MODULES value as an int. Unknown ids are ignored here and in the two marker
    /// methods below.
    /// </summary>
    public void BubbleTitle(int type, string content)
    {
        if (m_ModuleList.ContainsKey(type))
        {
            m_ModuleList[type].BubbleStart(content);
        }
    }

    public void TanHaoActivityOpen(int type)
    {
        if (m_ModuleList.ContainsKey(type))
        {
            m_ModuleList[type].TanHaoOpen();
        }
    }

    public void TanHaoActivityClose(int type)
    {
        if (m_ModuleList.ContainsKey(type))
        {
            m_ModuleList[type].TanHaoClose();
        }
    }

    /// <summary>
    /// Thresholds are player levels read from globalconf. With IsFirst, a module whose threshold is
    /// reached and that is still closed gets FirstOpen, and the rank module also shows bubble 7.
    /// Without IsFirst, each of the four modules is set to Open or Close directly. For example,
    /// with paihang = 20, level 19 closes the rank module and level 20 opens it.
    /// </summary>
    public void OpenBut(bool IsFirst)
    {
        int jingjilv = Convert.ToInt32(temp.GetIniData("openjingjilv", "Value"));
        int xygou = Convert.ToInt32(temp.GetIniData("openxianyulv", "Value"));
        int OpenWing = Convert.ToInt32(temp.GetIniData("OpenWing", "Value"));
        int denglu = Convert.ToInt32(temp.GetIniData("denglujianglikaiqi", "Value"));
        int lianxu = Convert.ToInt32(temp.GetIniData("westwalkopenlevel", "Value"));
        int zaixian = Convert.ToInt32(temp.GetIniData("zaixianjianglikaiqi", "Value"));
        int paihang = Convert.ToInt32(temp.GetIniData("paihangbangkaiqi", "Value"));
        if (IsFirst)
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= denglu && !m_ModuleList[(int)EM_MODULES.MODULES_LOGIN].m_bIsOpen)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_LOGIN].FirstOpen();
            }
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= lianxu && !m_ModuleList[(int)EM_MODULES.MODULES_CONTINUE].m_bIsOpen)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_CONTINUE].FirstOpen();
            }
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= zaixian && !m_ModuleList[(int)EM_MODULES.MODULES_ONLINE].m_bIsOpen)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_ONLINE].FirstOpen();
            }
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= paihang && !m_ModuleList[(int)EM_MODULES.MODULES_RANK].m_bIsOpen)
            {
                BubbleManager.Get().ShowBubble7();
                m_ModuleList[(int)EM_MODULES.MODULES_RANK].FirstOpen();
            }
        }
        else
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= denglu)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_LOGIN].Open();
            }
            else
            {
                m_ModuleList[(int)EM_MODULES.MODULES_LOGIN].Close();
            }

            if (GameMain.m_sGameMain.m_Me.GetLevel() >= lianxu)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_CONTINUE].Open();
            }
            else
            {
                m_ModuleList[(int)EM_MODULES.MODULES_CONTINUE].Close();
            }

            if (GameMain.m_sGameMain.m_Me.GetLevel() >= zaixian)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_ONLINE].Open();
            }
            else
            {
                m_ModuleList[(int)EM_MODULES.MODULES_ONLINE].Close();
            }

            if (GameMain.m_sGameMain.m_Me.GetLevel() >= paihang)
            {
                m_ModuleList[(int)EM_MODULES.MODULES_RANK].Open();
            }
            else
            {
                m_ModuleList[(int)EM_MODULES.MODULES_RANK].Close();
            }
        }
    }
    #endregion

    #region 开启定东天的按钮

    public bool CheckDongTianBut()
    { 
        // The sign effect lights only when ModuleCell.IsNeed(13) holds, the current map is
        // MAP_TYPE_SHARE, and either a sign is possible or loginReward is set. The return value
        // tells the caller whether it lit.
        if (ModuleCell.IsNeed(13) && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
        {
            if ((GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData != null && GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign) || GameMain.m_sGameMain.m_Me.m_Data.loginReward)
            {
                SetQianDaoEffect(true);
                return true;
            }
        }
        SetQianDaoEffect(false);
        return false;
    }
    #endregion

    #region 快速完成按钮相应
    public void SetKuaiSuWanCheng(bool isShow)
    {
        if (m_goKuaiSuWanCheng != null)
        {
            m_goKuaiSuWanCheng.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// Hides the function area by scaling it to zero, so it stays active and the per-frame slide
    /// keeps running on it.
    /// </summary>
    public void SetFunctionArea(bool isShow)
    {
        if (m_goFunctionArea != null)
        {
            m_goFunctionArea.transform.localScale = isShow ? Vector3.one : Vector3.zero;
        }
    }

    /// <summary>
    /// Players with VIP level 1 or higher get a confirm popup built from the "skipFbCost" row of
    /// globalconf, where "Value" holds the cost and "Description" holds an item id. The item's name
    /// comes from the "item_main" table and fills the first placeholder of text 26027, with the
    /// cost in the second. Lower VIP levels get text 26028 as a screen flow word instead.
    /// </summary>
    private void KuaiSuWanCheng()
    {
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= 1)
        {
            string num = temp.GetIniData("skipFbCost", "Value");
            string itemid = temp.GetIniData("skipFbCost", "Description");
            Table table = TableManager.Get().GetTableFrom("item_main");
            string itemname = table.GetIniData(itemid, "name");
            Deploy info = new Deploy();
            info.m_bIsFoibidOtherOperate = true;
            info.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26027), itemname, num);
            info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            info.m_sButText1 = GameUI.Get().GetDicText(25016);
            info.m_sButText2 = GameUI.Get().GetDicText(25017);
            info.m_Function2 = Finish;
            Popbox2Manager.Get().Show(info, true);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(26028), 0);
        }
      
    }

    /// <summary>
    /// Sends the request with m_err set to 0, whatever the popup passes in.
    /// </summary>
    void Finish(bool f)
    {
        RecvKuaiSuWanChengMsg msg = new RecvKuaiSuWanChengMsg();
        msg.m_err = 0;
        msg.Send();
    }
    #endregion

    public void SetExitButtonPos(bool teamwork)
    {
    }
}
