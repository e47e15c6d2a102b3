/*
 * Drives the wing upgrade screen: three level orbs (previous, current, next), the current level's
 * stat bonuses, a progress slider toward the next level and the upgrade item's stock. Start
 * registers with ZhulingBroadManager, loads the wing_upgrade table and builds the orb list, so
 * Reset, LevelUp and the tip methods need it to have run. Those methods read level, progress and
 * choice type from the manager's shared data. A successful LevelUp sets is_LevelUp, and Update
 * then plays a one-second slide that moves each orb one place left before rotating the three orb
 * references. Clicks show tips, pick single or ten-fold mode, or send the upgrade request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZhulingBroad : MonoBehaviour {

    //添加背景边框图片组
    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public GameObject m_CurButton;
    public GameObject m_FrontButton;
    public GameObject m_NextButton;
    public GameObject m_xuanzeOne;
    public GameObject m_xuanzeTen;
    //注灵界面的摄像机
    public GameObject m_RenderCamera;
    public UISlider m_remainSlider;
    public UILabel m_SliderLabel;
    public UILabel m_CurValueLabel;
    public List<UILabel> m_ValueLabelList = new List<UILabel>();
    /// <summary>
    /// Rows of the wing_upgrade table, keyed by the level written as a string; loaded in Start.
    /// </summary>
    Table m_TableLv;
    GameObject Tip;
    private List<GameObject> m_ButtonList = new List<GameObject>();
    public bool is_LevelUp = false;
    public UILabel jijingLabel;
    /// <summary>
    /// Seconds elapsed in the level-up animation; 0 means it has not started, and Update resets it
    /// to 0 once it passes 1.
    /// </summary>
    float t = 0;
    /// <summary>
    /// Item id of the upgrade material, used for the bag count, the shop fallback and the upgrade
    /// request.
    /// </summary>
    int m_ZhulingDanId = 2700102;
    void Start()
    {
        ZhulingBroadManager.Get().m_Borad = this;
        //设置所有字体
        this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);

        //设置新手引导dic值
        NewComerGuideManager.Get().m_Dic[40].Add(3, this.transform.FindChild("All Buttons/StartZhulingButton").gameObject);
        //设置界面背景颜色
        for (int i = 0; i < m_PubBgList.Count; ++i)
        {
            m_PubBgList[i].atlas = GameUI.Get().m_PubBGAtlas;
            m_PubBgList[i].spriteName = "bg";
            if (m_PubBgList[i].name.Contains("1") || m_PubBgList[i].name.Contains("2")
                || m_PubBgList[i].name.Contains("3"))
            {
                m_PubBgList[i].color = GameUI.Get().m_BGColor2;
            }
            else
            {
                m_PubBgList[i].color = GameUI.Get().m_BGColor1;
            }
        }
        for (int i = 0; i < m_PubTagList.Count; ++i)
        {
            m_PubTagList[i].atlas = GameUI.Get().m_PubBGAtlas;
            m_PubTagList[i].spriteName = "tag1";
            m_PubTagList[i].MakePixelPerfect();
        }
        //获取所有专有属性
        m_TableLv = TableManager.Get().GetTableFrom("wing_upgrade");

        // Tip and Item are found by child path; if a child is missing, FindChild returns null and
        // .gameObject throws here.
        Tip = this.transform.FindChild("Tip").gameObject;
        //设置背包里面注灵丹的数量
        GameObject Item = this.transform.FindChild("Item").gameObject;
        BagItemBroad itemBroad = Item.GetComponent<BagItemBroad>();
        itemBroad.Refresh(global::Item.GetItem(m_ZhulingDanId,0));
        Item.transform.FindChild("Label(curNum)").gameObject.GetComponent<UILabel>().text = TableManager.Get().GetTableFrom("item_main").GetIniData(m_ZhulingDanId.ToString(), "name");
        //设置选择界面标签

        string t = GameUI.Get().GetDicText(41002);
        // One format text labels both mode buttons, with 1 here and 10 on the next line; the local
        // t hides the animation timer field only inside Start.
        Item.transform.FindChild("Button(one)/Label").gameObject.GetComponent<UILabel>().text = string.Format(t,1);
        Item.transform.FindChild("Button(ten)/Label").gameObject.GetComponent<UILabel>().text = string.Format(t,10);
        //设置技经值的默认值
        jijingLabel.gameObject.transform.localScale = new Vector3(24, 24, -3);
        
        //设置球的数组
        m_ButtonList.Add(m_FrontButton);
        // The order in m_ButtonList is front, current, next; SetAllPropertyQiuSprite relies on
        // index 0, 1, 2 meaning the previous, current and next level.
        m_ButtonList.Add(m_CurButton);
        m_ButtonList.Add(m_NextButton);
        
        //设置摄像机
        Transform zhulingCamera = this.transform.FindChild("Zhuling Camera");
        if (null != zhulingCamera)
        {
            // Detaching makes the camera a root object, so it no longer moves with this panel and
            // is not destroyed along with it.
            zhulingCamera.transform.parent = null;
            m_RenderCamera = zhulingCamera.gameObject;
        }
        
        ZhulingBroadManager.Get().Show(true);

    }
    void Update()
    {
        if (is_LevelUp)
        {
            // On the first frame of the animation the orb labels hide; the swap at the end of
            // Update shows them again.
            if (t == 0)
            {
                m_FrontButton.transform.FindChild("Label").gameObject.SetActive(false);
                m_CurButton.transform.FindChild("Label").gameObject.SetActive(false);
                m_NextButton.transform.FindChild("Label").gameObject.SetActive(false);
            }
            // The timer advances by frame time; the lerps below clamp their factor to 1, so each
            // stops at its end value.
            t = Time.deltaTime + t;
            //前一个球消失
            if (t < 0.3f)
            {
                // Phase 1 (0 to 0.3 s): the previous orb slides left from x -240 to -340 and
                // shrinks from 0.6 to 0; at level 1 it is hidden at once instead.
                m_FrontButton.transform.localPosition = new Vector3(Mathf.Lerp(-240, -340, Mathf.Min(t / 0.3f, 1)), 0, 0);
                if (ZhulingBroadManager.Get().m_data.m_CurLevel != 1)
                {
                    m_FrontButton.transform.localScale = new Vector3(Mathf.Lerp(0.6f, 0f, Mathf.Min(t / 0.3f, 1)), Mathf.Lerp(0.6f, 0f, Mathf.Min(t / 0.3f, 1)), 1);
                }
                else
                {
                    m_FrontButton.transform.localScale = Vector3.zero;
                }
            }
            //0.3秒第一个球消失，准备切换
            if (0.3f < t && t < 0.31f)
            {
                // Snaps the scale to exactly 0 in case the last phase-1 frame left a small
                // residue.
                m_FrontButton.transform.localScale = Vector3.zero;
            }
            if (0.5f < t && t < 0.6f)
            {
                // Phase 2 (0.5 to 0.6 s): while invisible, the old previous orb jumps to the far
                // right and takes the colours of level CurLevel + 1, ready to become the new next
                // orb.
                m_FrontButton.transform.localPosition = new Vector3(340, 0, 0);
                Color color = GetColor((ZhulingBroadManager.Get().m_data.m_CurLevel + 1) % 5);
                m_FrontButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = color;
                m_FrontButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = color;
                Color bgColor = GetBackgroundColor(ZhulingBroadManager.Get().m_data.m_CurLevel + 1);
                m_FrontButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor;
            }
            //0.7秒
            if (0.7f < t && t < 1.0f)
            {
                // Phase 3 (0.7 to 1.0 s): it slides from x 340 to 240 and grows to 0.6, unless the
                // current level is at or above the maximum, where no next orb is shown.
                m_FrontButton.transform.localPosition = new Vector3(Mathf.Lerp(340, 240, Mathf.Min((t - 0.7f) / 0.3f, 1)), 0, 0);
                if (ZhulingBroadManager.Get().m_data.m_CurLevel == ZhulingBroadManager.Get().m_data.m_MaxLevel||
                    ZhulingBroadManager.Get().m_data.m_CurLevel > ZhulingBroadManager.Get().m_data.m_MaxLevel)
                {
                    m_FrontButton.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FrontButton.transform.localScale = new Vector3(Mathf.Lerp(0f, 0.6f, Mathf.Min((t - 0.7f) / 0.3f, 1)), Mathf.Lerp(0f, 0.6f, Mathf.Min((t - 0.7f) / 0.3f, 1)),1);
                }
            }
            // Over the whole second the current orb moves from (0, 23) at scale 1 to the previous
            // slot (-240, 0) at 0.6, and the next orb moves the opposite way into the centre.
            m_CurButton.transform.localPosition = new Vector3(Mathf.Lerp(0, -240, Mathf.Min(t, 1)), Mathf.Lerp(23, 0, Mathf.Min(t, 1)), 0);
            m_CurButton.transform.localScale = new Vector3(Mathf.Lerp(1f, 0.6f, Mathf.Min(t, 1)), Mathf.Lerp(1f, 0.6f, Mathf.Min(t, 1)), 1);

            m_NextButton.transform.localPosition = new Vector3(Mathf.Lerp(240, 0, Mathf.Min(t, 1)), Mathf.Lerp(0, 23, Mathf.Min(t, 1)), 0);
            m_NextButton.transform.localScale = new Vector3(Mathf.Lerp(0.6f, 1f, Mathf.Min(t, 1)), Mathf.Lerp(0.6f, 1f, Mathf.Min(t, 1)), 1);

            // Colours blend from the orb's present colour toward the target by factor t every
            // frame, so they speed up and land exactly on the target when t reaches 1. The Equals
            // check skips the work once they match. The targets follow SetQiuButton: the orb
            // becoming the previous one uses CurLevel - 1, and the orb becoming current uses
            // CurLevel.
            if (!GetColor((ZhulingBroadManager.Get().m_data.m_CurLevel-1)%5).Equals(m_CurButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color))
            {
                Color m_color = Color.Lerp(m_CurButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color, GetColor((ZhulingBroadManager.Get().m_data.m_CurLevel - 1) % 5), Mathf.Min(t, 1));
                m_CurButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = m_color;
                m_CurButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = m_color;
            }
            if (!GetColor(ZhulingBroadManager.Get().m_data.m_CurLevel % 5).Equals(m_NextButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color))
            {
                Color m_color = Color.Lerp(m_NextButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color, GetColor(ZhulingBroadManager.Get().m_data.m_CurLevel % 5), Mathf.Min(t, 1));
                m_NextButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = m_color;
                m_NextButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = m_color;
            }
            if (!GetBackgroundColor(ZhulingBroadManager.Get().m_data.m_CurLevel-1).Equals(m_CurButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color))
            {
                Color bgColor = Color.Lerp(m_CurButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color, GetBackgroundColor(ZhulingBroadManager.Get().m_data.m_CurLevel - 1), Mathf.Min(t, 1));
                m_CurButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor;
            }
            if (!GetBackgroundColor(ZhulingBroadManager.Get().m_data.m_CurLevel).Equals(m_NextButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color))
            {
                Color bgColor = Color.Lerp(m_NextButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color, GetBackgroundColor(ZhulingBroadManager.Get().m_data.m_CurLevel), Mathf.Min(t, 1));
                m_NextButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor;
            }
        }
        // This sits outside the is_LevelUp check and fires once t passes 1. References rotate: the
        // old current orb becomes front, the old next becomes current, and the old front (already
        // moved right and recoloured) becomes next. Names and m_ButtonList are rebuilt to match,
        // then labels and sprites are refreshed for the new level.
        if (t > 1f)
        {
            is_LevelUp = false;
            t = 0;
            GameObject temp = m_FrontButton;
            GameObject temp1 = m_CurButton;
            GameObject temp2 = m_NextButton;
            m_FrontButton = temp1;
            m_FrontButton.name = "Button0";
            m_CurButton = temp2;
            m_CurButton.name = "Button1";
            m_NextButton = temp;
            m_NextButton.name = "Button2";
            m_ButtonList.Clear();
            m_ButtonList.Add(m_FrontButton);
            m_ButtonList.Add(m_CurButton);
            m_ButtonList.Add(m_NextButton);

            m_FrontButton.transform.FindChild("Label").gameObject.SetActive(true);
            m_CurButton.transform.FindChild("Label").gameObject.SetActive(true);
            m_NextButton.transform.FindChild("Label").gameObject.SetActive(true);
            SetQiuButtonLabelFont();
            SetQiuButtonLabel(ZhulingBroadManager.Get().m_data.m_CurLevel);
            SetAllPropertyQiuSprite(ZhulingBroadManager.Get().m_data.m_CurLevel);
        }
    }
    //界面刷新
    public void Reset()
    {
        // The maximum is read from global text on every refresh, before LevelUp and TickLoad
        // compare against it; Convert.ToInt32 throws if the text is not an integer.
        ZhulingBroadManager.Get().m_data.m_MaxLevel = Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeMax"));
        SetQiuButton(ZhulingBroadManager.Get().m_data.m_CurLevel);
        ChangeZhulingButtonBgSprite(1);
        SetTip(-1, Vector3.zero, false);
        SetAllPropertyQiuSprite(ZhulingBroadManager.Get().m_data.m_CurLevel);
        // Passing 10 as m_bErr matches neither the 0 nor the 1 branch in LevelUp. Labels, slider
        // and orb visibility update with no floating message and no animation.
        LevelUp(ZhulingBroadManager.Get().m_data.m_JinDuZhi, ZhulingBroadManager.Get().m_data.m_CurLevel, ZhulingBroadManager.Get().m_data.m_BaoJi, 10);
    }
    #region 球体满足于更改的方法
    /// <summary>
    /// Gives an orb's inner sprite colour from a level modulo 5. Callers pass (level ± k) % 5, and
    /// a negative remainder such as (0 - 1) % 5 = -1 in C# falls to default, which returns the same
    /// colour as case 0.
    /// </summary>
    public Color GetColor(int type)
    {
        switch (type)
        {
            case 1:return new Color(243f/255f,42f/255f,42f/255f);
            case 2: return new Color(243f / 255f, 113f / 255f, 42f / 255f);
            case 3: return new Color(0f / 255f, 116f / 255f, 215f / 255f);
            case 4: return new Color(243f / 255f, 241f / 255f, 42f / 255f);
            case 0: return new Color(172f / 255f, 54f / 255f, 255f / 255f);
            default: return new Color(172f / 255f, 54f / 255f, 255f / 255f);
        }
    }
    /// <summary>
    /// Background colour: the same four colours as GetColor for remainders 1 to 4, but white for
    /// multiples of 5 and negative levels. For example, level 10 gives 0 and white, and level 7
    /// gives 2 and the second colour.
    /// </summary>
    public Color GetBackgroundColor(int level)
    {
        int temp = level % 5;
        switch (temp)
        {
            case 1: return new Color(243f / 255f, 42f / 255f, 42f / 255f);
            case 2: return new Color(243f / 255f, 113f / 255f, 42f / 255f);
            case 3: return new Color(0f / 255f, 116f / 255f, 215f / 255f);
            case 4: return new Color(243f / 255f, 241f / 255f, 42f / 255f);
            case 0: return new Color(1, 1, 1);
            default: return new Color(1, 1, 1);
        }
    }

    #endregion
    #region 成功注灵方法实现
    //成功后改变默认值。注灵等级，注灵预计进度
    public void LevelUp(int jingduzhi, int curLevel, int baoji,byte m_bErr)
    {
        // Bonus text comes from row curLevel, while the four per-stat labels read row curLevel -
        // 1.
        SetCurValueLabel(curLevel);
        SetValueLabel(curLevel - 1);
        SetZhulingDan();
        if (curLevel <= ZhulingBroadManager.Get().m_data.m_MaxLevel)
        {
            // The requirement comes from row curLevel - 1. For example, progress 30 with
            // NextGradeNeeds 120 gives slider 0.25 and label 30/120. Math.Max keeps a requirement
            // of 0 from dividing by zero.
            int maxJingduzhi = Convert.ToInt32(m_TableLv.GetIniData((curLevel - 1).ToString(), "NextGradeNeeds"));
            m_remainSlider.sliderValue = (float)jingduzhi / ((float)Math.Max(1,maxJingduzhi));
            m_SliderLabel.text = jingduzhi.ToString() + "/" + maxJingduzhi.ToString();
        }
        else
        {
            // Past the maximum level there is no next grade, so the slider empties and reads
            // MAX/MAX.
            m_remainSlider.sliderValue = 0f;
            m_SliderLabel.text = "MAX/MAX";
        }
        string sc;
        // Choice type 1 reports 1; any other value (ClickChoiceTen stores 3) reports 10.
        int num = ZhulingBroadManager.Get().m_ChoiceType == 1 ? 1 : 10;
        // m_bErr 0 starts the Update animation and shows a message with the manager's level minus
        // one (not curLevel). m_bErr 1 shows a message without a level. Any other value shows
        // nothing. A baoji of 2 or more picks texts that include it, with separate texts for
        // single and ten-fold mode.
        if (m_bErr == 0)
        {
            is_LevelUp = true;
            if (baoji < 2)
            {
                sc = string.Format(GameUI.Get().GetDicText(41004), num, ZhulingBroadManager.Get().m_data.m_CurLevel - 1);
            }
            else
            {
                int dicID;
                if (num == 1) 
                { 
                    dicID = 41008; 
                }
                else
                { 
                    dicID = 41010; 
                }
                sc = string.Format(GameUI.Get().GetDicText(dicID), num, baoji, ZhulingBroadManager.Get().m_data.m_CurLevel - 1);
            }
            ScreenFlowWordMgr.Get().Add(sc, 0);
        }
        else if (m_bErr == 1)
        {
            if (baoji < 2)
            {
                sc = string.Format(GameUI.Get().GetDicText(41003), num);
            }
            else
            {
                int dicID;
                if (num == 1)
                {
                    dicID = 41007;
                }
                else
                {
                    dicID = 41009;
                }
                sc = string.Format(GameUI.Get().GetDicText(dicID), num, baoji);
            }
            ScreenFlowWordMgr.Get().Add(sc, 0);
        }
        // TickLoad receives curLevel boxed as object.
        new LoadCommond(TickLoad, curLevel);
    }
    bool TickLoad(object level)
    {
        if (!is_LevelUp)
        {
            // Returns false while the animation runs. Level 1 is checked first and hides only the
            // previous orb, leaving the others as they were. Above the maximum, the current and
            // next orbs hide; at exactly the maximum, only the next orb hides; otherwise all three
            // are shown.
            if ((int)level - 1 == 0)
            {
                m_FrontButton.SetActive(false);
                jijingLabel.text = GameUI.Get().GetDicText(41012);
            }
            else if ((int)level > ZhulingBroadManager.Get().m_data.m_MaxLevel)
            {
                m_NextButton.SetActive(false);
                m_CurButton.SetActive(false);
                jijingLabel.text = GameUI.Get().GetDicText(41013);
            }
            else if ((int)level == ZhulingBroadManager.Get().m_data.m_MaxLevel)
            {
                m_NextButton.SetActive(false);
            }
            else
            {
                m_CurButton.SetActive(true);
                m_FrontButton.SetActive(true);
                m_NextButton.SetActive(true);
                jijingLabel.text = GameUI.Get().GetDicText(41012);
            }
            return true;
        }
        return false;
    }
    void SetValueLabel(int curLevel)
    {
        // Expects m_ValueLabelList to hold at least four labels, filled in HP, Atk, Def, Rage
        // order from the given row.
        string value = m_TableLv.GetIniData(curLevel.ToString(), "HP");
        m_ValueLabelList[0].text = value;

        string value1 = m_TableLv.GetIniData(curLevel.ToString(), "Atk");
        m_ValueLabelList[1].text = value1;

        string value2 = m_TableLv.GetIniData(curLevel.ToString(), "Def");
        m_ValueLabelList[2].text = value2;

        string value3 = m_TableLv.GetIniData(curLevel.ToString(), "Rage");
        m_ValueLabelList[3].text = value3;
    }
    void SetCurValueLabel(int curLevel)
    {
        string CurrentHP = m_TableLv.GetIniData(curLevel.ToString(), "CurrentHP");
        string value1 = m_TableLv.GetIniData(curLevel.ToString(), "CurrentAtk");
        string value2 = m_TableLv.GetIniData(curLevel.ToString(), "CurrentDef");
        string value3 = m_TableLv.GetIniData(curLevel.ToString(), "CurrentRage");
        // Each stat whose value is "0" is left out. For example, HP 10, Atk 0, Def 3, Rage 0 gives
        // the 10277 text with 10, then the 10279 text with 3.
        string valuestring = CurrentHP == "0" ? string.Empty : GameUI.Get().GetDicText(10277) + " " + CurrentHP + " ";
        string Atkstring = value1 == "0" ? string.Empty : GameUI.Get().GetDicText(10278) + " " + value1 + " ";
        string defstring = value2 == "0" ? string.Empty : GameUI.Get().GetDicText(10279) + " " + value2 + " ";
        string ragestring = value3 == "0" ? string.Empty : GameUI.Get().GetDicText(10280) + " " + value3;
        m_CurValueLabel.text = valuestring + Atkstring + defstring + ragestring;

    }

    #region 球体的初始化和设置
    void SetQiuButton(int curLevel)
    {
        // The front, current and next orbs show levels curLevel - 1, curLevel and curLevel + 1.
        // With curLevel 6, the sprite colours use remainders 0, 1, 2 and the backgrounds use
        // levels 5, 6, 7.
        Color color = GetColor((curLevel - 1) % 5);
        Color color1 = GetColor(curLevel % 5);
        Color color2 = GetColor((curLevel + 1) % 5);

        Color bgColor = GetBackgroundColor(curLevel-1);
        Color bgColor1 = GetBackgroundColor(curLevel);
        Color bgColor2 = GetBackgroundColor(curLevel +1);


        m_FrontButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor;
        m_FrontButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = color;
        m_FrontButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = color;

        m_CurButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor1;
        m_CurButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = color1;
        m_CurButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = color1;

        m_NextButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().color = bgColor2;
        m_NextButton.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().color = color2;
        m_NextButton.transform.FindChild("Texture").gameObject.GetComponent<UITexture>().color = color2;

        SetQiuButtonLabelFont();
        SetQiuButtonLabel(curLevel);
    }
    void SetQiuButtonLabelFont()
    {
        // Label scale acts as font size; the centre orb's label (30) is smaller than the side
        // orbs' (40).
        m_FrontButton.transform.FindChild("Label").gameObject.transform.localScale = new Vector3(40, 40, 1);
        m_CurButton.transform.FindChild("Label").gameObject.transform.localScale = new Vector3(30, 30, 1);
        m_NextButton.transform.FindChild("Label").gameObject.transform.localScale = new Vector3(40, 40, 1);
    }
    void SetQiuButtonLabel(int curLevel)
    {
        string s = GameUI.Get().GetDicText(41001);
        // Text 41001 is formatted with each orb's level and wrapped in an NGUI colour tag,
        // [f6fbab] to [-].
        m_FrontButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "[f6fbab]" + string.Format(s, curLevel - 1) + "[-]";
        m_CurButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "[f6fbab]" + string.Format(s, curLevel) + "[-]";
        m_NextButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "[f6fbab]" + string.Format(s, curLevel + 1) + "[-]";

    }
    void SetAllPropertyQiuSprite(int curLevel)
    {
        // Orb i shows level curLevel + i - 1. It gets the ziqiu background without the two frame
        // sprites when that level is a multiple of 5, and baiqiu with frames otherwise. For
        // example, curLevel 6 gives levels 5, 6, 7 and ziqiu, baiqiu, baiqiu. At curLevel 0 only
        // the middle orb is ziqiu.
        for (int i = 0; i < m_ButtonList.Count; ++i)
        {
            string spriteName=string.Empty;
            if (curLevel == 0)
            {
                if(i == 1)
                    spriteName="ziqiu";
                else
                    spriteName="baiqiu";
            }
            else
            {
                if ((curLevel + i - 1) % 5 == 0)
                    spriteName="ziqiu";
                else
                    spriteName="baiqiu";
            }

            m_ButtonList[i].transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = spriteName;
            if (spriteName.Equals("ziqiu"))
            {
                m_ButtonList[i].transform.FindChild("Sprite (kuang)1").gameObject.SetActive(false);
                m_ButtonList[i].transform.FindChild("Sprite (kuang)2").gameObject.SetActive(false);
            }
            else
            {
                m_ButtonList[i].transform.FindChild("Sprite (kuang)1").gameObject.SetActive(true);
                m_ButtonList[i].transform.FindChild("Sprite (kuang)2").gameObject.SetActive(true);
            }
            
        }
    }
    #endregion
    #region 注灵材料	注灵丹
    void SetZhulingDan()
    {
        GameObject Item = this.transform.FindChild("Item").gameObject;
        // Shows the bag count of the upgrade item; LevelUp calls this every time, so the count
        // follows each upgrade.
        Item.transform.FindChild("Label(cost)").gameObject.GetComponent<UILabel>().text = BagManager.Get().GetTypeItemCountInBag(m_ZhulingDanId).ToString();
    }
    /// <summary>
    /// 更改按钮状态
    /// </summary>
    /// <param name="type">按钮状态，1为单次，其他为连续</param>
    void ChangeZhulingButtonBgSprite(byte type)
    {
        if (type == 1)
        {
            m_xuanzeOne.SetActive(true);
            m_xuanzeTen.SetActive(false);
        }
        else
        {
            m_xuanzeOne.SetActive(false);
            m_xuanzeTen.SetActive(true);
        }
        // Stored on the manager, where LevelUp reads it to pick 1 or 10 and ClickZhulingButton
        // sends it as the request type.
        ZhulingBroadManager.Get().m_ChoiceType = type;
    }
#endregion
    #region tip

    public void SetTip(int level, Vector3 vec, bool isShow)
    {
        // Hiding moves the tip off-screen to y -540 and scales it to zero instead of deactivating
        // it. ClickFrontButton at level 0 passes -1 and ends up here.
        if (level < 0 || !isShow)
        {
            Tip.transform.localPosition=new Vector3(0, -540, 0);
            Tip.transform.localScale = Vector3.zero;
            return;
        }
        string tip = GameUI.Get().GetDicText(41011);
        string p1 = GetPropertyValue(level, "CurrentHP");
        string p2 = GetPropertyValue(level, "CurrentAtk");
        string p3 = GetPropertyValue(level, "CurrentDef");
        string p4 = GetPropertyValue(level, "CurrentRage");
        
        // Multiples of 5 get a two-row layout with wide spacing; other levels run the non-empty
        // bonuses together on one line.
        if (level % 5 == 0)
        {
            Tip.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = tip + "\n" + p1 + "      " + p2 + "\n" + p3 + "      " + p4;
        }
        else
        {
            Tip.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = tip + "\n" + p1 + p2 + p3 + p4;
        }
        
        Tip.transform.localPosition = vec;
        Tip.transform.localScale = Vector3.one;
    }
    /*+10生命      +1攻击      +3防御      +1次灵身*/
    string GetPropertyValue(int level,string valueName)
    {
        string value1 = m_TableLv.GetIniData(level.ToString(), valueName);
        // A zero value gives an empty string, so that stat is left out of the tip. An unknown name
        // returns null, which string concatenation treats as empty.
        if (value1.Equals("0"))
        {
            return string.Empty;
        }
        switch (valueName)
        {
            case "CurrentHP"     :
                return GameUI.Get().GetDicText(10277) + value1;
            case "CurrentAtk"    :
                return GameUI.Get().GetDicText(10278) + value1;
            case "CurrentDef"    :
                return GameUI.Get().GetDicText(10279) + value1;
            case "CurrentRage"   :
                return GameUI.Get().GetDicText(10280) + value1;
            default              :return null;
        }
    }
    #endregion

    #endregion
    #region 关闭注灵界面
    public void CloseBroad()
    {
        ZhulingBroadManager.Get().Show(false);
    }
    #endregion
    #region 点击
    #region 球体的点击		球体的点击显示tip
    public void ClickCurButton()
    {
        // Each orb's tip shows that orb's level (current, +1 or -1) at a fixed offset beside it.
        SetTip(ZhulingBroadManager.Get().m_data.m_CurLevel, new Vector3(-120, 120, 0), true);
    }
    public void ClickNextButton()
    {
        SetTip(ZhulingBroadManager.Get().m_data.m_CurLevel + 1, new Vector3(120, 90, 0), true);
    }
    public void ClickFrontButton()
    {
        SetTip(ZhulingBroadManager.Get().m_data.m_CurLevel - 1, new Vector3(-350, 90, 0), true);
    }
    #endregion
    #region 选择注灵次数
    public void ClickChoiceOne()
    {
        ChangeZhulingButtonBgSprite(1);
    }
    public void ClickChoiceTen()
    {
        // Ten-fold mode is stored as 3, not 10; only type 1 counts as single anywhere in this
        // class.
        ChangeZhulingButtonBgSprite(3);
    }
    #endregion
    #region 点击注灵按钮	注灵
    public void ClickZhulingButton()
    {
        // With fewer than one upgrade item, the shop opens on the hot-sale tab instead of sending
        // a request.
        if (BagManager.Get().GetTypeItemCountInBag(m_ZhulingDanId) < 1)
        {
            ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
            return;
        }
        
        // m_iCnt stays 1 in both modes; the mode travels in type.
        SendWingLevelUpMsg msg = new SendWingLevelUpMsg
        {
            type = ZhulingBroadManager.Get().m_ChoiceType,
            m_ItemID = m_ZhulingDanId,
            m_iCnt = 1,
        };
        msg.Send();
    }
    #endregion
    #endregion
}
