/*
 * Drives the paged activity board. Start registers the board with ActivityYYNewManager, adds the
 * manager to GameUI's game list, styles the shared sprites, builds the remaining-days label and
 * fills the prize position tables, and only then asks the manager to show. UpdateView is the main
 * refresh. It computes the page count, fills up to five title entries for the current page from
 * the manager's id list and dictionary, and picks the current activity. It then calls ShowDetail,
 * which turns on one per-type panel, fills it, lays out the prize slots and refreshes the prize
 * items. Paging and stage buttons re-enter through PageLeft, PageRight and
 * ChangeTotalConsumeRechargeStage, and arrow and title blinking point at activities in the
 * FINISHED state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActivityYYNewBoard : MonoBehaviour
{
    /// <summary>
    /// Titles per page. CalculatePageNum and GetActivityPageNum use this constant, while UpdateView
    /// and UpdateTopActivity write the number 5 directly, so all of them must change together.
    /// </summary>
    private const int m_countPerPage = 5;

    /// <summary>
    /// Shared background sprites. Start gives each one the public atlas and one of two colors,
    /// chosen by whether its name contains 1, 2 or 3.
    /// </summary>
    public List<UISprite> m_PubBgList = new List<UISprite>();

    public List<UISprite> m_PubTagList = new List<UISprite>();
    
    /// <summary>
    /// Activity whose details are shown. UpdateView sets it on a first show or when it is null, and
    /// ShowPrizeItems, the per-type update methods and UpdatePrizeBtn read it.
    /// </summary>
    public ActivityYYNew m_curActivityYY = null;

    public UISlider m_remainSlider = null;
    public UILabel m_remainDayLabel = null;
    public UILabel m_descLabel = null;
    public UILabel m_prizeLabel = null;

    public Transform m_prizeBtn = null;

    public Transform m_leftBtn = null;
    public Transform m_rightBtn = null;

    /// <summary>
    /// One panel per activity type, indexed by activity type minus one. ShowActivityObj keeps at
    /// most one of them active.
    /// </summary>
    public List<UnityEngine.GameObject> m_objList = null;

    /// <summary>
    /// Must hold exactly four slots. ShowPrizeItems writes or clears indices 0 to 3, and
    /// PrizeLayout reads the four-entry position arrays by list index.
    /// </summary>
    public List<BagItemBroad> m_prizeBagItemList = new List<BagItemBroad>();

    /// <summary>
    /// Title entries for the current page. UpdateTopActivity gives each one an activity or null.
    /// </summary>
    public List<ActivityYYNewScript> m_titleScriptList = new List<ActivityYYNewScript>();

    /// <summary>
    /// Runs parallel to m_titleScriptList, because BlingTopTitle indexes both lists with the same
    /// i.
    /// </summary>
    public List<TweenScale> m_tweenScaleList = new List<TweenScale>();

    /// <summary>
    /// One-based page number. PageLeft and PageRight keep it between 1 and m_iTotalPage.
    /// </summary>
    public  int m_iCurPage = 1;
    /// <summary>
    /// Set by CalculatePageNum. It becomes 0 when the activity dictionary is empty.
    /// </summary>
    private int m_iTotalPage = 1;
    
    /// <summary>
    /// Filled in Start. The bottom row sits at y = -240 with x = -350, -270, -190 and -110. The
    /// right column sits at x = 335 with y = -13, -88, -163 and -238.
    /// </summary>
    private Vector3[] m_bottomPrizeV3 = new Vector3[4];
    private Vector3[] m_rightPrizeV3 = new Vector3[4];
    /// <summary>
    /// The "right" layout puts the button at m_centerPrizeBtnV3 and the "bottom" layout puts it at
    /// m_rightPrizeBtnV3.
    /// </summary>
    private Vector3 m_centerPrizeBtnV3 = new Vector3(-168f, -240f, 0f);
    private Vector3 m_rightPrizeBtnV3 = new Vector3(0f, -240f, 0f);


    /// <summary>
    /// Arrow color tweens. UpdateView stops them, and CheckBlingArrow restarts them when FINISHED
    /// activities lie on other pages.
    /// </summary>
    public TweenColor m_leftColor;
    public TweenColor m_rightColor;

    public UILabel m_levelupDesc = null;

    /// <summary>
    /// Recharge stage widgets, in parallel lists indexed by stage slot 0 to 3.
    /// </summary>
    public List<UILabel> m_rechargeDescList = new List<UILabel>();
    public List<UISprite> m_rechargeGreyList = new List<UISprite>();
    public List<UISprite> m_rechargeBrightList = new List<UISprite>();
    public List<UISprite> m_rechargeLineList = new List<UISprite>();
    public UILabel m_rechargeDayLabel = null;
    public UILabel m_rechargeCountLabel = null;

    /// <summary>
    /// Consume stage widgets, laid out the same way as the recharge lists.
    /// </summary>
    public List<UILabel> m_consumeDescList = new List<UILabel>();
    public List<UISprite> m_consumeGreyList = new List<UISprite>();
    public List<UISprite> m_consumeBrightList = new List<UISprite>();
    public List<UISprite> m_consumeLineList = new List<UISprite>();
    public UILabel m_consumeDayLabel = null;
    public UILabel m_consumeCountLabel = null;

    /// <summary>
    /// Partner slots, each with its own notice label and frame sprite at the same index.
    /// </summary>
    public List<BagItemBroad> m_partnerList = new List<BagItemBroad>();
    public List<UILabel> m_noticeLabelList = new List<UILabel>();
    public List<UISprite> m_bgList = new List<UISprite>();
    public UILabel m_collectPartnerLabel = null;

    /// <summary>
    /// Read in groups of three per step by UpDateAPartnerCollect, so the count should be a multiple
    /// of three.
    /// </summary>
    public List<UISprite> m_stateSprite = new List<UISprite>();

    /// <summary>
    /// Indexed by stage in UpdateHonour.
    /// </summary>
    public List<BagItemBroad> m_HonourBagItem = new List<BagItemBroad>();
    public List<UILabel> m_HonourTipLabel = new List<UILabel>();
    public UISprite m_HonourFenGeSprite = null;


    /// <summary>
    /// Indexed by stage id, with one button and one label per entry of m_stageAward.
    /// </summary>
    public List<UILabel> m_totalDescList = new List<UILabel>();
    public List<GameObject> m_totalBtnList = new List<GameObject>();
    /// <summary>
    /// Stage whose prizes are shown for the total types. It can differ from the activity's
    /// m_curStageId after ChangeTotalConsumeRechargeStage.
    /// </summary>
    public byte m_curTotalShowStageId = 0;

    public UISprite m_clickSprite;
    public GameObject m_clickSpriteObj;

    // Use this for initialization
    void Start()
    {
        // Registers the board with the manager before the Show(true) call at the end of Start.
        ActivityYYNewManager.Get().m_yynewBoard = this;

        GameUI.Get().m_GameList.Add(ActivityYYNewManager.Get());


        foreach(UISprite sprite in m_PubBgList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "bg";
            if (sprite.name.Contains("1") || sprite.name.Contains("2") || sprite.name.Contains("3"))
            {
                sprite.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sprite.color = GameUI.Get().m_BGColor1;
            }
        }

        foreach(UISprite sprite in m_PubTagList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "tag1";
            sprite.MakePixelPerfect();
        }

        // The label is created in code as a child of the slider. It therefore exists before
        // SetFont styles it and before ShowDetail writes to it.
        m_remainDayLabel = NGUITools.AddWidget<UILabel>(m_remainSlider.gameObject);
        m_remainDayLabel.transform.parent = m_remainSlider.transform;
        m_remainDayLabel.transform.localPosition = new Vector3(0, 3, -3);
        // Runs after the label is added, so the broadcast reaches the new label too.
        SetFont();


        m_clickSprite.atlas = RechargeManager.Get().GetRechargeAniAtlas();

        // Bottom slots are spaced 80 apart from x = -350, and right slots are spaced 75 apart
        // downward from y = -13.
        for (int i = 0; i < 4; ++i)
        {
            m_bottomPrizeV3[i] = new Vector3(-350 + i * 80, -240, 0 );
            m_rightPrizeV3[i] = new Vector3(335, -13 - i * 75, 0 );
        }

        // Depends on this exact child path. If the child is renamed, the lookup fails and Start
        // stops here, before Show(true).
        UILabel tmpLabel1 = transform.FindChild("All Buttons/GetPrize Button/Sprite (lingqujiangli)").GetComponent<UILabel>();
        tmpLabel1.text = GameUI.Get().GetDicText(10265);
        tmpLabel1.SetLabelSize(24);

        // Called last, after the position tables and labels are ready.
        ActivityYYNewManager.Get().Show(true);
    }
    private void SetFont()
    {
        // Broadcasts to every child. DontRequireReceiver lets children without SetLabel or
        // SetLabelSize be skipped silently.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    //更新界面
    public void UpdateView(bool first)
    {
        // Stops both arrow blinks and resets them to full alpha. CheckBlingArrow at the end turns
        // them back on when needed.
        m_leftColor.enabled = false;
        m_leftColor.eventReceiver.GetComponent<UISprite>().alpha = 1;
        m_rightColor.enabled = false;
        m_rightColor.eventReceiver.GetComponent<UISprite>().alpha = 1;

        CalculatePageNum();
        UpdateTopActivity();

        // On a first show, on a page change, or when nothing is selected, this selects the first
        // title of the current page. For example, page 2 reads id list index 5*(2-1) = 5. That
        // index exists whenever the page is within m_iTotalPage.
        if (first || m_curActivityYY == null)
        {
            if (ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Count > 0)
            {
                m_titleScriptList[0].m_checkbox.isChecked = true;
                m_curActivityYY = ActivityYYNewManager.Get().m_yynewData.m_activityDic[ActivityYYNewManager.Get().m_yynewData.
                    m_activityIdList[5*(m_iCurPage-1)]];
            }
        }

        // ShowDetail also handles a null activity, which happens when the id list is empty.
        ShowDetail(m_curActivityYY);

        CheckBlingArrow();
    }
    public void CalculatePageNum()
    {
        // Ceiling division of the dictionary count. For example, 12 activities give 12/5 = 2 with
        // remainder 2, so 3 pages, and 10 activities give exactly 2.
        m_iTotalPage = ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count % m_countPerPage == 0 ?
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count / m_countPerPage :
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count / m_countPerPage + 1;
    }
    //更新标题
    private void UpdateTopActivity()
    {
        Dictionary<int, ActivityYYNew> dic = ActivityYYNewManager.Get().m_yynewData.m_activityDic;
        List<int> idList = ActivityYYNewManager.Get().m_yynewData.m_activityIdList;

        for (int i = 0; i < m_titleScriptList.Count; ++i)
        {
            // Slot i on page p shows id list entry 5*(p-1)+i. For example, page 2, slot 3 reads
            // index 8 and needs at least 9 ids; otherwise the slot gets null.
            if (idList.Count >= 5 * (m_iCurPage - 1) + i + 1)
            {
                m_titleScriptList[i].m_data = dic[idList[5 * (m_iCurPage - 1) + i]];
            }
            else
            {
                m_titleScriptList[i].m_data = null;
            }
            m_titleScriptList[i].NewData();
        }

    }

    //更新详细信息
    public void ShowDetail(ActivityYYNew m_data)
    {
        if (m_data != null)
        {
            //显示活动描述
            m_remainSlider.sliderValue = m_data.m_remainDay;
            m_remainDayLabel.text = string.Format(GameUI.Get().GetDicText(10348), m_data.m_remainDays);
            m_descLabel.text = m_data.m_strContent;
            m_prizeLabel.text = string.Empty;
            // Activity types start at 1, so type minus one selects the panel. An out-of-range
            // value hides every panel.
            ShowActivityObj((int)m_data.m_activityType - 1);
            // Each branch fills its own panel and sets the prize layout. The rank types use the
            // "null" layout, which deactivates the prize slots.
            switch (m_data.m_activityType)
            {
                case ActivityTypeNew.LEVELUP:
                    // LEVELUP and the total types recompute m_curStageId first, because their UI
                    // methods and ShowPrizeItems read it.
                    CalculateStage(m_data);
                    UpdateLevelupUI();                
                    break;
                case ActivityTypeNew.CONTINOUS_RECHARGE:
                    UpdateRechargeUI();
                    break;
                case ActivityTypeNew.CONTINOUS_CONSUME:
                    UpdateConsumeUI();
                    break;
                case ActivityTypeNew.PARTNER_COLLECT:
                    UpdatePartnerCollectUI();
                    break;
                case ActivityTypeNew.A_PARTNER_COLLECT:
                    UpDateAPartnerCollect();
                    break;
                case ActivityTypeNew.WEALTHRANK:
                case ActivityTypeNew.POWERRANK:
                case ActivityTypeNew.OFFLINEBATTLERANK:
                    UpdateHonour(m_data);
                    break;
                case ActivityTypeNew.TOTAL_RECHARGE:
                case ActivityTypeNew.TOTAL_CONSUME:
                    CalculateStage(m_data);
                    UpdateTotalRechargeConsumeUI(m_data);
                    break;
                default:
                    PrizeLayout("bottom");
                    break;
            }

            // An activity that is claimed or over hides the claim button and clears the
            // remaining-days display, replacing the values set above.
            if (m_data.m_State == MarketActivityStateNew.GOTAWARD || m_data.m_State == MarketActivityStateNew.OVER)
            {
                m_prizeBtn.transform.localScale = Vector3.zero;
                m_remainSlider.sliderValue = 0.0f;
                m_remainDayLabel.text = string.Empty;
                
                // SetActiveRecursively on the slots' shared parent also reactivates each slot
                // after a "null" layout deactivated them.
                m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
            }
            else
            {
                if (m_data.m_activityType == ActivityTypeNew.WEALTHRANK || m_data.m_activityType == ActivityTypeNew.POWERRANK ||
                    m_data.m_activityType == ActivityTypeNew.OFFLINEBATTLERANK)
                {
                    // Rank activities have no claim button while they are running.
                    m_prizeBtn.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_prizeBtn.transform.localScale = Vector3.one;
                    m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
                }
            }
        }
        else
        {
            // With no activity, every text is cleared, the slot parent is hidden and all panels
            // are turned off.
            m_remainSlider.sliderValue = 0.0f;
            m_remainDayLabel.text = string.Empty;
            m_descLabel.text = string.Empty;
            m_prizeLabel.text = string.Empty;
            PrizeLayout("bottom");
            m_prizeBtn.transform.localScale = Vector3.zero;
            m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(false);
            ShowActivityObj(-1);
        }

        // Reads m_curActivityYY, not the m_data argument.
        ShowPrizeItems();
    }

    /// <summary>
    /// Sets m_curStageId to the first stage that is FINISHED or HASNOTGOTAWARD. If no such stage
    /// exists, it uses the last non-null stage before a null entry or the end. For example, states
    /// GOTAWARD, GOTAWARD, FINISHED give 2, and three claimed stages followed by null also give 2.
    /// Other activity types are left untouched.
    /// </summary>
    private void CalculateStage(ActivityYYNew m_data)
    {
        if (m_data != null)
        {
            if (m_data.m_activityType == ActivityTypeNew.LEVELUP ||
                m_data.m_activityType == ActivityTypeNew.TOTAL_CONSUME ||
                m_data.m_activityType == ActivityTypeNew.TOTAL_RECHARGE)
            {
                // Reset first, so an empty award array leaves stage 0.
                m_data.m_curStageId = 0;
                for (int i = 0; i < m_data.m_stageAward.Length; ++i)
                {
                    if (m_data.m_stageAward != null)
                    {
                        if (m_data.m_stageAward[i] == null)
                        {
                            break;
                        }
                        else
                        {
                            m_data.m_curStageId = (byte)i;
                        }
                        if (m_data.m_stageAward[i].m_awardState == MarketActivityStageStateNew.FINISHED ||
                            m_data.m_stageAward[i].m_awardState == MarketActivityStageStateNew.HASNOTGOTAWARD)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    private void ShowPrizeItems()
    {
        if (m_curActivityYY != null)
        {
            int index = 0;
            // Total types show the stage the player picked rather than the computed current stage.
            int curStageId = m_curActivityYY.m_curStageId;
            if (m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_CONSUME ||
                m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_RECHARGE)
            {
                curStageId = m_curTotalShowStageId;
            }

            // One slot per award of the stage, so a stage must hold at most four awards, the
            // number of slots.
            for (index = 0; index < m_curActivityYY.m_stageAward[curStageId].m_awardList.Count; ++index)
            {
                m_prizeBagItemList[index].m_Item = Item.GetItem(m_curActivityYY.m_stageAward[curStageId].m_awardList[index].awardid, 0);
                m_prizeBagItemList[index].m_Item.attribute_normal.count = m_curActivityYY.m_stageAward[curStageId].m_awardList[index].awardcount;
                m_prizeBagItemList[index].m_Item.m_bIsPartnerSoul = true;
                m_prizeBagItemList[index].Refresh(m_prizeBagItemList[index].m_Item);

            }

            // Clears the slots after the last award, up to the fourth.
            for (int i = index; i < 4; ++i)
            {
                m_prizeBagItemList[i].clear();
            }
        }
        else
        {
            // With no activity, slot 0 is left as it is and slots 1 to 3 are cleared. ShowDetail
            // hides their parent in this case.
            for (int i = 1; i < 4; ++i)
            {
                m_prizeBagItemList[i].clear();
            }
        }
    }

    /// <summary>
    /// Activates only the panel at index and deactivates the others. -1 or any out-of-range index
    /// hides them all.
    /// </summary>
    private void ShowActivityObj(int index)
    {
        UnityEngine.GameObject showObj = null;
        if (index >= 0 && index < m_objList.Count)
        {
            showObj = m_objList[index];
        }

        for (int i = 0; i < m_objList.Count; ++i)
        {
            m_objList[i].SetActiveRecursively(m_objList[i] == showObj);
        }
    }

    //////////////////////////////////////////////////////////
    //成长基金
    private void UpdateLevelupUI()
    {
        // m_strRemark2 holds texts separated by ';', one per stage. The current stage's text goes
        // to m_prizeLabel and the next stage's text to m_levelupDesc. For example, "a;b;c" shows b
        // and c at stage 1, and c and nothing at stage 2.
        string[] _prizeDescList = m_curActivityYY.m_strRemark2.Split(';');
        if (m_curActivityYY.m_curStageId < _prizeDescList.Length)
        {
            m_prizeLabel.text = _prizeDescList[m_curActivityYY.m_curStageId];
        }
        else
        {
            m_prizeLabel.text = string.Empty;
        }

        if (m_curActivityYY.m_curStageId + 1 < _prizeDescList.Length)
        {
            m_levelupDesc.text = _prizeDescList[m_curActivityYY.m_curStageId + 1];
        }
        else
        {
            m_levelupDesc.text = string.Empty;
        }
        PrizeLayout("bottom");
    }

    //累计充值
    private void UpdateRechargeUI()
    {
        // Shows the first parameter and m_strRemark1 as they are.
        m_rechargeDayLabel.text = m_curActivityYY.m_strParam[0];
        m_rechargeCountLabel.text = m_curActivityYY.m_strRemark1;

        // m_strRemark2 lists stage day thresholds separated by ';'. Empty pieces are not counted,
        // so "1;3;5;" splits into four pieces but yields [1,3,5]. Each kept piece must parse as an
        // integer, or Convert throws.
        string[] _activityStageKeyListStr = m_curActivityYY.m_strRemark2.Split(';');
        Int32 _iKeyIdCount = 0;
        for (Int32 i = 0; i < _activityStageKeyListStr.Length; ++i)
        {
            if (_activityStageKeyListStr[i] != string.Empty)
            {
                _iKeyIdCount++;
            }
        }
        int[] _liststageKeyList = new int[_iKeyIdCount];
        for (int i = 0; i < _liststageKeyList.Length; ++i)
        {
            if (_activityStageKeyListStr[i] != string.Empty)
            {
                _liststageKeyList[i] = System.Convert.ToInt32(_activityStageKeyListStr[i]);
            }
        }

        for (int i = 0; i < 4; ++i)
        {
            if (i < _liststageKeyList.Length)
            {
                m_rechargeDescList[i].text = string.Format(GameUI.Get().GetDicText(12563), _liststageKeyList[i]);
                m_rechargeGreyList[i].alpha = 1;
                if (i < _liststageKeyList.Length - 1)
                {
                    m_rechargeLineList[i].alpha = 1;
                }
                else
                {
                    if (i < 3)
                    {
                        m_rechargeLineList[i].alpha = 0;
                    }
                }
                // A threshold at or below m_iPurchaseeDays lights its slot. With 3 days,
                // thresholds 1 and 3 turn yellow and 5 stays gray.
                if (_liststageKeyList[i] <= m_curActivityYY.m_iPurchaseeDays)
                {
                    m_rechargeBrightList[i].alpha = 1;
                    m_rechargeDescList[i].color = Color.yellow;
                }
                else
                {
                    m_rechargeBrightList[i].alpha = 0;
                    m_rechargeDescList[i].color = Color.gray;
                }
            }
            else
            {
                m_rechargeDescList[i].text = string.Empty;
                m_rechargeGreyList[i].alpha = 0;
                m_rechargeBrightList[i].alpha = 0;
                if (i < 3)
                {
                    m_rechargeLineList[i].alpha = 0;
                }
            }
        }        
        PrizeLayout("bottom");
    }

    //累计消费
    private void UpdateConsumeUI()
    {
        // Same steps as UpdateRechargeUI, but using the consume widgets and m_iExpenseDays.
        m_consumeDayLabel.text = m_curActivityYY.m_strParam[0];
        m_consumeCountLabel.text = m_curActivityYY.m_strRemark1;

        string[] _activityStageKeyListStr = m_curActivityYY.m_strRemark2.Split(';');
        Int32 _iKeyIdCount = 0;
        for (Int32 i = 0; i < _activityStageKeyListStr.Length; ++i)
        {
            if (_activityStageKeyListStr[i] != string.Empty)
            {
                _iKeyIdCount++;
            }
        }
        int[] _liststageKeyList = new int[_iKeyIdCount];
        for (int i = 0; i < _liststageKeyList.Length; ++i)
        {
            if (_activityStageKeyListStr[i] != string.Empty)
            {
                _liststageKeyList[i] = System.Convert.ToInt32(_activityStageKeyListStr[i]);
            }
        }

        for (int i = 0; i < 4; ++i)
        {
            if (i < _liststageKeyList.Length)
            {
                m_consumeDescList[i].text = string.Format(GameUI.Get().GetDicText(12563), _liststageKeyList[i]);
                m_consumeGreyList[i].alpha = 1;
                if (i < _liststageKeyList.Length - 1)
                {
                    m_consumeLineList[i].alpha = 1;
                }
                else
                {
                    if (i < 3)
                    {
                        m_consumeLineList[i].alpha = 0;
                    }
                }
                // Compared against m_iExpenseDays. For example, 4 days lights thresholds 1 and 3
                // but not 5.
                if (_liststageKeyList[i] <= m_curActivityYY.m_iExpenseDays)
                {
                    m_consumeBrightList[i].alpha = 1;
                    m_consumeDescList[i].color = Color.yellow;
                }
                else
                {
                    m_consumeBrightList[i].alpha = 0;
                    m_consumeDescList[i].color = Color.gray;
                }
            }
            else
            {
                m_consumeDescList[i].text = string.Empty;
                m_consumeGreyList[i].alpha = 0;
                m_consumeBrightList[i].alpha = 0;
                if (i < 3)
                {
                    m_consumeLineList[i].alpha = 0;
                }
            }
        }

        PrizeLayout("bottom");
    }

    //有优贝
    private void UpdatePartnerCollectUI()
    {
        m_collectPartnerLabel.text = GameUI.Get().GetDicText(12561);
        // Clears every slot first, so slots past the listed partners start empty.
        for (int i = 0; i < m_partnerList.Count; ++i)
        {
            m_partnerList[i].clear();
        }

        string _strPartners = m_curActivityYY.m_strParam[0];

        // m_strParam[0] holds item ids separated by ';', one per slot. Each id must parse as an
        // integer, and there can be no more ids than m_partnerList entries.
        string[] _strPartner = _strPartners.Split(';');
        for (int i = 0; i < _strPartner.Length; ++i)
        {
            m_partnerList[i].m_Item = Item.GetItem(System.Convert.ToInt32(_strPartner[i]), 0);
            m_partnerList[i].Refresh(m_partnerList[i].m_Item);
        }

        for (int i = 0; i < m_partnerList.Count; ++i)
        {
            // An empty slot gets the "(2)" frame. A filled slot is grayed with the "(2)" frame if
            // the player's m_GeneralDic lacks that id, and shown white with the "(1)" frame if it
            // has it.
            if (m_partnerList[i].m_Item == null)
            {
                m_noticeLabelList[i].text = string.Empty;
                m_bgList[i].spriteName = "renwukuang1 (2)";
            }
            else
            {
                if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(System.Convert.ToInt32(_strPartner[i])))
                {
                    m_noticeLabelList[i].text = string.Empty;
                    m_partnerList[i].m_iconSprite.color = Color.gray;
                    m_bgList[i].spriteName = "renwukuang1 (2)";
                }
                else
                {
                    m_noticeLabelList[i].text = string.Empty;
                    m_partnerList[i].m_iconSprite.color = Color.white;
                    m_bgList[i].spriteName = "renwukuang1 (1)";
                }
            }
        }
        PrizeLayout("bottom");
    }

    //无优姬加
    private void UpDateAPartnerCollect()
    {
        // The first JiaPartnerCnt steps use the "(1)" sprites and the rest use "(2)". For example,
        // a count of 2 with nine sprites gives steps 0 and 1 the "(1)" set, while step 2 gets "3
        // (2)", "jia (2)" and "youzhi (2)".
        int m_curRemark = GameMain.m_sGameMain.m_Me.m_Data.JiaPartnerCnt;
        for (int i = 0; i < m_stateSprite.Count / 3; ++i)
        {
            if (i <= m_curRemark - 1)
            {
                m_stateSprite[i * 3].spriteName = (i + 1).ToString() + " (1)";
                m_stateSprite[i * 3 + 1].spriteName = "jia (1)";
                m_stateSprite[i * 3 + 2].spriteName = "youzhi (1)";
            }
            else
            {
                m_stateSprite[i * 3].spriteName = (i + 1).ToString() + " (2)";
                m_stateSprite[i * 3 + 1].spriteName = "jia (2)";
                m_stateSprite[i * 3 + 2].spriteName = "youzhi (2)";
            }
        }
        PrizeLayout("right");
    }

    //荣耀战场、镇守战场、离线战场
    private void UpdateHonour(ActivityYYNew m_data)
    {
        // Moves this type's scroll panel back to the origin and removes any SpringPosition, so a
        // running spring does not pull it away again.
        Transform m_panelTra = m_objList[(int)m_data.m_activityType - 1].transform.FindChild("Scrollpanel/Panel");
        m_panelTra.localPosition = Vector3.zero;
        if(m_panelTra.GetComponent<SpringPosition>() !=null)
        {
            Component.DestroyImmediate(m_panelTra.GetComponent<SpringPosition>());
        }
        // Runs up to the manager's m_MaxStage. It fills only stages that have a label, a stage
        // entry and at least one award, and shows only the first award of each.
        for (int i = 0; i < ActivityYYNewManager.Get().m_yynewData.m_MaxStage; ++i)
        {
            if (i < m_HonourTipLabel.Count && m_data.m_stageAward.Length != 0 &&
                m_data.m_stageAward[i] != null && m_data.m_stageAward[i].m_awardList.Count != 0)
            {
                singleawarddatanew _stSingleAwardDataNew = m_data.m_stageAward[i].m_awardList[0];
                Item _prizeItem = Item.GetItem(_stSingleAwardDataNew.awardid, 0);
                _prizeItem.attribute_normal.count = _stSingleAwardDataNew.awardcount;
                m_HonourBagItem[i].Refresh(_prizeItem);

                string _strtemp = string.Empty;
                // m_strParam holds cumulative upper bounds per stage. Each label shows the
                // previous bound plus one up to this bound. For example, params 1, 3, 10 give "1",
                // "2~3" and "4~10".
                int curNum = System.Convert.ToInt32(m_data.m_strParam[i]);
                int beforeNum = 0;
                if (i - 1 >= 0)
                {
                    beforeNum = System.Convert.ToInt32(m_data.m_strParam[i - 1]);
                }
                if (curNum - beforeNum > 1)
                {
                    _strtemp = (beforeNum + 1).ToString() + "~" + curNum;
                }
                else
                {
                    _strtemp = curNum.ToString();
                }

                // The dictionary text id is offset by the activity type, so each rank type reads
                // its own format entry.
                m_HonourTipLabel[i].text = string.Format(GameUI.Get().GetDicText((Int32)(10528 + (UInt32)m_data.m_activityType - 7)), _strtemp);
            }
        }

        // The whole m_strRemark2 is shown, and the "null" layout then hides the prize slots and
        // divider.
        m_prizeLabel.text = m_data.m_strRemark2;
        PrizeLayout("null");
    }

    private void UpdateTotalRechargeConsumeUI(ActivityYYNew m_data)
    {
        // Starts by showing the stage that CalculateStage just computed.
        m_curTotalShowStageId = m_data.m_curStageId;

        string[] _showStrs = m_curActivityYY.m_strRemark2.Split(';');
        // One button per stage entry. Non-null stages show their button and the matching piece of
        // m_strRemark2, and null stages hide theirs. So m_totalBtnList and m_totalDescList need as
        // many entries as m_stageAward.
        for (int i = 0; i < m_curActivityYY.m_stageAward.Length; ++i)
        {
            if (m_curActivityYY.m_stageAward[i] != null)
            {
                m_totalBtnList[i].SetActiveRecursively(true);
                m_totalDescList[i].text = _showStrs.Length > i ? _showStrs[i] : string.Empty;
            }
            else
            {
                m_totalBtnList[i].SetActiveRecursively(false);
                m_totalDescList[i].text = string.Empty;
            }
        }

        MoveClickSprite(m_totalBtnList[m_curTotalShowStageId].transform);
        PrizeLayout("bottom");
        UpdatePrizeBtn();
    }
    public void ChangeTotalConsumeRechargeStage(int stageId)
    {
        // Changes only the shown stage; m_curStageId stays as computed. Prizes, the claim button
        // and the highlight are then refreshed for the new stage.
        m_curTotalShowStageId = (byte)stageId;
        ShowPrizeItems();
        UpdatePrizeBtn();
        MoveClickSprite(m_totalBtnList[stageId].transform);
    }

    /// <summary>
    /// Applies only to the total types. The claim button shows unless the activity is claimed or
    /// over, and it is hidden again if the shown stage is already claimed.
    /// </summary>
    private void UpdatePrizeBtn()
    {
        if (m_curActivityYY != null)
        {
            //累计充值、消费
            if (m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_CONSUME ||
                m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_RECHARGE)
            {
                //领取完毕或者已过期
                if (m_curActivityYY.m_State == MarketActivityStateNew.GOTAWARD ||
                    m_curActivityYY.m_State == MarketActivityStateNew.OVER)
                {
                    m_prizeBtn.transform.localScale = Vector3.zero;
                    m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    m_prizeBtn.transform.localScale = Vector3.one;
                    m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
                }
                if (m_curActivityYY.m_stageAward[m_curTotalShowStageId].m_awardState == MarketActivityStageStateNew.GOTAWARD)
                {
                    m_prizeBtn.transform.localScale = Vector3.zero;
                }
            }
        }
    }
    /////////////////////////////////////////////////////////
    #region 活动详细布局
    private void PrizeLayout(string pos)
    {
        if (pos == "bottom")
        {
            for (int i = 0; i < m_prizeBagItemList.Count; ++i)
            {
                m_prizeBagItemList[i].transform.localPosition = m_bottomPrizeV3[i];
            }
            m_prizeBtn.transform.localPosition = m_rightPrizeBtnV3;
            m_HonourFenGeSprite.enabled = true;
        }
        else if (pos == "right")
        {
            for (int i = 0; i < m_prizeBagItemList.Count; ++i)
            {
                m_prizeBagItemList[i].transform.localPosition = m_rightPrizeV3[i];
            }
            m_prizeBtn.transform.localPosition = m_centerPrizeBtnV3;
            m_HonourFenGeSprite.enabled = true;
        }
        else if (pos == "null")
        {
            for (int i = 0; i < m_prizeBagItemList.Count; ++i)
            {
                m_prizeBagItemList[i].transform.gameObject.SetActiveRecursively(false);
            }
            m_HonourFenGeSprite.enabled = false;
        }
    }
    #endregion

    #region 活动页数改变
    /// <summary>
    /// On the first page it returns without a refresh. Otherwise it steps back and reselects that
    /// page's first activity through UpdateView(true).
    /// </summary>
    public void PageLeft()
    {
        if (m_iCurPage <= 1)
        {
            m_iCurPage = 1;
            return;
        }
        m_iCurPage--;

        UpdateView(true);
    }

    public void PageRight()
    {
        // Clamps to m_iTotalPage. With no activities the total is 0, so m_iCurPage becomes 0 here.
        if (m_iCurPage >= m_iTotalPage)
        {
            m_iCurPage = m_iTotalPage;
            return;
        }        
        m_iCurPage++;

        UpdateView(true);
    }
    #endregion

    #region 闪烁提示箭头
    /// <summary>
    /// Returns the one-based page of an id: index 7 gives 7/5+1 = 2. An unknown id has index -1,
    /// and -1/5 truncates to 0, so it gives page 1.
    /// </summary>
    private int GetActivityPageNum(int activityId)
    {
        return ActivityYYNewManager.Get().m_yynewData.m_activityIdList.IndexOf(activityId) / m_countPerPage + 1;
    }
    /// <summary>
    /// Blinks the left arrow if any FINISHED activity is on an earlier page, and the right arrow if
    /// any is on a later page. It only turns tweens on and relies on UpdateView having turned them
    /// off.
    /// </summary>
    private void CheckBlingArrow()
    {
        bool leftBlingFlag = false;
        bool rightBlingFlag = false;

        ActivityYYDataNew m_data = ActivityYYNewManager.Get().m_yynewData;
        for (int i = 0; i < m_data.m_activityIdList.Count; ++i)
        {
            if (m_data.m_activityDic[m_data.m_activityIdList[i]].m_State == MarketActivityStateNew.FINISHED)
            {
                if (GetActivityPageNum(m_data.m_activityIdList[i]) < m_iCurPage)
                {
                    leftBlingFlag = true;
                }
                else if (GetActivityPageNum(m_data.m_activityIdList[i]) > m_iCurPage)
                {
                    rightBlingFlag = true;
                }
            }
        }

        if (leftBlingFlag)
        {
            m_leftColor.enabled = true;
        }
        if(rightBlingFlag)
        {
             m_rightColor.enabled = true;
        }

        BlingTopTitle();
    }
    #endregion






    /// <summary>
    /// Titles whose activity is FINISHED get their scale tween running and their sprite shown. All
    /// others are stopped and made transparent.
    /// </summary>
    private void BlingTopTitle()
    {
        for(int i=0; i<m_titleScriptList.Count; ++i)
        {
            if (m_titleScriptList[i].m_data != null && m_titleScriptList[i].m_data.m_State == MarketActivityStateNew.FINISHED)
            {
                m_tweenScaleList[i].enabled = true;
                m_tweenScaleList[i].GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                m_tweenScaleList[i].enabled = false;
                m_tweenScaleList[i].GetComponent<UISprite>().alpha = 0;
            }
        }
    }
    private void MoveClickSprite(Transform clickPartner)
    {
        // Offsets the highlight from the button's localPosition, so both objects must share a
        // parent for the positions to line up. The scale is reset each time.
        m_clickSpriteObj.transform.localPosition = clickPartner.localPosition + new Vector3(0, -12, -1.5f);
        m_clickSpriteObj.transform.localScale = new Vector3(1.4f,1.5f,1);
    }



}
