using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the wing panel, which has two tabs. The rank tab browses wing ranks page by page and
/// advances the rank. The level tab shows level stats and upgrade items. Awake finds the widgets
/// and tables, Reset fills both tabs from WingManager data, and the public methods refresh single
/// parts. A rank-up request runs EffectStart, then the Update animation, then EffectEnd, which
/// sends it.
/// </summary>
public class WingBoard : MonoBehaviour
{
    /// <summary>
    /// Tab values; ChangeTag stores the chosen one in s_eCurTag.
    /// </summary>
    public enum EMTAG
    {
        TAG_RANK = 0,
        TAG_LEVEL = 1,
    }
    /// <summary>
    /// Seven labels under Rank/Add; index i-1 shows table column Parameter i for the wing being
    /// viewed.
    /// </summary>
    private List<UILabel> m_ValueList = new List<UILabel>();
    private List<WingDan> m_RankDanList = new List<WingDan>();
    /// <summary>
    /// 1-based rank page; page p shows wing id 1000001001 + (p-1)*m_iCeng, so each page covers
    /// m_iCeng consecutive ids.
    /// </summary>
    private int m_iCurPage = 1;
    /// <summary>
    /// Awake overwrites this starting value with WingUpRankMax / m_iCeng.
    /// </summary>
    private int m_iTotalPage = 7;
    private List<WingPartner> m_PartnerList = new List<WingPartner>();
    private List<WingDan> m_LevelDanList = new List<WingDan>();
    /// <summary>
    /// Twelve labels in fixed order from the InitValue loops: 0-3 current level stats, 4-7 next
    /// level stats, 8-11 rank tab Parameter0..3; reordering those loops shifts every index used
    /// elsewhere.
    /// </summary>
    private List<UILabel> m_lblList = new List<UILabel>();
    /// <summary>
    /// Filled outside this class; InitValue indexes entries 0 and 1, so it needs at least two.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();
    /// <summary>
    /// Static, so the last chosen tab outlives any single board instance.
    /// </summary>
    public static EMTAG s_eCurTag = EMTAG.TAG_LEVEL;
    // No tab chosen: a value no tab has.
    public static class WINGBOARD_MENUTYPE
    {
        public const EMTAG MSG_NONE = (EMTAG)(-1);
    }
    UILabel m_lblNameAndRank;
    UILabel m_lblYuanBao;
    UILabel m_lblYuanBaoCost;
    UILabel m_lblLeftTitle;
    UILabel m_lblBless;
    UISlider m_SliderBless;
    UISlider m_SliderEffect;
    UITexture m_RankModel;
    /// <summary>
    /// Wing ids per rank page, read from global text WingUpLevel; every page calculation divides by
    /// it.
    /// </summary>
    public int m_iCeng;
    Table m_TableWing;
    Table m_TableLv;
    /// <summary>
    /// True while the rank-up progress animation runs; Update advances it and clears it at the end.
    /// </summary>
    private bool m_bEffectStart = false;

    UILabel m_lblRightTitle2;
    UILabel m_lblNameAndLV;
    UILabel m_lblProduct;
    public UILabel m_lblTime;
    public UISlider m_SliderTime;
    UISlider m_SliderLv;
    UILabel m_lblLvJinDuZhi;
    UITexture m_LevelModel;
    GameObject m_goRankPanel;
    GameObject m_goLevelPanel;
    GameObject Checkbox_level;
    UICheckbox m_CheckRank;
    WingData m_Data;
    GameObject xuanzeOne;
    GameObject xuanzeTen;
    /// <summary>
    /// Set by ChangeRankButtonBgSprite: 0 when the one-use button is marked, any other value for
    /// the ten-use button.
    /// </summary>
    public byte m_RankType;
    /// <summary>
    /// Time gathered toward the next 1/30 s animation step.
    /// </summary>
    private float delta;
    /// <summary>
    /// Animation progress from 0 toward 1, copied into m_SliderEffect.
    /// </summary>
    private float raw;

    /// <summary>
    /// InitValue must run first so the broadcasts reach the found children. Total pages use integer
    /// division: a rank max of 70 with m_iCeng 10 gives 7 pages, and a remainder is dropped.
    /// </summary>
    void Awake()
    {
        InitValue();
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabel", -4, SendMessageOptions.DontRequireReceiver);
        WingManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(WingManager.Get());
        m_TableWing = TableManager.Get().GetTableFrom("wing_main");
        m_TableLv = TableManager.Get().GetTableFrom("wing_upgrade");
        m_Data = WingManager.Get().m_data;
        // Convert.ToInt32 throws if the global text is not a number, and a value of 0 here makes
        // the next line divide by zero.
        m_iCeng = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpLevel"));
        m_iTotalPage = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpRankMax")) / m_iCeng;

    }

    void Start()
    {
        // Start runs after Awake, so this label has already been found by InitValue.
        m_lblRightTitle2.text = GameUI.Get().GetDicText(10362); //开启大翅膀
        Reset();
    }

    void InitValue()
    {
        m_goRankPanel = transform.FindChild("Rank").gameObject;
        m_goLevelPanel = transform.FindChild("Level").gameObject;
        Checkbox_level = transform.FindChild("Tag/Checkbox(level)").gameObject;
        // The level checkbox is hidden by zero scale while staying active.
        Checkbox_level.transform.localScale = Vector3.zero;
        m_CheckRank = transform.FindChild("Tag/Checkbox(rank)").GetComponent<UICheckbox>();
        m_lblNameAndRank = transform.FindChild("Rank/Label(rankAndName)").GetComponent<UILabel>();
        m_lblYuanBao = transform.FindChild("Rank/Label(YuanBao)").GetComponent<UILabel>();
        m_lblLeftTitle = transform.FindChild("Rank/Label(left)").GetComponent<UILabel>();
        m_lblRightTitle2 = transform.FindChild("Level/Label(rightButtom)").GetComponent<UILabel>();
        m_SliderBless = transform.FindChild("Rank/Progress Bar(bless)").GetComponent<UISlider>();
        m_SliderEffect = transform.FindChild("Rank/Progress Bar(effect)").GetComponent<UISlider>();
        m_lblBless = m_SliderBless.transform.FindChild("Label").GetComponent<UILabel>();
        m_lblYuanBaoCost = transform.FindChild("Rank/Button(UseYuanBao)/Label").GetComponent<UILabel>();
        m_RankModel = transform.FindChild("Rank/Model").GetComponent<UITexture>();

        UILabel titleTips = transform.FindChild("Rank/Label(tishi)").GetComponent<UILabel>();
        titleTips.text = GameUI.Get().GetDicText(41021);

        for (int i = 0; i < 7; i++)
        {
            m_ValueList.Add(transform.FindChild("Rank/Add/item" + i + "/Label").GetComponent<UILabel>());
        }
        // Runs for item0 only, so xuanzeOne and xuanzeTen end up as that item's selection markers.
        for (int i = 0; i < 1; i++)
        {
            string path = "Rank/Dan/item" + i;
            WingDan wd = transform.FindChild(path).GetComponent<WingDan>();
            GameObject buttonone = wd.gameObject.transform.FindChild("Button(one)").gameObject;
            GameObject buttonten = wd.gameObject.transform.FindChild("Button(ten)").gameObject;

            string strtext = GameUI.Get().GetDicText(41002);
            // Dictionary text 41002 is a format string, filled with 1 and 10 for the two buttons.
            buttonone.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = string.Format(strtext, 1);
            buttonten.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = string.Format(strtext, 10);




            xuanzeOne = buttonone.transform.FindChild("Sprite(xuanze)").gameObject;
            xuanzeTen = buttonten.transform.FindChild("Sprite(xuanze)").gameObject;
            m_RankDanList.Add(wd);
        }
        m_lblProduct = transform.FindChild("Level/Label(product)").GetComponent<UILabel>();
        m_lblNameAndLV = transform.FindChild("Level/Label(lv+name)").GetComponent<UILabel>();
        m_lblTime = transform.FindChild("Level/Progress Bar(time)/Label").GetComponent<UILabel>();
        m_SliderTime = transform.FindChild("Level/Progress Bar(time)").GetComponent<UISlider>();
        m_SliderLv = transform.FindChild("Level/Progress Bar(Lv)").GetComponent<UISlider>();
        m_lblLvJinDuZhi = m_SliderLv.transform.FindChild("Label").GetComponent<UILabel>();
        m_LevelModel = transform.FindChild("Level/Model").GetComponent<UITexture>();
        for (int i = 0; i < 4; i++)
        {
            WingPartner item = transform.FindChild("Level/Partner/item" + i).GetComponent<WingPartner>();
            // Partner indices are 1-based, so item0 gets 1.
            item.m_iIndex = i + 1;
            m_PartnerList.Add(item);
        }
        for (int i = 0; i < 3; i++)
        {
            WingDan item = transform.FindChild("Level/Dan/item" + i).GetComponent<WingDan>();
            m_LevelDanList.Add(item);
        }

        for (int i = 0; i < 4; i++)
        {
            m_lblList.Add(transform.FindChild("Level/CurLv/Label" + i).GetComponent<UILabel>());
        }
        for (int i = 0; i < 4; i++)
        {
            m_lblList.Add(transform.FindChild("Level/NextLv/Label" + i).GetComponent<UILabel>());
        }
        for (int i = 0; i < 4; i++)
        {
            m_lblList.Add(transform.FindChild("Rank/Value/Label" + i).GetComponent<UILabel>());
        }

        foreach (UISprite render in m_PubList)
        {
            render.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // Background colours go to the first two sprites after all of them get the shared atlas.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor2;
        // Registers the rank checkbox and start button as guide targets under keys 3 and 4 of
        // entry 36.
        NewComerGuideManager.Get().m_Dic[36].Add(3,transform.FindChild("Tag/Checkbox(rank)").gameObject);
        NewComerGuideManager.Get().m_Dic[36].Add(4,transform.FindChild("Rank/Dan/Button(StartRank)").gameObject);
    }

    /// <summary>
    /// Max rank and level are written into m_Data first because RankUp and LevelUp read them.
    /// RankUp draws the bless bar and Dan, then ChangeTag(TAG_RANK) recomputes the page and redraws
    /// the rank tab.
    /// </summary>
    public void Reset()
    {
        m_Data.m_iMaxRankLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpRankMax"));
        m_Data.m_iMaxLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeMax"));
        m_CheckRank.isChecked = true;
        SetYuHuaPartner();
        m_SliderEffect.transform.localScale = Vector3.zero;
        // Example with m_iCeng 10: wing id 1000001015 gives 14/10+1 = 2; Mathf.Max keeps ids at or
        // below the base on page 1.
        m_iCurPage = Mathf.Max(1, (GameMain.m_sGameMain.m_Me.m_iWingId - 1000001001) / m_iCeng + 1);
        RankUp(m_Data.m_iCurBless, GameMain.m_sGameMain.m_Me.m_iWingId, 0);
        SetLevelDan(m_Data.m_iLowCnt);
        LevelUp(m_Data.m_iJinDuZhi, GameMain.m_sGameMain.m_Me.m_iWingLv);
        ChangeTag(EMTAG.TAG_RANK);
        SetTime(m_Data.m_iTotalTime, m_Data.m_iSurplusTime);
    }

    /// <summary>
    /// Advances the effect bar in fixed 1/30 s steps of 0.1, so a full run takes about a third of a
    /// second. The step that finds raw at or above 1 hides the bar and sends the request.
    /// </summary>
    void Update()
    {
        if (m_bEffectStart && m_SliderEffect != null)
        {
            delta += Time.deltaTime;
            float shouldPass = 1f / 30;
            // At most one step runs per frame; any extra time stays in delta, so slow frames catch
            // up over the following frames.
            if (delta >= shouldPass)
            {
                delta -= shouldPass;                                //去掉秒针时间, 避免帧数抖动时,单帧偏移范围不固定
                if (raw < 1f)
                {

                    raw += 0.1f;
                    m_SliderEffect.sliderValue = raw;
                }
                else
                {
                    m_bEffectStart = false;
                    m_SliderEffect.transform.localScale = Vector3.zero;
                    EffectEnd();
                }
            }
        }
    }


    /// <summary>
    /// Forward stops at m_iTotalPage. Backward stops at the page of the owned wing, so pages below
    /// the current rank can't be browsed.
    /// </summary>
    void Roll(int dir)
    {
        if (dir == 1)
        {
            m_iCurPage = m_iCurPage < m_iTotalPage ? m_iCurPage + 1 : m_iTotalPage;
        }
        else
        {
            int min = (GameMain.m_sGameMain.m_Me.m_iWingId - 1000001001) / m_iCeng + 1;
            m_iCurPage = m_iCurPage > min ? m_iCurPage - 1 : min;
        }
        UpdateWingValue();
    }

    void UpdateWingValue()
    {
        // Skips pages outside 1..m_iMaxRankLv/m_iCeng; this bound uses m_iMaxRankLv, while Roll's
        // cap uses m_iTotalPage.
        if (m_iCurPage <= 0 || m_iCurPage > m_Data.m_iMaxRankLv / m_iCeng)
        {
            return;
        }
        int wingid;
        // When the page equals the Rank column of the stored wing, that exact wing is shown with
        // its Level text; other pages show the page's first id.
        if (m_iCurPage == int.Parse(m_TableWing.GetIniData(WingManager.Get().m_data.m_iWingID + "", "Rank")))
        {
            wingid = WingManager.Get().m_data.m_iWingID;
            m_lblNameAndRank.text = string.Format(GameUI.Get().GetDicText(41001), int.Parse(m_TableWing.GetIniData(wingid + "", "Rank"))) + "  " +
                                    m_TableWing.GetIniData(wingid + "", "Name") + "  " + m_TableWing.GetIniData(wingid + "", "Level") + GameUI.Get().GetDicText(10363);
        }
        else
        {
            // Example with m_iCeng 10: page 3 gives 1000001001 + 20 = 1000001021.
            wingid = 1000001001 + (m_iCurPage - 1) * m_iCeng;
            m_lblNameAndRank.text = string.Format(GameUI.Get().GetDicText(41001), int.Parse(m_TableWing.GetIniData(wingid + "", "Rank"))) + "  " + m_TableWing.GetIniData(wingid + "", "Name");
        }

        //为模型的父节点添加参数（决定了模型的大小和位置）
        UICharacterManager.Get().setRatio(m_RankModel.transform.localScale.x, m_RankModel.transform.localScale.y, 1.85f, 0);

        //给模型添加一个wingid
        m_RankModel.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID(),wingid);
        m_lblYuanBaoCost.text = m_TableWing.GetIniData(wingid + "", "YuanbaoNum");
        // Loop indices 8..11 map to Parameter0..3 in the rank value labels.
        for (int i = 8; i < 12; i++)
        {
            m_lblList[i].text = m_TableWing.GetIniData(wingid + "", "Parameter" + (i - 8));
        }

        for (int i = 1; i <= 7; i++)
        {
            int value = System.Convert.ToInt32(m_TableWing.GetIniData(wingid + "", "Parameter" + i));
            // A zero parameter hides the whole item by scaling its parent to zero; a nonzero value
            // restores the scale and formats dictionary text 10350+i.
            if (value == 0) m_ValueList[i - 1].transform.parent.localScale = Vector3.zero;
            else
            {
                m_ValueList[i - 1].transform.parent.localScale = Vector3.one;
                m_ValueList[i - 1].text = string.Format(GameUI.Get().GetDicText(10350 + i), value);
            }

        }
    }

    /// <summary>
    /// The rank tab snaps the page back to the owned wing and reselects the one-use button. The
    /// level tab refreshes level data and renders the model with -1 as the wing argument.
    /// </summary>
    void ChangeTag(EMTAG tag)
    {
        s_eCurTag = tag;
        if (tag == EMTAG.TAG_RANK)
        {
            m_goRankPanel.SetActiveRecursively(true);
            m_goLevelPanel.SetActiveRecursively(false);
            m_iCurPage = (GameMain.m_sGameMain.m_Me.m_iWingId - 1000001001) / m_iCeng + 1;
            ChangeRankButtonBgSprite(0);

            UpdateWingValue();
        }
        else
        {
            m_goRankPanel.SetActiveRecursively(false);
            m_goLevelPanel.SetActiveRecursively(true);
            LevelUp(m_Data.m_iJinDuZhi, GameMain.m_sGameMain.m_Me.m_iWingLv);

            //调整模型
            UICharacterManager.Get().setRatio(m_LevelModel.transform.localScale.x, m_LevelModel.transform.localScale.y, 1.85f, 0);
            m_LevelModel.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID(),-1);
        }
    }

    /// <summary>
    /// These hold the request arguments from EffectStart until EffectEnd sends them.
    /// </summary>
    private int miDanID;
    private int miCost;
    private byte mbType;
    /// <summary>
    /// The 1-based position of the current wing is compared with the max rank; at or above it, a
    /// flow message is shown and nothing starts. Otherwise the animation starts and the request is
    /// sent only when it ends. Calling again mid-run restarts progress and replaces the stored
    /// arguments.
    /// </summary>
    public void EffectStart(byte type, int DanID, int cost)
    {
        int wingid = GameMain.m_sGameMain.m_Me.m_iWingId;
        int id = wingid - 1000001001 + 1;
        int max = m_Data.m_iMaxRankLv;
        if (id >= max)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10368),0); // 已满阶, 无法提升
            return;
        }
        int needLv = System.Convert.ToInt32(m_TableWing.GetIniData(wingid + "", "NeedWingLv"));
        m_bEffectStart = true;
        m_SliderEffect.transform.localScale = Vector3.one;
        raw = 0f;
        m_SliderEffect.sliderValue = 0f;
        mbType = type;
        miDanID = DanID;
        miCost = cost;
    }

    void EffectEnd()
    {
        // Sends exactly the values stored by the last EffectStart.
        SendWingRankUpMsg msg = new SendWingRankUpMsg();
        msg.mType = mbType;
        msg.mItemId = miDanID;
        msg.mItemCnt = miCost;
        msg.Send();
    }
    /// <summary>
    /// Shows the Item2 cost and bag count for the current wing in the single rank Dan and resets
    /// the page to that wing. Wing id 0 skips all of this.
    /// </summary>
    void SetRankDan(byte merr)
    {
        int wingid = GameMain.m_sGameMain.m_Me.m_iWingId;
        if (wingid == 0)
        {
            return;
        }
        int mCost = System.Convert.ToInt32(m_TableWing.GetIniData(wingid + "" + "", "ItemNum2"));
        int itemid = System.Convert.ToInt32(m_TableWing.GetIniData(wingid + "" + "", "Item2"));
        int lowCnt = BagManager.Get().GetTypeItemCountInBag(itemid);
        m_RankDanList[0].SetData(WingDan.eDanTYPE.RANK, 0, itemid, mCost, lowCnt);
        m_iCurPage = (GameMain.m_sGameMain.m_Me.m_iWingId - 1000001001) / m_iCeng + 1;
        // Callers pass nonzero merr to skip the redraw; m_iCurPage is still reset above.
        if (merr == 0)                                                            //merr!=0 说明翅膀成功升级了, 这时候不需要刷新, 因为刷新之后升级的翅膀会重新回到之前的显示
        {
            UpdateWingValue();
        }
    }

    public void RankUp(int bless, int WingID, byte merr)
    {
        int max = System.Convert.ToInt32(m_TableWing.GetIniData(WingID + "", "BlessingMax"));
        // Example: bless 30 with BlessingMax 120 gives 0.25; Mathf.Max avoids dividing by zero
        // when the max is 0.
        m_SliderBless.sliderValue = (float)bless / Mathf.Max(1, max);
        m_lblBless.text = bless.ToString();
        SetRankDan(merr);
        UpdataYuanBao();
    }

    /// <summary>
    /// 0 marks the one-use button; any other value marks the ten-use one.
    /// </summary>
    public void ChangeRankButtonBgSprite(byte type)
    {
        if (type == 0)
        {
            xuanzeOne.SetActive(true);
            xuanzeTen.SetActive(false);
        }
        else
        {
            xuanzeOne.SetActive(false);
            xuanzeTen.SetActive(true);
        }

        m_RankType = type;
    }

    public void SetYuHuaPartner()
    {
        // An empty list sets all four partners to 0; a non-empty list must hold at least four
        // entries.
        bool bHaveData = m_Data.m_YuHuaList.Count > 0;
        for (int i = 0; i < 4; i++)
        {
            m_PartnerList[i].SetData(bHaveData ? WingManager.Get().m_data.m_YuHuaList[i] : 0);
        }
        ButtomTime();
    }

    void UpdataYuanBao()
    {
        m_lblYuanBao.text = GameMain.m_sGameMain.m_Me.GetYuanBao().ToString();
    }

    /// <summary>
    /// Surplus time is passed on in milliseconds. The bar shows elapsed share: total 3600 and
    /// surplus 900 give 0.75. The public widget fields are null-checked before use.
    /// </summary>
    public void SetTime(int TotalTime, int SurPlusTime)
    {
        if (m_lblTime != null)
        {
            m_lblTime.text = BufferBroad.Get().TimeFormat(SurPlusTime * 1000);
        }
        if (m_SliderTime != null)
        {
            m_SliderTime.sliderValue = (float)(TotalTime - SurPlusTime) / (float)Mathf.Max(1, TotalTime);
        }

        ButtomTime();
    }

    void ButtomTime()
    {
        // A rate count of 0 is shown as MAX.
        string str = m_Data.m_iRateCnt == 0 ? "MAX" : m_Data.m_iRateCnt.ToString();
        m_lblProduct.text = string.Format(GameUI.Get().GetDicText(10365), str);
    }

    /// <summary>
    /// Costs come from the upgrade table row for the current wing level. Slot 0 uses the fixed item
    /// 2700101 with the caller's count; slots 1 and 2 use item ids from global text with bag
    /// counts.
    /// </summary>
    public void SetLevelDan(int LowNum)
    {
        int lv = GameMain.m_sGameMain.m_Me.m_iWingLv;
        int m = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeItemM"));
        int h = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeItemH"));
        int scost = System.Convert.ToInt32(m_TableLv.GetIniData(lv + "", "ItemNum1"));
        int mcost = System.Convert.ToInt32(m_TableLv.GetIniData(lv + "", "ItemNum2"));
        int hcost = System.Convert.ToInt32(m_TableLv.GetIniData(lv + "", "ItemNum3"));
        int mcount = BagManager.Get().GetTypeItemCountInBag(m);
        int hcount = BagManager.Get().GetTypeItemCountInBag(h);
        m_LevelDanList[0].SetData(WingDan.eDanTYPE.LEVEL, 0, 2700101, scost, LowNum);
        m_LevelDanList[1].SetData(WingDan.eDanTYPE.LEVEL, 1, m, mcost, mcount);
        m_LevelDanList[2].SetData(WingDan.eDanTYPE.LEVEL, 1, h, hcost, hcount);
    }

    /// <summary>
    /// Current stats use row wingLv. Next stats and progress use row wingLv+1 and NextGradeNeeds
    /// only below max level; at max the next column shows dashes and MAX/MAX.
    /// </summary>
    public void LevelUp(int JinDuZhi, int wingLv)
    {
        string name = m_TableWing.GetIniData(GameMain.m_sGameMain.m_Me.m_iWingId + "", "Name");
        m_lblNameAndLV.text = name + "  " + wingLv+GameUI.Get().GetDicText(10284);
        m_lblList[0].text = m_TableLv.GetIniData(wingLv + "", "HP");
        m_lblList[1].text = m_TableLv.GetIniData(wingLv + "", "Atk");
        m_lblList[2].text = m_TableLv.GetIniData(wingLv + "", "Def");
        m_lblList[3].text = m_TableLv.GetIniData(wingLv + "", "Rage");

        if (wingLv < m_Data.m_iMaxLevel)
        {
            int max = System.Convert.ToInt32(m_TableLv.GetIniData(wingLv + "" + "", "NextGradeNeeds"));
            // Example: progress 45 with NextGradeNeeds 150 gives 0.3 and the text 45/150.
            m_SliderLv.sliderValue = (float)JinDuZhi / Mathf.Max(1, max);
            m_lblLvJinDuZhi.text = JinDuZhi + "/" + max;
            m_lblList[4].text = m_TableLv.GetIniData((wingLv + 1) + "", "HP");
            m_lblList[5].text = m_TableLv.GetIniData((wingLv + 1) + "", "Atk");
            m_lblList[6].text = m_TableLv.GetIniData((wingLv + 1) + "", "Def");
            m_lblList[7].text = m_TableLv.GetIniData((wingLv + 1) + "", "Rage");
        }
        else
        {
            m_lblList[4].text = "--";
            m_lblList[5].text = "--";
            m_lblList[6].text = "--";
            m_lblList[7].text = "--";
            m_SliderLv.sliderValue = 0.0f;
            m_lblLvJinDuZhi.text = "MAX/MAX";
        }

        SetLevelDan(m_Data.m_iLowCnt);

    }

    public void RefreshDan()
    {
        SetLevelDan(m_Data.m_iLowCnt);
        // A nonzero merr, so the rank Dan updates without redrawing the page being viewed.
        SetRankDan(5);
    }


    /// <summary>
    /// RollLeft and RollRight take no arguments and give Roll direction 0 or 1.
    /// </summary>
    void RollLeft()
    {
        Roll(0);
    }

    void RollRight()
    {
        Roll(1);
    }

    void Close()
    {
        WingManager.Get().Show(false);
    }

    void UseYuanBaoUpRank()
    {
        // Cost comes from the first wing of the page being viewed, which can differ from the owned
        // wing; the request goes with type 1 and item id 0.
        int wingid = 1000001001 + (m_iCurPage - 1) * m_iCeng;
        int cost = System.Convert.ToInt32(m_TableWing.GetIniData(wingid + "", "YuanbaoNum"));
        EffectStart(1, 0, cost);
    }

    void CheckRank(bool IsChecked)
    {
        // Only the checked state switches tabs; unchecking does nothing.
        if (IsChecked)
        {
            ChangeTag(EMTAG.TAG_RANK);
        }
    }

    void CheckLevel(bool IsChecked)
    {
        if (IsChecked)
        {
            ChangeTag(EMTAG.TAG_LEVEL);
        }
    }
}
