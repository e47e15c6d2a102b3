/*
 * Drives one partner slot. Awake binds the slot's child widgets by their paths, and m_eBoxType
 * decides which widgets are bound. Setters then fill in the name, grade letter, counters and state
 * badge. OnClick forwards the click to the handler that matches GeneralBroad.s_iCurTag. Static
 * helpers map grade ids to letter suffixes and build or refresh a three-star column under any
 * transform. Awake reads m_eBoxType, so the field must hold its final value before then. Troops
 * boxes bind the lock and sign sprites instead of the count, badge and selection widgets.
 */
using UnityEngine;

public class GeneralItem : MonoBehaviour
{
    public int m_iGeneralId;    //伙伴ID
    string mName = string.Empty;//伙伴姓名
    UILabel m_lblName;          //伙伴姓名控件
    public UILabel m_lblSoulNum;//魂魄数量控件
    UILabel m_lblTuPoLv;        //突破等级控件
    public EM_GeneralBoxType m_eBoxType;
    public EM_GeneralState m_eZhaoMuState;
    public int m_iIndex;        //在数据List中的key，用于排序等操作
    public UISprite m_sprHead;
    public UISprite m_sprYiChuZhan;//已在阵上标识
    public UISprite m_sprSelect;   //选定标识
    public UISprite m_sprNumBg;
    public UISprite m_sprTuPoBg;
    public UISprite m_sprHunpo;
    public int m_iSoulNum;
    public bool m_bIsLocked = true;

    /// <summary>
    /// Cache of the "general_main" table, shared by all items. The SetStar overload that takes a
    /// generalID loads it on first use.
    /// </summary>
    public static Table m_generalTable = null;

    public UISlicedSprite m_sprLock;    //阵容耳机用的自定义Box，初始时锁住的象征
    public UISlicedSprite m_sprSign;    //同上，站位号

    //伙伴品阶图片
    private UISprite m_sprPinJie;           //品阶图
    private int mPinJie;

    public string m_sName
    {
        set
        {
            // Before Awake binds m_lblName, an assigned name is dropped completely, and the getter
            // keeps returning the previous value.
            if (m_lblName != null)
            {
                m_lblName.text = mName = value;
            }
        }
        get
        {
            return mName;
        }
    }

    //暂且处理突破显示，战魂显示
    public void SetNum(int type, int val)
    {
        // A zero value clears both labels and hides both backgrounds, whatever the type. Type 0
        // shows the soul count, and any other type shows the breakthrough level. Only one of the
        // two counters is ever visible at a time.
        if (val == 0)
        {
            m_lblSoulNum.text = string.Empty;
            if (m_sprNumBg != null)
                m_sprNumBg.alpha = 0;
            m_lblTuPoLv.text = string.Empty;
            if (m_sprTuPoBg != null)
                m_sprTuPoBg.alpha = 0;
        }
        else
        {
            if (type == 0)
            {
                // m_iSoulNum is updated only here, so a call with val 0 keeps the previous soul
                // count.
                m_iSoulNum = val;
                // Values above 99 are capped in the display. For example, 120 shows as "99+".
                if (val <= 99)
                    m_lblSoulNum.text = val + string.Empty;
                else
                    m_lblSoulNum.text = "99+";

                if (m_sprNumBg != null)
                    m_sprNumBg.alpha = 1;
                m_lblTuPoLv.text = string.Empty;
                if (m_sprTuPoBg != null)
                    m_sprTuPoBg.alpha = 0;
            }
            else
            {
                if (val <= 99)
                    m_lblTuPoLv.text = val + string.Empty;
                else
                    m_lblTuPoLv.text = "99+";

                if (m_sprTuPoBg != null)
                    m_sprTuPoBg.alpha = 1;
                m_lblSoulNum.text = string.Empty;
                if (m_sprNumBg != null)
                    m_sprNumBg.alpha = 0;
            }
        }
    }

    public int m_iPinJie
    {
        set
        {
            mPinJie = value;
            // Grade 0 hides the sprite and gives it an empty sprite name.
            m_sprPinJie.alpha = mPinJie == 0 ? 0 : 1;
            m_sprPinJie.spriteName = GetPinJiePicName(mPinJie);
            m_sprPinJie.MakePixelPerfect();

        }
        get
        {
            return mPinJie;
        }
    }

    //根据品阶ID获得需要的图片名
    public static string GetPinJiePicName(int PinjieId)
    {
        string strPinJieName = string.Empty;

        // Ids 1 to 4 map to D, C, B and A. Id 0 and any unlisted id return an empty string.
        switch (PinjieId)
        {
            case 0:
                strPinJieName = string.Empty;
                break;
            case 1:
                strPinJieName = "D";
                break;
            case 2:
                strPinJieName = "C";
                break;
            case 3:
                strPinJieName = "B";
                break;
            case 4:
                strPinJieName = "A";
                break;
        }

        return strPinJieName;
    }
    //根据品阶设置星级
    public static void SetStar(int starRank, int pinJie, Transform parent)
    {
        // Uses the default star-column offset (-24, -8, 0) under the parent.
        SetStar(starRank, pinJie, parent, new Vector3(-24, -8, 0));
    }

    public static void SetStar(int starRank, int generalID, int pinJie, Transform parent)
    {
        if (m_generalTable == null)
        {
            m_generalTable = TableManager.Get().GetTableFrom("general_main");
        }
        // A positive generalID replaces both passed values with the "starRank" and "rank" columns
        // of that id's table row. int.Parse throws if a cell is not an integer.
        if (generalID > 0)
        {
            starRank = int.Parse(m_generalTable.GetIniData(generalID + "", "starRank"));
            pinJie = int.Parse(m_generalTable.GetIniData(generalID + "", "rank"));

        }
        SetStar(starRank, pinJie, parent, new Vector3(-24, -8, 0));
    }

    //根据步骤确定图片生成
    public static void SetStar(int starRank, int pinJie, Transform parent, Vector3 pos)
    {
        Transform starTransform = parent.FindChild("Star");

        // A rank of -1 hides an existing column by scaling it to zero instead of destroying it, so
        // a later call can show it again.
        if (starRank == -1)
        {
            if (starTransform != null)
            {
                starTransform.localScale = Vector3.zero;
            }
            return;
        }

        // The first call creates the "Star" child with sprites star0 to star2. pos is used only
        // here, so later calls keep the first position.
        if (starTransform == null)
        {
            GameObject panelStarRank = new GameObject("Star");
            panelStarRank.transform.parent = parent;
            panelStarRank.transform.localPosition = pos;
            panelStarRank.transform.localScale = Vector3.one;

            int tmpOff = -16;
            for (int i = 0; i < 3; i++)
            {
                // Example: starRank 2 with pinJie 3 gives star0 and star1 the sprite "starB", and
                // star2 the sprite "starEmpty".
                string spriteName = (i + 1) <= starRank ? "star" + GetPinJiePicName(pinJie) : "starEmpty";
                UISprite tmpSprite = NGUITools.AddSprite(panelStarRank, GameUI.Get().m_HeadsAtlas, spriteName);
                tmpSprite.name = "star" + i;
                tmpSprite.depth = 11;
                tmpSprite.transform.localScale = new Vector3(15, 14, 1);
                // Local y is (1 - i) * -16, which places star0, star1 and star2 at -16, 0 and 16.
                tmpSprite.transform.localPosition = new Vector3(0, (1 - i) * tmpOff, 0);
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // Depends on the children star0 to star2 that the creation branch above names.
                UISprite tmpSprite = (starTransform.FindChild("star" + i)).GetComponent<UISprite>();
                string spriteName = (i + 1) <= starRank ? "star" + GetPinJiePicName(pinJie) : "starEmpty";
                tmpSprite.spriteName = spriteName;
                tmpSprite.transform.localScale = new Vector3(15, 14, 1);
            }
            // Restores the normal scale, which undoes an earlier hide with rank -1.
            starTransform.localScale = Vector3.one;
        }
    }


   

    #region 实现
    void Awake()
    {
        m_sprHead = transform.FindChild("Sprite (head)").GetComponent<UISprite>();
        m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
        // Box types other than troops bind the badge, selection, soul-icon, counter labels and
        // counter backgrounds used by SetNum and SetPartnerState.
        if (m_eBoxType != EM_GeneralBoxType.BOX_TROOPS)
        {
            m_sprYiChuZhan = transform.FindChild("Sprite (yichuzhan)").GetComponent<UISprite>();
            Transform selecttest = transform.FindChild("Sprite (selectd)");
            if (selecttest != null)
            {
                m_sprSelect = selecttest.GetComponent<UISprite>();
            }
            // The badge and the selection mark share the heads atlas.
            m_sprYiChuZhan.atlas = m_sprSelect.atlas = GameUI.Get().m_HeadsAtlas;
            m_sprYiChuZhan.spriteName = "yichuzhan";
            m_sprYiChuZhan.MakePixelPerfect();
            m_sprSelect.spriteName = "selectd";
            m_sprSelect.MakePixelPerfect();

            m_sprHunpo = transform.FindChild("Sprite (hun)").GetComponent<UISprite>();
            m_sprHunpo.atlas = GameUI.Get().m_HeadsAtlas;
            m_sprHunpo.spriteName = "hun";
            m_sprHunpo.MakePixelPerfect();

            m_lblSoulNum = transform.Find("Label(num)").GetComponent<UILabel>();
            m_lblTuPoLv = transform.Find("Label(tupoLv)").GetComponent<UILabel>();

            m_sprNumBg = transform.FindChild("SlicedSprite (zhiye)").GetComponent<UISprite>();
            m_sprTuPoBg = transform.FindChild("SlicedSprite (tupo)").GetComponent<UISprite>();
            m_sprNumBg.atlas = GameUI.Get().m_HeadsAtlas;
            m_sprNumBg.spriteName = "quan";
            m_sprTuPoBg.atlas = GameUI.Get().m_HeadsAtlas;
            m_sprTuPoBg.spriteName = "kuang2";
        }

        if (m_eBoxType == EM_GeneralBoxType.BOX_TROOPS)
        {
            m_sprLock = transform.FindChild("Sprite (lock)").GetComponent<UISlicedSprite>();
            m_sprSign = transform.FindChild("Sprite (sign)").GetComponent<UISlicedSprite>();
            m_sprSign.gameObject.SetActiveRecursively(false);//先隐藏，点锁开锁后再显示
        }

        // The name label and the grade sprite are bound for every box type.
        m_lblName = transform.Find("Label(name)").GetComponent<UILabel>();
        m_sprPinJie = transform.FindChild("Sprite (pinjie)").GetComponent<UISprite>();
        m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
    }
  
    void OnClick()
    {
        // Tags 0, 2, 3 and 4 map to the info, RongHe, breakthrough and team handlers. Any other
        // tag, including 1, ignores the click.
        switch (GeneralBroad.s_iCurTag)
        {
            case 0:
                EventInfo();
                break;
            case 2:
                EventRongHe();
                break;
            case 3:
                EventBreakThrough();
                break;
            case 4:
                EventTeamValue();
                break;
        }
    }
    void EventInfo()
    {
        // Array and soul boxes pass this item itself. Troops boxes pass only the id, and an empty
        // slot with id 0 is ignored.
        if (m_eBoxType == EM_GeneralBoxType.BOX_ARRAY || m_eBoxType == EM_GeneralBoxType.Box_GENERALSOUL)
        {
            if (GeneralManager.Get().m_Broad != null)
            {
                GeneralManager.Get().m_Broad.SetSelectObj(this);
            }
        }
        else if (m_eBoxType == EM_GeneralBoxType.BOX_TROOPS)
        {
            if (GeneralManager.Get().m_Broad != null && m_iGeneralId != 0)
            {
                GeneralManager.Get().m_Broad.SelectPartner(m_iGeneralId);
            }
        }
    }

    void EventBreakThrough()
    {
        BreakThroughManager.Get().ChooseSrcGeneral(this);
    }

    void EventRongHe()
    {
        // Works only while the board's general tag is active. Otherwise dictionary text 25011 is
        // shown.
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            SanGongManager.Get().m_SanGongBroad.SetRightTargetIndex(m_iGeneralId);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(25011);
        }
    }
    void EventTeamValue()
    {
        // Requires both the board and its team board. The same id updates both the team data and
        // the board's selection UI.
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.m_TeamBoard != null)
        {
            GeneralManager.Get().m_Broad.m_TeamBoard.SetSelectData(m_iGeneralId);
            GeneralManager.Get().m_Broad.SetSelectUI(m_iGeneralId);
        }
    }
    void OnDoublePressed()
    {
    }

    #endregion

    //设置是否为特殊伙伴的状态
    public void SetPartnerState(int ChuZhan, int YuHua, int HuFa, int BeiDouQiXing)
    {
        // Order of priority: ChuZhan, then YuHua, then HuFa, then BeiDouQiXing. Only the value 1
        // counts. For example, (0, 1, 1, 0) shows "yiyuhua". If no flag is set, the badge is
        // hidden.
        m_sprYiChuZhan.alpha = 1;
        if (ChuZhan == 1)
        {
            m_sprYiChuZhan.spriteName = "yichuzhan";
            return;
        }
        if (YuHua == 1)
        {
            m_sprYiChuZhan.spriteName = "yiyuhua";
            return;
        }
        if (HuFa == 1)
        {
            m_sprYiChuZhan.spriteName = "yihufa";
            return;
        }

        if (BeiDouQiXing == 1)
        {
            m_sprYiChuZhan.spriteName = "yishangwei";
            return;
        }

        m_sprYiChuZhan.alpha = 0;
    }
}
