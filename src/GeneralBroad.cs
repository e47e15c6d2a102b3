/*
 * Drives a paged companion screen. Awake caches child widgets and Start registers this board with
 * GeneralManager and with the guide targets. Reset rebuilds sorted lists from the player's
 * companion and soul dictionaries and redraws everything. The grid reuses 16 GeneralItem tiles per
 * page. On the companion tab the first tile of page 1 stands for the player (id -1), and unowned
 * table rows are appended as id-0 placeholders. Selecting a tile either sends SendPartnerInfoMsg,
 * when the companion's detail has not arrived yet (m_iPro is 0), or fills the info panel,
 * equipment slots and model through SetSelectData. The four lower tiles mirror the arrange list,
 * and the selection and tab state live in static members.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GeneralBroad : MonoBehaviour
{
    // 基础界面
    // 分页信息部分
    UILabel m_lblName;
    UILabel m_lblLevel;
    UILabel m_lblSoul;
    UILabel m_lblSoulTiShi;
    /// <summary>
    /// Shows the sum from GetTeamPower. InitValue captures this label's font into m_TeamPowerFont,
    /// and Start reapplies that font with a scale of 18.
    /// </summary>
    UILabel m_lblTeamPower = null;
    //战力变化字体
    UIFont m_TeamPowerFont = null;
    UILabel m_lblAttack;
    UILabel m_lblDef;
    UILabel m_lblHp;
    UILabel m_lblRoar;
    UILabel m_lblPower;
    UISprite m_sprShangZhen;
    UISprite m_sprRongHe;
    UISprite m_sprRongHe2;
    /// <summary>
    /// Created by CretaLabel in InitValue. It is scaled to 24 only when a companion, not the
    /// player, is selected on the companion tab, and is zero-scaled everywhere else.
    /// </summary>
    UILabel m_lblRongHe2 = null;
    UISprite m_sprTrain;
    UISprite m_sprTrain2;
    /// <summary>
    /// Created by CretaLabel in InitValue. SetButton scales it back to 24 in OPEN_GENERAL mode, and
    /// it is zero-scaled in the other open types and for souls.
    /// </summary>
    UILabel m_lblTrain2 = null;

    UISlicedSprite m_sprRollUp;                 // 上一页箭头
    UISlicedSprite m_sprRollNext;               // 下一页箭头
    /// <summary>
    /// Shows "current/total" and is rewritten at the end of every UpdateItemData.
    /// </summary>
    UILabel m_lblPageNum;
    /// <summary>
    /// Holds current exp divided by needed exp; soul entries set it to 0.
    /// </summary>
    UISlider m_Exp;
    UILabel m_lblExp;
    // 名称UI界面
    UILabel m_lblPro;                           // 名称

    // 职阶界面
    UILabel m_lblTishi;                         // tag提示

    // 获取模型信息
    UITexture m_Texture;                        // 伙伴模型

    // 预留
    GameObject m_goYuanPanel;                   // 源氏界面
    // 预留
    public GameObject m_goInfo;

    //getnewpartner界面tag
    GameObject m_goHide;
    GameObject m_goPower;
    GameObject m_goTuPo;
    GameObject m_goZhaoMu;
    /// <summary>
    /// Also registered in Start as guide steps 4 and 5 of guide entries 15 and 23. It carries both
    /// the shangzhen and xiazhen labels, and SetPartnerBaseData shows one of them.
    /// </summary>
    GameObject m_goShangzhen;
    GameObject m_goSoulNum;

    //伙伴休整
    GameObject m_goYuHua;
    GameObject m_goHuFa;
    GameObject m_goBeiDouQiXing;
    /// <summary>
    /// Reset deactivates it whenever the open type is not OPEN_GENERAL.
    /// </summary>
    GameObject m_BeiDouQiXingBtn;
    /// <summary>
    /// ChangePartnerOrSoulTag moves and resizes it, because the soul layout hides the Hide group
    /// and needs a shorter background.
    /// </summary>
    UISprite m_sprHidebg2;

    /// <summary>
    /// Filled outside this class. InitValue gives every entry the shared atlas and colours indices
    /// 0–4 and 23, so the list must hold at least 24 sprites.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();

    //  界面同步信息
    // 伙伴列表显示
    List<GeneralItem> m_UpObjList = new List<GeneralItem>();
    // 出战伙伴显示
    List<GeneralItem> m_DownObjList = new List<GeneralItem>();
    // 
    static UICheckbox m_CheckPartner = null;
    /// <summary>
    /// These checkboxes are static because the static HideTag, which the static s_iCurTag setter
    /// calls, scales them. They refer to whatever the most recent InitValue found, so the setter
    /// must not run before one.
    /// </summary>
    static UICheckbox m_CheckPartnerSoul = null;
    static UICheckbox m_CheckTeam;

    // 排序后列表
    List<DataGeneral> m_GenListSort = new List<DataGeneral>();
    /// <summary>
    /// m_GenListSort holds companions sorted by GenSort, followed by id-0 placeholders; this list
    /// holds souls sorted by GenSoulSort. UpdateSort rebuilds both, and UpdateItemData,
    /// SelectPartner and GetObjById index into them.
    /// </summary>
    List<DataGeneral> m_GenSoulListSort = new List<DataGeneral>();
    // 伙伴数据表
    Dictionary<int, DataGeneral> m_GeneralDic = new Dictionary<int, DataGeneral>();
    /// <summary>
    /// Start and Reset assign the player data's dictionary objects here, so both fields see later
    /// changes to those dictionaries without re-reading.
    /// </summary>
    Dictionary<int, DataGeneral> m_GeneralSoulDic = new Dictionary<int, DataGeneral>();

    /// <summary>
    /// Reset points it at the player tile; SetSelectObj replaces it with each tile that is clicked.
    /// </summary>
    public static GeneralItem s_SelItem = null;
    /// <summary>
    /// The selected id. -1 means the player and 0 means an empty or placeholder tile, which
    /// SetSelectUI and SetSelectObj ignore.
    /// </summary>
    public static int s_iCurSelId = 0;
    /// <summary>
    /// Chooses which sorted list fills the grid. Entering team view in ChangePartnerOrSoulTag turns
    /// TAG_TEAM back into TAG_GENERAL, so the grid keeps showing companions.
    /// </summary>
    public EM_GENERALTAG m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;

    // 每页显示listitem数
    int m_iItemNum = 16;
    // 当前页
    int m_iCurPageNum = 1;
    // 总页数
    int m_iPageTotalNum = 1;
    Table m_NewPlayer;  //  新手数据表

    //伙伴表
    Table m_Table;

    //存储伙伴ID
    int m_partnerIdTemp = 0;
    // 装备界面
    // 装备数组
    public ArrayList m_EquipList = new ArrayList();

    string m_EffectName = string.Empty;

    /// <summary>
    /// Selection and page saved by ShowInfoPanel(false) and restored by ShowInfoPanel(true). Reset
    /// clears them to -1 and page 1.
    /// </summary>
    int m_infoSelId = -1;
    int m_infoSelPage = 1;

    private static int mCurTag = 0;

    UILabel m_shangzhenlbl = null;
    UILabel m_xiazhenlbl = null;


    /// <summary>
    /// Values seen in this class: 0 is the normal info view, 4 is team view, and 2 and 3 hide
    /// different tab sets. The setter rescales the tab checkboxes: 3 keeps only the soul tab, 2
    /// keeps only the companion tab, and any other value shows all three in OPEN_GENERAL mode. In
    /// other open types those values leave the tabs as they were.
    /// </summary>
    public static int s_iCurTag
    {
        get
        {
            return mCurTag;
        }
        set
        {
            mCurTag = value;
            if (mCurTag == 3)
            {
                //getNewpartner
                HideTag(true, false, true);
            }
            else if (mCurTag == 2)
            {
                //tanbao
                HideTag(false, true, true);
            }
            else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_GENERAL)
            {
                HideTag(false, false, false);

            }
        }
    }
    public bool m_bEQUListChange = false;
    public bool m_bEQUListInitComplete = false;
    /// <summary>
    /// Found in Awake under MainTag/TeamAddValue. It is active only while s_iCurTag is 4.
    /// </summary>
    public TeamValueBoard m_TeamBoard = null;
    void Awake()
    {
        // Must run first so every widget field and the tile lists exist before the broadcasts and
        // before Start. The broadcasts send the font and size 24 to any child that has SetLabel or
        // SetLabelSize; children without them are skipped.
        InitValue();
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);
        m_TeamBoard = transform.FindChild("MainTag/TeamAddValue").GetComponent<TeamValueBoard>();
    }

    // Use this for initialization
    void Start()
    {
        // Start runs after every Awake, so the tile lists that InitValue filled are ready for the
        // guide registrations below, which read m_UpObjList[1] and [2].
        GeneralManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GeneralManager.Get());
        
        m_lblTeamPower.font = m_TeamPowerFont;
        m_lblTeamPower.transform.localScale = new Vector3(18,18,   1);

        m_GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        m_GeneralSoulDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
        // 新手相关数据
        m_NewPlayer = TableManager.Get().GetTableFrom("newplayer");

        //伙伴相关数据
        m_Table = TableManager.Get().GetTableFrom("general_main");
        // 新手设置坐标数组
        NewComerGuideManager.Get().m_Dic[15].Add(3, m_UpObjList[1].gameObject);
        // Steps 3 to 5 of guide entries 15 and 23 target the second and third grid tiles and the
        // ShangZhen button. Dictionary.Add throws when a key already exists, so these keys must be
        // absent when Start runs.
        NewComerGuideManager.Get().m_Dic[15].Add(4, m_goShangzhen);
        NewComerGuideManager.Get().m_Dic[15].Add(5, m_goShangzhen);

        NewComerGuideManager.Get().m_Dic[23].Add(3, m_UpObjList[2].gameObject);
        NewComerGuideManager.Get().m_Dic[23].Add(4, m_goShangzhen);
        NewComerGuideManager.Get().m_Dic[23].Add(5, m_goShangzhen);

        // Guide entry 32, step 3, targets the train button.
        NewComerGuideManager.Get().m_Dic[32].Add(3, transform.FindChild("MainTag/Info/Button(train)").gameObject);

        Transform sprZhaomu = transform.FindChild("MainTag/Info/Button(zhaomu)/Sprite (zhaomu)");
        sprZhaomu.localScale = Vector3.zero;
        // The button's own sprite is zero-scaled and replaced by a CretaLabel text (id 50156, size
        // 24). GeneralManager.Show then opens the screen with the current open type.
        MainManager.Get().CretaLabel("zhaomu", 0, 0, transform.FindChild("MainTag/Info/Button(zhaomu)").gameObject, 50156, 24);

        // 打开界面 初始化
        GeneralManager.Get().Show(true, GeneralManager.Get().m_eOpenType);
    }

    /// <summary>
    /// Every widget is found by a fixed child path. FindChild returns null for a missing path, and
    /// calling GetComponent on that null throws, so renaming a child in the prefab breaks this
    /// method.
    /// </summary>
    void InitValue()
    {
        m_lblName = transform.FindChild("MainTag/Info/Label(name)").GetComponent<UILabel>();
        m_lblSoul = transform.FindChild("MainTag/Info/SoulNum/Label(SoulNum)").GetComponent<UILabel>();
        m_lblSoulTiShi = transform.FindChild("MainTag/Info/SoulNum/Label").GetComponent<UILabel>();
        m_lblLevel = transform.FindChild("MainTag/Info/Label(level)").GetComponent<UILabel>();

        m_lblHp = transform.FindChild("MainTag/Info/Label(hp)").GetComponent<UILabel>();
        m_lblAttack = transform.FindChild("MainTag/Info/Label(att)").GetComponent<UILabel>();
        m_lblDef = transform.FindChild("MainTag/Info/Label(def)").GetComponent<UILabel>();
        m_lblRoar = transform.FindChild("MainTag/Info/Label(anger)").GetComponent<UILabel>();
        m_lblPower = transform.FindChild("MainTag/Info/power/Label(power)").GetComponent<UILabel>();

        m_lblTishi = transform.FindChild("BG/Label").GetComponent<UILabel>();

        m_lblPageNum = transform.FindChild("Rank/Label(Page)").GetComponent<UILabel>();
        m_sprRollUp = transform.FindChild("Rank/Button(up)/Background").GetComponent<UISlicedSprite>();
        m_sprRollNext = transform.FindChild("Rank/Button(down)/Background").GetComponent<UISlicedSprite>();

        m_lblTeamPower = transform.FindChild("MainTag/Info/Hide/TeamPower/Label").GetComponent<UILabel>();
        // Captured before Start changes anything, so Start can reapply the original font after the
        // SetLabel broadcast from Awake.
        m_TeamPowerFont = m_lblTeamPower.font;
        m_sprRongHe = transform.FindChild("MainTag/Info/Button(sangong)/Background").GetComponent<UISprite>();
        m_sprRongHe2 = transform.FindChild("MainTag/Info/Button(sangong)/Sprite (rongqia)").GetComponent<UISprite>();
        // Zero scale hides a sprite but keeps its object active; the labels created at the end of
        // this method take these sprites' place.
        m_sprRongHe2.transform.localScale = Vector3.zero;

        m_sprTrain = transform.FindChild("MainTag/Info/Button(train)/Background").GetComponent<UISprite>();
        m_sprTrain2 = transform.FindChild("MainTag/Info/Button(train)/Sprite (peiyang)").GetComponent<UISprite>();
        m_sprTrain2.transform.localScale = Vector3.zero;
        
        m_goShangzhen = transform.FindChild("MainTag/Info/Button(shangzhen)").gameObject;
        m_sprShangZhen = m_goShangzhen.transform.FindChild("Sprite (zhaomu)").GetComponent<UISprite>();
        m_sprShangZhen.transform.localScale = Vector3.zero;

        m_lblPro = transform.FindChild("MainTag/Info/Label(pro)").GetComponent<UILabel>();
        m_goYuanPanel = transform.FindChild("MainTag/Info/xinxiPanel").gameObject;
        m_goInfo = transform.FindChild("MainTag/Info").gameObject;
        m_CheckPartner = transform.FindChild("Rank/Tag/Checkbox(liewei)").GetComponent<UICheckbox>();
        m_CheckPartnerSoul = transform.FindChild("Rank/Tag/Checkbox(hunpo)").GetComponent<UICheckbox>();
        m_CheckTeam = transform.FindChild("Rank/Tag/Checkbox(team)").GetComponent<UICheckbox>();

        m_Exp = transform.FindChild("MainTag/Info/Hide/Progress Bar").GetComponent<UISlider>();
        m_lblExp = transform.FindChild("MainTag/Info/Hide/Progress Bar/Label").GetComponent<UILabel>();

        m_Texture = transform.FindChild("MainTag/Info/Model").GetComponent<UITexture>();

        m_goHide = transform.FindChild("MainTag/Info/Hide").gameObject;
        m_goPower = transform.FindChild("MainTag/Info/power").gameObject;

        m_sprHidebg2 = transform.FindChild("MainTag/Info/BG/SlicedSprite (bg)").GetComponent<UISprite>();
        m_goTuPo = transform.FindChild("MainTag/Info/Button(xinxi)").gameObject;
        m_goZhaoMu = transform.FindChild("MainTag/Info/Button(zhaomu)").gameObject;
        m_goSoulNum = transform.FindChild("MainTag/Info/SoulNum").gameObject;
        m_goHuFa = transform.FindChild("MainTag/Info/Button(HuFa)").gameObject;
        m_goYuHua = transform.FindChild("MainTag/Info/Button(YuHua)").gameObject;
        m_goBeiDouQiXing= transform.FindChild("MainTag/Info/Button(ShangWei)").gameObject;
        m_BeiDouQiXingBtn = transform.FindChild("MainTag/Info/Hide/Button(beidouqixing)").gameObject;

        Transform sprBeiDouQiXing = transform.FindChild("MainTag/Info/Button(ShangWei)/Sprite (shangwei)");
        sprBeiDouQiXing.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("shangwei", 0, 0, m_goBeiDouQiXing, 50130, 24);
        
        foreach (UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // Indices 0 and 1 get the first background colour, and 2–4 and 23 get the second.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor1;
        for(int i = 2; i < 5; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
        m_PubList[23].color = GameUI.Get().m_BGColor2;

        // 伙伴信息 GeneralItem 绑定
        for (int i = 0; i < m_iItemNum; i++)
        {
            // Binds tiles item0 to item15, one per slot on a page; the prefab must have as many
            // tiles as m_iItemNum.
            GeneralItem obj = transform.FindChild("Rank/Item/item" + i).GetComponent<GeneralItem>();
            m_UpObjList.Add(obj);
        }
        for (int j = 0; j < 4; j++)
        {
            // Exactly four lower tiles. OpenBox, ChangeArrangeInfo and SetShangXiaZhen index them
            // as slots 0–3.
            GeneralItem obj = transform.FindChild("MainTag/Info/Hide/ChuZhan/Item" + j).GetComponent<GeneralItem>();
            m_DownObjList.Add(obj);
        }
        // 显示装备Item 绑定
        for (int i = 0; i < 5; i++)
        {
            // Five equipment slots, filled by RefreshEQUList and SetEquipData.
            BagItemBroad obj = transform.FindChild("MainTag/Info/Equip/item" + i).GetComponent<BagItemBroad>();
            m_EquipList.Add(obj);
        }

        // Each slot's m_index is derived from its own itemType; for example, an itemType of 10
        // gives m_index 2. RefreshEQUList repeats this after clearing the slots.
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            (m_EquipList[i] as BagItemBroad).m_index = (int)(m_EquipList[i] as BagItemBroad).itemType - 8;
        }
        // Both captions are looked up by dictionary text id.
        UILabel label = transform.FindChild("MainTag/Info/BG"+"/Label").GetComponent<UILabel>();
        label.text = GameUI.Get().GetDicText(10573);
        label = transform.FindChild("BG" + "/Label").GetComponent<UILabel>();
        label.text = GameUI.Get().GetDicText(10609);
        MainManager.Get().CretaLabel("tupo", 0, 0, transform.FindChild("MainTag/Info/Button(xinxi)").gameObject, 50080, 22 );
        m_lblTrain2 = MainManager.Get().CretaLabel("peiyang", 0, 0, transform.FindChild("MainTag/Info/Button(train)").gameObject, 50081, 24);
        m_lblRongHe2 = MainManager.Get().CretaLabel("ronghe", 0, 0, transform.FindChild("MainTag/Info/Button(sangong)").gameObject, 50082, 24 );
        // Both labels sit on the same ShangZhen button and start hidden. SetPartnerBaseData scales
        // up the one that matches the companion's arrange state.
        m_shangzhenlbl = MainManager.Get().CretaLabel("shangzhen", 0, 0, transform.FindChild("MainTag/Info/Button(shangzhen)").gameObject, 50083, 24);
        m_xiazhenlbl = MainManager.Get().CretaLabel("xiazhen", 0, 0, transform.FindChild("MainTag/Info/Button(shangzhen)").gameObject, 50084, 24);
        m_shangzhenlbl.transform.localScale = Vector3.zero;
        m_xiazhenlbl.transform.localScale = Vector3.zero;
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 重设界面
    /// </summary>
    public void Reset()
    {
        // Re-reads the dictionaries so the lists reflect current player data. The selection is
        // then forced to the player tile (id -1) on page 1 of the companion tab.
        m_GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        m_GeneralSoulDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;

        m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;
        s_iCurSelId = m_UpObjList[0].m_iGeneralId = -1;
        s_SelItem = m_UpObjList[0];
        m_iCurPageNum = 1;
        //更新伙伴光灵排序
        UpdateSort(true);
        //更新伙伴
        ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERAL,true);
        // Ticked after the tab has been redrawn.
        m_CheckPartner.isChecked = true;
        // 隐藏源界面
        m_goYuanPanel.SetActiveRecursively(false);
        // 更新装备信息
        RefreshEQUList();

        // Forgets any saved selection, so a later ShowInfoPanel(true) starts from page 1 with no
        // highlight.
        m_infoSelId = -1;
        m_infoSelPage = 1;

        // Must run before ChangeArrangeInfo, which reads the m_bIsLocked flags that OpenBox sets.
        OpenBox();
        m_TeamBoard.gameObject.SetActiveRecursively(false);
        // The BeiDouQiXing entry button appears only in the OPEN_GENERAL mode.
        if (GeneralManager.Get().m_eOpenType != EM_OPENTYPE.OPEN_GENERAL)
        {
            m_BeiDouQiXingBtn.SetActiveRecursively(false);
        }
        CheckSoulTag();
        // 当前在用伙伴
        ChangeArrangeInfo();

        // Unlike Start, these use the indexer, which overwrites existing keys. Step 3 gets the
        // tile found by GetObjById, which can be null; step 4 gets the player tile.
        NewComerGuideManager.Get().m_Dic[26][3] = GetObjById(710033);
        NewComerGuideManager.Get().m_Dic[26][4] = m_UpObjList[0].gameObject;
    }
    public void Clear()
    {
        // Empties every tile to id 0 with a hidden head. Lower tiles also lose their lock and sign
        // sprites.
        for (int i = 0; i < m_DownObjList.Count; i++)
        {
            m_DownObjList[i].m_iGeneralId = 0;
            m_DownObjList[i].m_sprHead.alpha = 0;
            m_DownObjList[i].m_iPinJie = 0;
            m_DownObjList[i].m_sprLock.gameObject.SetActiveRecursively(false);
            m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            m_UpObjList[i].m_iGeneralId = 0;
            m_UpObjList[i].m_sprHead.alpha = 0;
            m_UpObjList[i].m_iPinJie = 0;
        }
    }
    //光灵界面如果判没有光灵Tag设置灰色
    private void CheckSoulTag()
    {
        // With no souls, the soul tab is greyed and its collider is disabled so it cannot be
        // clicked. Otherwise it is restored to white and made clickable.
        UISprite sprite = m_CheckPartnerSoul.transform.FindChild("Background").GetComponent<UISprite>();
        if (null != sprite)
        {
            if (m_GeneralSoulDic.Count > 0)
            {
                sprite.color = Color.white;
                m_CheckPartnerSoul.collider.enabled = true;
            }
            else
            {
                sprite.color = Color.gray;
                m_CheckPartnerSoul.collider.enabled = false;
            }
        }

    }
    // 按钮界面的刷新
    void SetButton(int PartnerID = 0)
    {
        // Every open type other than OPEN_GENERAL hides the RongHe, train and TuPo buttons and
        // disables their colliders. Each of the three special types then shows only its matching
        // action button, and only while a companion (not the player, -1) is selected. In those
        // three types only the companion tab stays visible.
        if (GeneralManager.Get().m_eOpenType != EM_OPENTYPE.OPEN_GENERAL)
        {
            m_sprRongHe.alpha = 0;
            m_lblTrain2.transform.localScale = Vector3.zero;
            m_lblRongHe2.transform.localScale = Vector3.zero;
            m_sprRongHe.transform.parent.collider.enabled = false;
            m_sprTrain.alpha = 0;
            m_sprTrain.transform.parent.collider.enabled = false;

            m_goTuPo.transform.localScale = Vector3.zero;
        }
        if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_HUFA)
        {
            HideTag(false, true, true);
            m_goYuHua.transform.localScale = Vector3.zero;
            m_goHuFa.transform.localScale = PartnerID != -1 ? Vector3.one : Vector3.zero;
            m_goBeiDouQiXing.transform.localScale = Vector3.zero;
        }
        else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_YUHUA)
        {
            HideTag(false, true, true);
            m_goYuHua.transform.localScale = PartnerID != -1 ? Vector3.one : Vector3.zero;
            m_goHuFa.transform.localScale = Vector3.zero;
            m_goBeiDouQiXing.transform.localScale = Vector3.zero;
        }
        else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_BEIDOUQIXING)
        {
            HideTag(false, true, true);
            m_goYuHua.transform.localScale = Vector3.zero;
            m_goHuFa.transform.localScale = Vector3.zero;
            m_goBeiDouQiXing.transform.localScale = PartnerID != -1 ? Vector3.one : Vector3.zero;
        }
        else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_GENERAL)
        {
            // OPEN_GENERAL shows all three tabs, restores the train label and refreshes the lower
            // tiles' lock and sign sprites.
            HideTag(false, false, false);
            m_goYuHua.transform.localScale = Vector3.zero;
            m_goHuFa.transform.localScale = Vector3.zero;
            m_goBeiDouQiXing.transform.localScale = Vector3.zero;
            m_lblTrain2.transform.localScale = new Vector3(24, 24, 1);
            CheckBox();

        }
    }	
    /// <summary>
    /// Zero scale hides a tab and one restores it; the objects stay active either way.
    /// </summary>
    static void HideTag(bool HidePartner,bool HideSoul,bool HideTeam)
    {
        m_CheckPartner.transform.localScale = HidePartner ? Vector3.zero : Vector3.one;
        m_CheckPartnerSoul.transform.localScale = HideSoul ? Vector3.zero : Vector3.one;
        m_CheckTeam.transform.localScale = HideTeam ? Vector3.zero : Vector3.one;
    }
    //刷新装备
    void RefreshEQUList()
    {
        // Clears all five slots and resets their m_index first. Each item in the first item list
        // then goes to the slot chosen by its own index, which must lie in 0–4.
        ArrayList itemlist = GameMain.m_sGameMain.m_Me.m_ItemList[0];
        foreach (BagItemBroad item in m_EquipList)
        {
            item.clear();
            item.m_index = (int)item.itemType - 8;
        }

        foreach (Item item in itemlist)
        {
            (m_EquipList[item.index] as BagItemBroad).Refresh(item);
        }

    }

    /// <summary>
    /// 实现GeneralItem类的 OnPress 回调函数
    /// 目的是为了设置选择高亮框
    /// </summary>
    public void SetSelectUI(int id)
    {
        // Id 0 is ignored because empty tiles also carry 0. Any other id highlights every visible
        // tile with that id and clears the rest. The 1000 passed elsewhere clears every highlight
        // unless some tile holds that id.
        if (id == 0) return;
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            if (id == m_UpObjList[i].m_iGeneralId)
            {
                m_UpObjList[i].m_sprSelect.alpha = 1;
            }
            else
            {
                m_UpObjList[i].m_sprSelect.alpha = 0;
            }
        }
    }
    /// <summary>
    /// 设置选择对象的
    /// </summary>
    public void SetSelectObj(GeneralItem item)
    {
        // Placeholder tiles (id 0) are not selectable.
        if (item.m_iGeneralId == 0)
        {
            return;
        }
        s_SelItem = item;
        s_iCurSelId = item.m_iGeneralId;

        SetSelectUI(item.m_iGeneralId);

        // The player needs no request and is drawn at once.
        if (-1 == item.m_iGeneralId)
        {
            SetSelectData(item.m_iGeneralId);
        }
        else
        {
            Dictionary<int, DataGeneral> GeneralDic = null;
            
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
            {
                GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
                if (GeneralDic.ContainsKey(item.m_iGeneralId))
                {
                    // Detail not loaded yet, so only the request is sent here. The panel keeps its
                    // old content until SetSelectData is called. Ids missing from the dictionary
                    // change only the highlight.
                    if (GeneralDic[item.m_iGeneralId].m_iPro == 0)//伙伴的具体信息还没有请求过
                    {
                        SendPartnerInfoMsg sendmsg = new SendPartnerInfoMsg();
                        sendmsg.m_iPartnerId = item.m_iGeneralId;
                        sendmsg.m_type = 1;//是伙伴
                        sendmsg.Send();
                    }
                    else
                    {
                        SetSelectData(item.m_iGeneralId);
                    }
                }
            }
            else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
                if (GeneralDic.ContainsKey(item.m_iGeneralId))
                {
                    if (GeneralDic[item.m_iGeneralId].m_iPro == 0)//伙伴的具体信息还没有请求过
                    {
                        SendPartnerInfoMsg sendmsg = new SendPartnerInfoMsg();
                        sendmsg.m_iPartnerId = item.m_iGeneralId;
                        // m_type 0 marks a soul request; the companion branch sends 1.
                        sendmsg.m_type = 0;
                        sendmsg.Send();
                    }
                    else
                    {
                        SetSelectData(item.m_iGeneralId);
                    }
                }
            }

        }
    }
    //外部调用更新界面
    public void SetSelectData(int PartnerId)
    {
        // Id 0 is ignored. Otherwise the base data for the current tab is filled first, then the
        // equipment, then the model texture.
        if (PartnerId == 0)
        {
            return;
        }
        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            SetPartnerBaseData(PartnerId);
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            SetSoulBaseData(PartnerId);
        }
        SetEquipData(PartnerId);

        // 添加设置Texture 界面大小
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y, 1.2f);
        // The player model comes from the player's GUID; companions and souls are drawn from their
        // DataGeneral, only when the id exists in the current tab's dictionary.
        if (PartnerId == -1)
        {
            m_Texture.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID(), -1);
        }
        else
        {
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(PartnerId))
                {
                    m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId]);
                }
            }
            else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(PartnerId))
                    m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[PartnerId]);
            }
        }
    }
    //伙伴的详情界面数据
    void SetPartnerBaseData(int PartnerId)
    {
        // The soul-count block is hidden on this tab, and team power is recalculated on every
        // selection.
        m_goSoulNum.transform.localScale = Vector3.zero;
        m_lblTeamPower.text = GetTeamPower().ToString();
        //伙伴相信
        if (PartnerId != -1)
        {
            if (m_GeneralDic.ContainsKey(PartnerId) == true)
            {
                m_lblName.text = m_GeneralDic[PartnerId].m_sName;
                m_lblName.color = GetRankColor(PartnerId);
                m_lblPro.text = RoleBroad.GetPartnerProName(m_GeneralDic[PartnerId].m_iPro);
                m_lblHp.text = m_GeneralDic[PartnerId].m_iMaxHp.ToString();
                m_lblRoar.text = m_GeneralDic[PartnerId].m_iRoar.ToString();
                m_lblAttack.text = m_GeneralDic[PartnerId].m_iAttack.ToString();
                m_lblDef.text = m_GeneralDic[PartnerId].m_iDefense.ToString();
                m_lblPower.text = m_GeneralDic[PartnerId].m_iAttackPower.ToString();
                m_lblLevel.text = m_GeneralDic[PartnerId].m_i16CurLevel.ToString();
                // Math.Max(1, …) stops a zero requirement from dividing by zero. For example, 50
                // of 200 exp gives 0.25, and 30 with a requirement of 0 gives 30.
                m_Exp.sliderValue = (float)m_GeneralDic[PartnerId].m_iCurExp / (float)Math.Max(1, m_GeneralDic[PartnerId].m_iNeedExp);
                // At the player's full level, the exp text reads MAX/MAX instead of numbers.
                if (m_GeneralDic[PartnerId].m_i16CurLevel == GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFullLv)
                {
                    m_lblExp.text = "MAX/MAX";
                }
                else
                {
                    m_lblExp.text = m_GeneralDic[PartnerId].m_iCurExp + "/" + m_GeneralDic[PartnerId].m_iNeedExp;
                }
            }
        }
        //玩家的详情
        else
        {
            m_lblName.text = GameMain.m_sGameMain.m_Me.GetName();
            m_lblName.color = Color.white;
            m_lblLevel.text = GameMain.m_sGameMain.m_Me.GetLevel().ToString();

            DataRole pData = GameMain.m_sGameMain.m_Me.m_PlayerData;
            m_lblPro.text = RoleBroad.GetProfessionName(pData.m_Class);
            m_lblHp.text = pData.m_MaxHp.ToString();
            m_lblRoar.text = pData.m_Roar.ToString();
            m_lblAttack.text = pData.m_PhyAttack.ToString();
            m_lblDef.text = pData.m_PhyDefense.ToString();
            m_lblPower.text = pData.m_AttackPower.ToString();
            m_Exp.sliderValue = (float)pData.m_CurExp / (float)pData.m_NeedExp;
            if (pData.m_Level == pData.m_iFullLv)
            {
                m_lblExp.text = "MAX/MAX";
            }
            else
            {
                m_lblExp.text = pData.m_CurExp + "/" + pData.m_NeedExp;
            }
        }


        // TuPo is shown and ZhaoMu hidden for the player and for companions alike.
        m_goTuPo.transform.localScale = Vector3.one;
        m_goZhaoMu.transform.localScale = Vector3.zero;

        // The player tile disables RongHe and hides ShangZhen but keeps the train button.
        if (PartnerId == -1)
        {

            m_sprRongHe.alpha = 0;
            m_sprRongHe.transform.parent.collider.enabled = false;

            m_lblRongHe2.transform.localScale = Vector3.zero;
            m_sprTrain.alpha = 1;
            m_sprTrain.transform.parent.collider.enabled = true;

            m_goShangzhen.transform.localScale = Vector3.zero;
        }
        else
        {
            m_sprRongHe.alpha = 1;
            m_sprRongHe.transform.parent.collider.enabled = true;

            m_lblRongHe2.transform.localScale = new Vector3(24, 24, 1);
            m_sprTrain.alpha = 1;
            m_sprTrain.transform.parent.collider.enabled = true;
            m_goShangzhen.transform.localScale = Vector3.one;
            // An arrange flag of 1 shows the xiazhen label; any other value shows shangzhen.
            if (m_GeneralDic[PartnerId].m_byIsArrange == 1)
            {
                m_xiazhenlbl.transform.localScale = new Vector3(24, 24, 1);
                m_shangzhenlbl.transform.localScale = Vector3.zero;
            }
            else
            {
                m_shangzhenlbl.transform.localScale = new Vector3(24, 24, 1);
                m_xiazhenlbl.transform.localScale = Vector3.zero;
            }
        }
        // Runs last, so the open-type rules in SetButton override the button states set above.
        SetButton(PartnerId);
    }
    //光灵的详情界面的数据
    void SetSoulBaseData(int PartnerId)
    {
        // An unknown soul id returns at once and leaves the panel as it was.
        if (!m_GeneralSoulDic.ContainsKey(PartnerId))
            return;
        m_goSoulNum.transform.localScale = Vector3.one;
        m_lblName.text = m_GeneralSoulDic[PartnerId].m_sName;
        m_lblName.color = GetRankColor(PartnerId);

        m_lblPro.text = RoleBroad.GetPartnerProName(m_GeneralSoulDic[PartnerId].m_iPro);
       m_lblSoul.text = m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt + "";
       // The level label always reads 1 for souls. The tip text is also set to 1 here but is
       // always overwritten below.
       m_lblSoulTiShi.text = m_lblLevel.text = "1" + "";
        m_Exp.sliderValue = 0;
        m_lblExp.text = "";
        m_lblHp.text = m_GeneralSoulDic[PartnerId].m_iMaxHp.ToString();
        m_lblRoar.text = m_GeneralSoulDic[PartnerId].m_iRoar.ToString();
        m_lblAttack.text = m_GeneralSoulDic[PartnerId].m_iAttack.ToString();
        m_lblDef.text = m_GeneralSoulDic[PartnerId].m_iDefense.ToString();
        m_lblPower.text = m_GeneralSoulDic[PartnerId].m_iAttackPower.ToString();

        // Three cases. Already recruited (flag 1): no tip and no ZhaoMu button. Too few souls: the
        // tip shows the shortfall; for example, 30 needed with 12 owned shows 18. Otherwise the
        // ZhaoMu button appears.
        if (m_GeneralSoulDic[PartnerId].m_byIsZhaoMu == 1)
        {
            m_lblSoulTiShi.text = "";
            m_goZhaoMu.transform.localScale = Vector3.zero;
        }
        else if (m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt < m_GeneralSoulDic[PartnerId].m_iZhaoMuNeedSoulCnt)
        {
            m_lblSoulTiShi.text = string.Format(GameUI.Get().GetDicText(25020), m_GeneralSoulDic[PartnerId].m_iZhaoMuNeedSoulCnt - m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt);
            m_goZhaoMu.transform.localScale = Vector3.zero;
        }
        else
        {
            m_lblSoulTiShi.text = "";
            m_goZhaoMu.transform.localScale = Vector3.one;
        }
        //装备隐藏
        m_sprRongHe.alpha = 0;
        // Souls get none of the RongHe, train, TuPo or ShangZhen actions.
        m_sprRongHe.transform.parent.collider.enabled = false;
        m_sprTrain.alpha = 0;
        m_sprTrain.transform.parent.collider.enabled = false;
        m_lblTrain2.transform.localScale = Vector3.zero;
        m_lblRongHe2.transform.localScale = Vector3.zero;
        m_goTuPo.transform.localScale = Vector3.zero;
        m_goShangzhen.transform.localScale = Vector3.zero;
    }
    //装备的数据
    void SetEquipData(int PartnerId)
    {
        // For a companion, slot i is filled from position i of that companion's equipment list, so
        // position decides the slot and the list must not exceed five entries. The id is looked up
        // in the current tab's dictionary.
        if (PartnerId != -1)
        {
            //自己的装备初始化
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }
            Dictionary<int, DataGeneral> GeneralDic = null;
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
            {
                GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
            }
            else 
            {
                GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
            }
            if (GeneralDic.ContainsKey(PartnerId))
            {
                for (int i = 0; i < GeneralDic[PartnerId].m_EquipList.Count; i++)
                {
                    (m_EquipList[i] as BagItemBroad).Refresh(GeneralDic[PartnerId].m_EquipList[i] as Item);
                }
            }
        }
        else
        {
            // For the player, slot i is also filled by position in the first item list, whereas
            // RefreshEQUList places items by their index field.
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[0].Count; i++)
            {
                (m_EquipList[i] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item);
            }
        }
    }
    public void SetChuZhan(int id,bool isShow)
    {
        // Sets the marker on every visible tile holding the id; tiles with other ids are
        // untouched.
        foreach(GeneralItem item in m_UpObjList)
        {
            if(item.m_iGeneralId == id)
            {
                item.m_sprYiChuZhan.alpha = isShow ? 1 : 0;
            }
        }
    }
    //手动切换的时候，不执行下面的函数
    public void ChangParterTag(EM_GENERALTAG type,bool IsSelectOne = true)
    {
        // Lets code switch tabs: it ticks the matching checkbox, then runs the same path as a
        // manual switch.
        switch (type)
        {
            case EM_GENERALTAG.TAG_GENERAL:
                m_CheckPartner.isChecked = true;
                break;
            case EM_GENERALTAG.TAG_GENERALSOUL:
                m_CheckPartnerSoul.isChecked = true;
                break;
        }
        ChangePartnerOrSoulTag(type,IsSelectOne);
    }
    /// <summary>
    /// 切换tag时的序章数据，同时更新显示队列
    /// </summary>
    public void ChangePartnerOrSoulTag(EM_GENERALTAG type,bool IsSelectOne = true)
    {
        // Stores the tab first, because the branches below and UpdateItemData read it.
        m_eCurParOrSoulTag = type;
        // During guide entry 26 the guide overlay is hidden whenever a tab other than companions
        // is chosen.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26 && m_eCurParOrSoulTag != EM_GENERALTAG.TAG_GENERAL)
        {
            NewComerGuideManager.Get().Show(false);
        }
        if (s_iCurTag == 0)
        {
            // Entering team view: the tag becomes 4, the grid keeps companion data, and the team
            // board opens on the player. ShowInfoPanel(false) saves the current selection and page
            // before hiding the info panel.
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_TEAM)
            {
                s_iCurTag = 4;
                m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;
                m_TeamBoard.gameObject.SetActiveRecursively(true);
                m_TeamBoard.SetSelectData(-1);
                SetSelectUI(-1);
                ShowInfoPanel(false, EM_GENERALTAG.TAG_GENERAL);
            }
        }
        else if (s_iCurTag == 4 && m_eCurParOrSoulTag != EM_GENERALTAG.TAG_TEAM)
        {
            // Leaving team view for the companion or soul tab reopens the info panel.
            // ShowInfoPanel also sets the tag back to 0.
            s_iCurTag = 0;
            m_TeamBoard.gameObject.SetActiveRecursively(false);
            ShowInfoPanel(true, m_eCurParOrSoulTag);
        }
        // 计算总页数
        CalculateTotalPage();
        // CalculateTotalPage has already set page 1; this line sets it again, so any page that
        // ShowInfoPanel restored is replaced by page 1.
        m_iCurPageNum = 1;
        // 更新下一页的数据
        UpdateItemData();
        // In the normal view, IsSelectOne selects the first tile: the player on the companion tab,
        // the top soul on the soul tab. Other views only re-highlight.
        if (s_iCurTag == 0)
        {
            if (IsSelectOne == true)
                SetSelectObj(m_UpObjList[0]);
        }
        else if (type == EM_GENERALTAG.TAG_GENERAL)
        {
            SetSelectUI(s_iCurSelId);
        }
        else if (type == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            SetSelectUI(1000);
        }
        // The layout below changes only while the first tile is active and none of the train,
        // SanGong or break-through screens is open.
        if (m_UpObjList[0].gameObject.active && !NewTrainManager.Get().m_isOpen && !SanGongManager.Get().m_isOpen && !BreakThroughManager.Get().m_isOpen)
        {
            if (type == EM_GENERALTAG.TAG_GENERAL)
            {
                // Companion layout: the Hide group (exp bar, team power, lower tiles) is shown,
                // with the full-height background and buttons at y -271.
                m_goHide.SetActiveRecursively(true);
                m_goInfo.transform.localPosition = Vector3.zero;
                m_sprHidebg2.transform.localPosition = new Vector3(-215.0f, 234.6f, 1f);
                m_sprHidebg2.transform.localScale = new Vector3(505.0f, 590.0f, 0.0f);
                m_goTuPo.transform.localPosition = new Vector3(32.9f, -271, 0);
                m_goZhaoMu.transform.localPosition = new Vector3(377.8f, -271, 0);
                m_lblTishi.alpha = 0;
            }
            else if (type == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                m_lblTishi.alpha = 1;
                // Soul layout: the Hide group is hidden, the info panel moves up 39.6, the
                // background shrinks from 590 to 485.5, and the buttons rise to y -235.
                m_goHide.SetActiveRecursively(false);
                m_goInfo.transform.localPosition = new Vector3(0f, 39.6f, 0);
                m_sprHidebg2.transform.localPosition = new Vector3(-215.0f, 151.0f, 1f);
                m_sprHidebg2.transform.localScale = new Vector3(505.0f, 485.5f, 0.0f);

                m_goTuPo.transform.localPosition = new Vector3(32.9f, -235, 0);
                m_goZhaoMu.transform.localPosition = new Vector3(377.8f, -235, 0);

            }
        }
    }
    /// <summary>
    /// 翻页按钮对应的响应函数
    /// dir 表示往上翻还是往下翻
    /// </summary>
    public void Roll(int dir)
    {
        // A dir of 0 goes back and any other value goes forward, clamped to 1..m_iPageTotalNum.
        // For example, page 3 of 3 stays on 3 going forward.
        if (dir == 0)
        {
            m_iCurPageNum = m_iCurPageNum > 1 ? m_iCurPageNum - 1 : 1;
        }
        else
        {
            m_iCurPageNum = m_iCurPageNum < m_iPageTotalNum ? m_iCurPageNum + 1 : m_iPageTotalNum;
        }
        // 翻页之后就要 生成页面上元素
        UpdateItemData();
        // Tiles are reused across pages, so the highlight must be reapplied to whichever tile now
        // holds the selected id.
        SetSelectUI(s_iCurSelId);
    }
    private void CheckRollColor()
    {
        // 根据当前页码和总共页码来设置翻页按钮
        if (m_iCurPageNum == 1)
        {
            // Each arrow is greyed and its collider disabled at its end of the range; with one
            // page, both arrows are disabled.
            m_sprRollUp.color = Color.gray;
            m_sprRollUp.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollUp.color = Color.white;
            m_sprRollUp.transform.parent.collider.enabled = true;
        }
        if (m_iCurPageNum == m_iPageTotalNum)
        {
            m_sprRollNext.color = Color.gray;
            m_sprRollNext.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollNext.color = Color.white;
            m_sprRollNext.transform.parent.collider.enabled = true;
        }
    }
    /// <summary>
    /// 根据页面表示的范围更新底板
    /// 在页面要切换的时候需要设置方式
    /// </summary>
    public void UpdateItemData()
    {
        // Does nothing while the board is inactive; the next call after activation redraws the
        // grid.
        if (!gameObject.active)
        {
            return;
        }
        // Index of the first list entry for this page before the player shift; for example, page 3
        // gives 32.
        int RankItemIndex = (m_iCurPageNum - 1) * m_iItemNum;
        if (RankItemIndex < 0) RankItemIndex = 0;

        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL || m_eCurParOrSoulTag == EM_GENERALTAG.TAG_TEAM)
        {
            //第一页。第一个要为玩家的伙伴
            if (m_iCurPageNum == 1)
            {
                // On the companion or team tab, tile 0 of page 1 is always the player, with the
                // player's head and break-through level and no stars.
                m_UpObjList[0].m_iGeneralId = -1;
                m_UpObjList[0].gameObject.SetActiveRecursively(true);
                m_UpObjList[0].m_sprHead.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.GetHead());
                m_UpObjList[0].m_sprHead.alpha = 1;
                m_UpObjList[0].m_iPinJie = 0;
                m_UpObjList[0].SetNum(1, GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBreakThroughLevel);
                m_UpObjList[0].SetPartnerState(0, 0, 0, 0);
                m_UpObjList[0].m_sprHunpo.alpha = 0;
                GeneralItem.SetStar(-1, m_UpObjList[0].m_iPinJie, m_UpObjList[0].transform);
            }
            // 对于第一页是从第二个开始
            int i = m_iCurPageNum == 1 ? 1 : 0;
            // Tile j on page p shows entry j - 1 + (p - 1) * 16. For example, page 1 tile 1 shows
            // entry 0, and page 2 tile 0 shows entry 15, because the player tile takes slot 0.
            // Tiles past the end of the list get id 0 and are deactivated.
            int j = i;
            int k = 0; //序列号
            while (j < m_UpObjList.Count)
            {
                m_UpObjList[j].gameObject.SetActiveRecursively(true);
                // Equivalent to j - 1 + RankItemIndex < Count. For example, with 15 entries, tile
                // 0 of page 2 would need entry 15 and is hidden.
                if (j - 1 < m_GenListSort.Count - RankItemIndex)
                {
                    // +1 表示为了第一个出现主角的伙伴
                    m_UpObjList[j].m_iGeneralId = m_GenListSort[j - 1 + RankItemIndex].m_iGeneralId;
                    m_UpObjList[j].m_eZhaoMuState = EM_GeneralState.STATE_OPEN;
                    m_UpObjList[j].SetPartnerState(m_GenListSort[j - 1 + RankItemIndex].m_byIsArrange,
                                                m_GenListSort[j - 1 + RankItemIndex].m_bIsYuHua,
                                                m_GenListSort[j - 1 + RankItemIndex].m_bIsHuFa,
                                                m_GenListSort[j - 1 + RankItemIndex].m_bIsShangWei);

                    m_UpObjList[j].m_iPinJie = m_GenListSort[j - 1 + RankItemIndex].m_iPinJie;
                    m_UpObjList[j].m_sprHead.spriteName = m_GenListSort[j - 1 + RankItemIndex].m_sHeadImg;
                    m_UpObjList[j].m_sprHead.alpha = 1;
                    m_UpObjList[j].SetNum(1, m_GenListSort[j - 1 + RankItemIndex].m_iBreakThroughLevel);
                    m_UpObjList[j].m_sprHunpo.alpha = 0;
                    // Placeholders (id 0) get the "wenhao" head and no stars.
                    if (m_UpObjList[j].m_iGeneralId == 0)
                    {
                        GeneralItem.SetStar(-1, m_UpObjList[j].m_iPinJie, m_UpObjList[j].transform);
                    }
                    else
                    {
                        GeneralItem.SetStar(m_GenListSort[j - 1 + RankItemIndex].m_iStarRank, m_UpObjList[j].m_iPinJie, m_UpObjList[j].transform);
                    }
                }
                else
                {
                    m_UpObjList[j].m_iGeneralId = 0;
                    m_UpObjList[j].gameObject.SetActiveRecursively(false);
                }
                j++;
                k++;
            }
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            for (int i = 0; i < m_UpObjList.Count; i++)
            {
                // The soul tab has no player tile, so tile i shows entry i + (p - 1) * 16. Head
                // alpha and the count come from BreakThroughManager, and the chuzhan marker is
                // always cleared.
                if (i < m_GenSoulListSort.Count - RankItemIndex)
                {
                    m_UpObjList[i].gameObject.SetActiveRecursively(true);
                    m_UpObjList[i].m_sprHunpo.alpha = 1;
                    m_UpObjList[i].m_iGeneralId = m_GenSoulListSort[i + RankItemIndex].m_iGeneralId;
                    m_UpObjList[i].m_eZhaoMuState = EM_GeneralState.STATE_CLOSE;
                    m_UpObjList[i].m_sprYiChuZhan.alpha = 0;
                    m_UpObjList[i].m_iPinJie = m_GenSoulListSort[i + RankItemIndex].m_iPinJie;
                    m_UpObjList[i].m_sprHead.spriteName = m_GenSoulListSort[i + RankItemIndex].m_sHeadImg;
                    m_UpObjList[i].m_sprHead.alpha = BreakThroughManager.Get().CheckSoulState(m_UpObjList[i].m_iGeneralId);
                    m_UpObjList[i].SetNum(0, BreakThroughManager.Get().CheckSoulCount(m_UpObjList[i].m_iGeneralId));
                    GeneralItem.SetStar(m_GenSoulListSort[i + RankItemIndex].m_iStarRank, m_UpObjList[i].m_iPinJie, m_UpObjList[i].transform);
                }
                else
                {
                    m_UpObjList[i].gameObject.SetActiveRecursively(false);
                }
            }
        }

        //当前第几页
        m_lblPageNum.text = m_iCurPageNum + "/" + m_iPageTotalNum;

        CheckRollColor();
    }
    //刷新up和down界面
    public void ChangeArrangeInfo()
    {
        // An empty arrange list leaves the lower tiles untouched. Otherwise the list needs at
        // least four entries, one per lower tile.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Count == 0) return;
        // Sorting first matters because arranged companions sort to the front of the grid.
        UpdateSort(true);
        for (int i = 0; i < m_DownObjList.Count; i++)
        {
            m_DownObjList[i].m_iGeneralId = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList[i];
            if (m_DownObjList[i].m_iGeneralId != 0)
            {
                // A non-zero arranged id is read straight from m_GeneralDic, so it must be an
                // owned companion.
                m_DownObjList[i].m_sprHead.spriteName = m_GeneralDic[m_DownObjList[i].m_iGeneralId].m_sHeadImg;
                m_DownObjList[i].m_sprHead.alpha = 1;
                m_DownObjList[i].m_iPinJie = m_GeneralDic[m_DownObjList[i].m_iGeneralId].m_iPinJie;
                GeneralItem.SetStar(m_GeneralDic[m_DownObjList[i].m_iGeneralId].m_iStarRank, m_DownObjList[i].m_iPinJie, m_DownObjList[i].transform);
                m_DownObjList[i].m_sprLock.gameObject.SetActiveRecursively(false);
                m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(false);
            }
            else
            {
                // An empty unlocked slot shows its sign. A locked slot keeps its sprites as they
                // are, and only its head and stars are cleared.
                if (m_DownObjList[i].m_bIsLocked == false)
                {
                    m_DownObjList[i].m_sprLock.gameObject.SetActiveRecursively(false);
                    m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(true);
                }
                m_DownObjList[i].m_sprHead.alpha = 0;
                m_DownObjList[i].m_iPinJie = 0;
                GeneralItem.SetStar(-1, m_DownObjList[i].m_iPinJie, m_DownObjList[i].transform);
            }
        }

    }
    public void UpdateSort(bool isReset = true)
    {
        // Both lists are rebuilt from scratch from the dictionaries on every call.
        m_GenListSort.Clear();

        foreach (int id in m_GeneralDic.Keys)
        {
            m_GenListSort.Add(m_GeneralDic[id]);
        }
        m_GenListSort.Sort(GenSort);
        m_GenSoulListSort.Clear();

        foreach (int id in m_GeneralSoulDic.Keys)
        {
            m_GenSoulListSort.Add(m_GeneralSoulDic[id]);
        }
        // One placeholder is appended for each table row not yet owned. For example, 40 rows with
        // 12 owned adds 28. They are added after sorting, so they always trail the owned
        // companions.
        int iCount = m_Table.GetIniCount();
        if (m_GeneralDic.Count < iCount)
        {
            for (int i = 0; i < iCount - m_GeneralDic.Count; i++)
            {
                DataGeneral nullItem = new DataGeneral();
                nullItem.m_iGeneralId = 0;
                nullItem.m_sHeadImg = "wenhao";
                nullItem.m_iBreakThroughLevel = 0;
                m_GenListSort.Add(nullItem);
            }
        }
        // Souls are sorted with GenSoulSort; no placeholders are added for them.
        m_GenSoulListSort.Sort(GenSoulSort);
        // 计算总页数
        CalculateTotalPage();
        // 更新下一页的数据
        UpdateItemData();
        // CalculateTotalPage reset the page to 1, and SelectPartner moves it to the page holding
        // the current selection.
        SelectPartner(s_iCurSelId);
    }

    
    /// <summary>
    /// 伙伴排序的方式
    /// 1.当前上阵
    /// 2.品阶
    /// 3.等级
    /// 4.战斗力
    /// </summary>
    int GenSort(DataGeneral x, DataGeneral y)
    {
        // Each key compares in descending order: arranged first, then higher PinJie, higher level
        // and higher attack power. Returning -1 puts x first. List.Sort is not stable, so
        // companions equal on all four keys may change order between calls.
        if (x.m_byIsArrange > y.m_byIsArrange)
        {
            return -1;
        }
        else if (x.m_byIsArrange < y.m_byIsArrange)
        {
            return 1;
        }
        else
        {
            if (x.m_iPinJie > y.m_iPinJie)
            {
                return -1;
            }
            else if (x.m_iPinJie < y.m_iPinJie)
            {
                return 1;
            }
            else
            {
                if (x.m_i16CurLevel > y.m_i16CurLevel)
                {
                    return -1;
                }
                else if (x.m_i16CurLevel < y.m_i16CurLevel)
                {
                    return 1;
                }
                else
                {
                    if (x.m_iAttackPower > y.m_iAttackPower)
                    {
                        return -1;
                    }
                    else if (x.m_iAttackPower < y.m_iAttackPower)
                    {
                        return 1;
                    }
                    else
                    {


                        return 0;
                    }
                }
            }
        }
    }
    int GenSoulSort(DataGeneral x, DataGeneral y)
    {
        // Souls sort by PinJie, then by current soul count, both descending; full ties return 0.
        if (x.m_iPinJie > y.m_iPinJie)
        {
            return -1;
        }
        else if (x.m_iPinJie < y.m_iPinJie)
        {
            return 1;
        }
        else
        {
            if (x.m_iCurGeneralSoulCnt > y.m_iCurGeneralSoulCnt)
            {
                return -1;
            }
            else if (x.m_iCurGeneralSoulCnt < y.m_iCurGeneralSoulCnt)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// 计算总页数
    /// 因为伙伴tag页面要比光灵tag界面需要多显示一个显示主角
    /// </summary>
    void CalculateTotalPage()
    {
        // Every call jumps back to page 1, so callers that want another page must set it
        // afterwards.
        m_iCurPageNum = 1;
        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            // Ceiling of (count + 1) / 16, where the + 1 is the player tile. For example, 31
            // entries give 32 slots, which is 2 pages; 32 entries give 33 slots, which is 3 pages.
            // Placeholders are included in the count.
            m_iPageTotalNum = (m_GenListSort.Count + 1) % (m_iItemNum) == 0 ? (m_GenListSort.Count + 1) / m_iItemNum : (m_GenListSort.Count + 1) / m_iItemNum + 1;
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            // An empty soul list still reports one page, so the label reads 1/1 and both arrows
            // are disabled.
            if (m_GenSoulListSort.Count == 0)
            {
                m_iPageTotalNum = 1;
            }
            else
                m_iPageTotalNum = (m_GenSoulListSort.Count) % (m_iItemNum) == 0 ? (m_GenSoulListSort.Count) / m_iItemNum : (m_GenSoulListSort.Count) / m_iItemNum + 1;
        }
    }
    /// <summary>
    /// 设置上下阵
    /// </summary>
    public void SetShangXiaZhen()
    {
        // Acts on s_iCurSelId, so the player (-1) and placeholders (0) are ignored.
        if (!m_GeneralDic.ContainsKey(s_iCurSelId))
            return;
        if (m_GeneralDic[s_iCurSelId].m_byIsArrange != 1)
        {
            // A companion that is HuFa, YuHua or ShangWei cannot be arranged, and screen message
            // 10568 is shown instead.
            if (m_GeneralDic[s_iCurSelId].m_bIsHuFa == 1 || m_GeneralDic[s_iCurSelId].m_bIsYuHua == 1 || m_GeneralDic[s_iCurSelId].m_bIsShangWei == 1)
            {
                ScreenFlowWordMgr.Get().Add(10568);
                return;
            }

            int iNum = 0;
            bool bIsNew1 = ModuleCell.IsNeed(15) || ModuleCell.IsNeed(13) || ModuleCell.IsNeed(14);
            bool bIsNew2 = ModuleCell.IsNeed(23) || ModuleCell.IsNeed(21) || ModuleCell.IsNeed(22);
            bool bIsNew3 = ModuleCell.IsNeed(26);
            bool bIsNew4 = ModuleCell.IsNeed(37);
            // Later checks override earlier ones, so iNum is set by the last module check that
            // passes. For example, if 26 passes and 37 does not, iNum is 3.
            if (bIsNew1)
                iNum = 1;
            if (bIsNew2)
                iNum = 2;
            if (bIsNew3)
                iNum = 3;
            if (bIsNew4)
                iNum = 4;

            bool isfind = false;
            // Looks for a free (0) entry among the first iNum arrange slots. Finding none shows
            // text 25021 and sends nothing.
            for (int i = 0; i < iNum; i++)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList[i] == 0)
                {
                    isfind = true;
                    break;
                }
            }

            if (!isfind)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(25021), 0);
                return;
            }
            //新手引导
            if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 15 && NewComerGuideManager.Get().GetGuidemindex() == 4 || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 23 && NewComerGuideManager.Get().GetGuidemindex() == 4||
                (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26 && NewComerGuideManager.Get().GetGuidemindex() == 4) && NewComerGuideManager.Get().m_bIsPantner)
                return;
            // Reached only when the guide check above did not return. In that check && binds
            // tighter than ||, so m_bIsPantner applies only to the guide-26 term. The request
            // carries m_index -1 rather than a slot number.
            new SendDispatchSoldiersMsg() { m_GeneralID = s_iCurSelId, m_index = -1 }.Send();
        }
        else
        {
            // To remove a companion, its lower tile is found and that tile's m_iIndex is sent with
            // id 0. If no lower tile holds the id, index 0 is sent.
            int iIndex = 0;
            foreach (GeneralItem it in m_DownObjList)
            {
                if (it.m_iGeneralId == s_iCurSelId)
                {
                    iIndex = it.m_iIndex;
                    break;
                }
            }
            SendDispatchSoldiersMsg msg = new SendDispatchSoldiersMsg();
            msg.m_GeneralID = 0;
            msg.m_index = (byte)iIndex;
            msg.Send();
        }
    }
    public void OpenBox()
    {
        // All four lower tiles are shown and their signs hidden before the unlock checks run.
        for (int i = 0; i < 4; i++)
        {
            m_DownObjList[i].transform.localScale = Vector3.one;
            m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(false);
        }

        // This method only sets m_bIsLocked to false; a slot whose check fails keeps its previous
        // flag.
        if (ModuleCell.IsNeed(15) || ModuleCell.IsNeed(13) || ModuleCell.IsNeed(14))
        {
            m_DownObjList[0].m_bIsLocked = false;
        }
        if (ModuleCell.IsNeed(23) || ModuleCell.IsNeed(21) || ModuleCell.IsNeed(22))
        {
            m_DownObjList[1].m_bIsLocked = false;
        }
        if (ModuleCell.IsNeed(26))
        {
            m_DownObjList[2].m_bIsLocked = false;
        }
        if (ModuleCell.IsNeed(37))
        {
            m_DownObjList[3].m_bIsLocked = false;
        }
    }
    #region 新手引导函数
    /// <summary>
    /// 新手引导的时候找到伙伴对象
    /// </summary>
    public GameObject GetObjById(int id)
    {
        // Index 0 doubles as "not found", so a match in the first position is also treated as
        // missing.
        int index = 0;

        for (int i = 0; i < m_GenListSort.Count; i++)
        {
            // Placeholders trail the owned companions, so reaching one ends the search with null.
            if (m_GenListSort[i].m_iGeneralId == 0) return null;
            if (m_GenListSort[i].m_iGeneralId == id)
            {
                index = i;
                break;
            }
        }

        if (index == 0) return null;
        // Page holding the companion, counting the player tile. For example, index 14 gives slot
        // 15, which is page 1. Index 15 gives slot 16, which is page 2.
        NewComerGuideManager.Get().NewPartnerPos = (index + 1) / m_iItemNum + 1;
        // Returns the tile only if the companion is on the page currently displayed; otherwise
        // null.
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            if (m_UpObjList[i].m_iGeneralId == id)
            {
                return m_UpObjList[i].gameObject;
            }
        }
        return null;
    }
    public void SelectPartner(int id)
    {

        // -2 means not found; it stays -2 only when id is -1 (the player).
        int iIndex = -2;
        // During guide entry 26 every selection through here hides the guide overlay.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26)
        {
            NewComerGuideManager.Get().Show(false);
        }
        if (-1 != id)
        {
            // The list follows the current tab; any tab other than TAG_GENERAL uses the soul list.
            List<DataGeneral> DataList = (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL) ? m_GenListSort : m_GenSoulListSort;
            for (int i = 0; i < DataList.Count; i++)
            {
                if (DataList[i].m_iGeneralId == id)
                {
                    iIndex = i;
                    break;
                }
            }
            // An unknown id clears all highlights and keeps the current page and selection.
            if (-2 == iIndex)
            {
                //没找到对应的伙伴，不选择任何东西
                SetSelectUI(1000);
                return;
            }
        }
        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            // Shifts the list index by one to account for the player tile that precedes it on the
            // companion tab.
            iIndex += 1;
        }
        // This turns a 0-based slot index into a 1-based page number. On the companion tab the
        // index was first shifted by one for the player tile, so index 15 becomes 16 and lands on
        // page 2. An index of -2 only reaches this line when id is -1; -2 or -1 divided by 16 is
        // 0 in C#, so the result is page 1.
        m_iCurPageNum = iIndex / m_iItemNum + 1;

        // 更新下一页的数据
        UpdateItemData();
        // Once the right page is drawn, the tile holding the id is selected, which loads or
        // requests its detail. For -1 that is the player tile.
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            if (m_UpObjList[i].m_iGeneralId == id)
            {
                SetSelectObj(m_UpObjList[i]);
                break;
            }
        }
    }
    public void RongHeSel(int id)
    {
        // The id becomes both the live selection and the saved one, and the current page is saved
        // too, so ShowInfoPanel(true) can return to them later.
        m_infoSelId = s_iCurSelId = id;

        m_infoSelPage = m_iCurPageNum;
        // After selecting, an ObjEffect_RongHe is created on the general object that
        // UICharacterManager returns.
        SelectPartner(id);
        new ObjEffect_RongHe((MyObj)UICharacterManager.Get().GetGeneral());
    }
    #endregion
    /// <summary>
    /// 根绝伙伴等级，更改伙伴名称的颜色
    /// </summary>
    private Color GetRankColor(int partnerid)
    {
        // Reads the "rank" column of general_main for this id. Convert.ToInt32 turns a null string
        // into 0, which falls to the white default, while non-numeric text throws.
        string rank = m_Table.GetIniData(partnerid.ToString(), "rank");
        int rankId = Convert.ToInt32(rank);
        switch (rankId)
        {
            case 1:
                return Color.white;
            case 2:
                return Color.green;
            case 3:
                // Rank 3 is a light blue (red 0, green about 0.61, blue 1); ranks 1 and 2 and
                // unlisted values use built-in colours.
                return new Color(0,0.60784313725490196078431372549016f,1,1);
            case 4:
                return Color.magenta;
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// 获取玩家自己的战斗力
    /// </summary>
    public static int GetTeamPower()
    {
        // Player power plus the power of each arranged companion; empty (0) slots and ids missing
        // from the dictionary add nothing. For example, 1000 + 300 + 250 gives 1550.
        int sum = GameMain.m_sGameMain.m_Me.m_PlayerData.m_AttackPower;
        foreach (int index in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList)
        {
            if (index != 0)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(index))
                    sum += GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[index].m_iAttackPower;
            }
        }
        return sum;
    }
    /// <summary>
    /// 设置ui截面的显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowInfoPanel(bool isShow,EM_GENERALTAG type = EM_GENERALTAG.TAG_GENERAL)
    {
        // The source panel is always hidden, whichever way the info panel is toggled.
        m_goInfo.SetActiveRecursively(isShow);
        m_goYuanPanel.SetActiveRecursively(false);
        if (isShow == true)
        {
            // Goes through the s_iCurTag setter, which in OPEN_GENERAL mode shows all three tabs
            // again.
            s_iCurTag = 0;
            if (PartnerInfoManager.Get().m_isOpen)
            {
                LookYuanDetial(false);
            }
            // Restores the saved page, capped at the total from the last count. CalculateTotalPage
            // then sets the page back to 1 before UpdateItemData draws the grid.
            m_iCurPageNum = m_infoSelPage < m_iPageTotalNum ? m_infoSelPage : m_iPageTotalNum;
            m_eCurParOrSoulTag = type;
            CalculateTotalPage();
            UpdateItemData();
            SetSelectUI(m_infoSelId);

            if (type == EM_GENERALTAG.TAG_GENERAL)
            {
                m_CheckPartner.isChecked = true;
            }
            else
            {
                m_CheckPartnerSoul.isChecked = true;
            }
            CheckSoulTag();
        }
        else
        {
            // Hiding saves the current selection and page for the next ShowInfoPanel(true).
            m_infoSelId = s_iCurSelId;
            m_infoSelPage = m_iCurPageNum;
        }
        // Both paths clear the effect name.
        m_EffectName = string.Empty;
    }

    private void CheckBox()
    {
        // An unlocked slot hides its lock and shows its sign at scale 40. A locked slot hides its
        // sign, and its lock sprite is left as it was.
        for (int i = 0; i < m_DownObjList.Count; i++)
        {
            if (!m_DownObjList[i].m_bIsLocked)
            {
                m_DownObjList[i].m_sprLock.gameObject.SetActiveRecursively(false);
                m_DownObjList[i].m_sprLock.transform.localScale = Vector3.zero;
                m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(true);
                m_DownObjList[i].m_sprSign.transform.localScale = new Vector3(40,40,1);
            }
            else
            {
                m_DownObjList[i].m_sprSign.gameObject.SetActiveRecursively(false);
                m_DownObjList[i].m_sprSign.transform.localScale = Vector3.zero;
            }
        }
    }
    public void LookYuanDetial(bool isShow)
    {
        // Opens or closes the detail view for the current selection and tab.
        PartnerInfoManager.Get().Show(isShow, s_iCurSelId, m_eCurParOrSoulTag);
    }

    public void ChangeTag3(int type)
    {
    }

    // 发送伙伴呼法请求
    public void SendHuFa()
    {
        // The request is sent only when the companion is none of HuFa, YuHua, arranged or
        // ShangWei. Otherwise screen message 10407 is shown and the screen stays open.
        if (m_GeneralDic[s_iCurSelId].m_bIsHuFa != 1 && m_GeneralDic[s_iCurSelId].m_bIsYuHua != 1 && m_GeneralDic[s_iCurSelId].m_byIsArrange != 1
            && m_GeneralDic[s_iCurSelId].m_bIsShangWei != 1)
        {
            // The slot byte is the FaBao manager's current partner index plus one; the item id is
            // the selected FaBao's guid.
            new HuFaMsg() { i8ItemID = FaBaoManager.Get().m_currentselectFaBao.m_guid, i1Index = (byte)(FaBaoManager.Get().m_currparnterIndex + 1), i4PartnerID = s_iCurSelId }.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(10407);
            return;
        }

        // The screen closes only after a request has been sent.
        GeneralManager.Get().Show(false);
    }
}
