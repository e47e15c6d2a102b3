/*
 * Drives a recharge-reward panel that picks one of six reward tiers and shows that tier's art,
 * items, model and buttons. Four tiers are keyed to VIP rows and two to cumulative-pay rows. Awake
 * binds child widgets and loads the vip and total_pay tables; Start builds the per-tier sprite and
 * text lists and the tier thresholds, registers with HaoLiSongBuTingManager and shows it. Reset
 * converts the player's recharge total, picks the first tier whose claim bit is clear through
 * IsHeShi and IsGetAward, and hands it to Set, which fills the view and calls SetAward for the
 * item slots. Button callbacks open the recharge window or the VIP or cumulative-pay board page
 * that matches the current tier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HaoLiSongBuTingBoard : MonoBehaviour
{
    private UILabel m_lblMoneyCnt
    {
        get;
        set;
    }

    private UILabel m_lblDes
    {
        get;
        set;
    }

    private UILabel m_lblButtom
    {
        get;
        set;
    }

    /// <summary>
    /// Public list that InitValue re-points to GameUI's shared background atlas; nothing in this
    /// class adds to it, so an empty list leaves every sprite as it was.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();

    private UISprite m_sprV_1
    {
        get;
        set;
    }

    private UISprite m_sprV_2
    {
        get;
        set;
    }

    private UISprite m_sprV_3
    {
        get;
        set;
    }

    private UISprite m_sprV_4
    {
        get;
        set;
    }

    /// <summary>
    /// Four item slots collected in InitValue as Award/item0..item3; in SetAward, slot k shows
    /// table column k+1.
    /// </summary>
    private List<BagItemBroad> m_AwardList = new List<BagItemBroad>();

    private UISprite m_sprAwardToWhich
    {
        get;
        set;
    }

    private UISprite m_sprV2_ModelPic
    {
        get;
        set;
    }

    private UISprite m_sprV4_Extra
    {
        get;
        set;
    }

    private GameObject m_go38_567
    {
        get;
        set;
    }

    private GameObject m_goLiJiChongZhi
    {
        get;
        set;
    }

    private GameObject m_goLingQuJiangLi
    {
        get;
        set;
    }

    /// <summary>
    /// Tier index last passed to Set, from 0 to 5 in m_Moneylist order; LingQuJiangLi reads it to
    /// choose which board page to open.
    /// </summary>
    int mType = 0;

    public HaoLiSongBuTingBoard()
    {
    }

    void Awake()
    {
        // InitValue has to run first, because the lines below use m_lblDes and m_lblButtom, which
        // it assigns.
        InitValue();
        
        // Font and size 23 are broadcast only to the Award subtree; DontRequireReceiver lets
        // children without SetLabel or SetLabelSize pass silently.
        GameObject award = this.transform.FindChild("Award").gameObject;
        award.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        award.BroadcastMessage("SetLabelSize", 23, SendMessageOptions.DontRequireReceiver);

        m_lblDes.SetLabel(GameUI.Get().m_MyFont ,-3f);
        m_lblButtom.SetLabel(GameUI.Get().m_MyFont, -3f);

        // Both tables are loaded here, before Start reads thresholds from them and before SetAward
        // reads item columns.
        m_VipTable = TableManager.Get().GetTableFrom("vip");
        m_TotalPayTable = TableManager.Get().GetTableFrom("total_pay");
    }

    void Start()
    {
        // Gives the manager a reference to this board and adds the manager to GameUI's list.
        HaoLiSongBuTingManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(HaoLiSongBuTingManager.Get());

        // One list per tier key 0..5, in the same order as m_Moneylist: vip1, cumulative pay 1,
        // vip2, vip3, vip4, cumulative pay 4.
        m_list.Add(0, new List<string>());
        m_list.Add(1, new List<string>());
        m_list.Add(2, new List<string>());
        m_list.Add(3, new List<string>());
        m_list.Add(4, new List<string>());
        m_list.Add(5, new List<string>());

        // 1
        for (int i = 1; i < 5; i++)
        {
            // Each tier list gets four sprite names, prefix_1..prefix_4, at indices 0..3; Set
            // reads indices 1 and 2 as sprite names.
            m_list[0].Add("v1_" + i);
        }
        // 38
        for (int i = 1; i < 5; i++)
        {
            m_list[1].Add("38_" + i);
        }
        // vip2
        for (int i = 1; i < 5; i++)
        {
            m_list[2].Add("v2_" + i);
        }
        // vip3
        for (int i = 1; i < 5; i++)
        {
            m_list[3].Add("v3_" + i);
        }
        // vip4
        for (int i = 1; i < 5; i++)
        {
            m_list[4].Add("v4_" + i);
        }
        // totalpay
        for (int i = 1; i < 5; i++)
        {
            m_list[5].Add("588_" + i);
        }

        // Index 4 of each list is the description text that Set puts in m_lblDes; tier 2 gets an
        // empty string, so its label is blanked.
        m_list[0].Add(GameUI.Get().GetDicText(25023));
        m_list[1].Add(GameUI.Get().GetDicText(25024));
        m_list[2].Add(string.Empty);
        m_list[3].Add(GameUI.Get().GetDicText(25025));
        m_list[4].Add(GameUI.Get().GetDicText(25026));
        m_list[5].Add(GameUI.Get().GetDicText(25027));

        // Selection effects go on child 5 of 38_567 and on all four award slots, which InitValue
        // has already collected.
        SelectAnimation.Get().CreateSelcetObj(m_go38_567.transform.FindChild("5"));
        
        foreach(var item in m_AwardList)
        {
            SelectAnimation.Get().CreateSelcetObj(item.gameObject.transform);
        }

        // Thresholds come from reqPay of VIP rows 1-4 and from pay of cumulative-pay rows 1 and 4;
        // Convert.ToInt32 throws FormatException if a cell is not numeric.
        int vip1 = System.Convert.ToInt32(m_VipTable.GetIniData("1", "reqPay"));
        int vip2 = System.Convert.ToInt32(m_VipTable.GetIniData("2", "reqPay"));
        int vip3 = System.Convert.ToInt32(m_VipTable.GetIniData("3", "reqPay"));
        int vip4 = System.Convert.ToInt32(m_VipTable.GetIniData("4", "reqPay"));
        int total1 = System.Convert.ToInt32(m_TotalPayTable.GetIniData("1", "pay"));
        int total4 = System.Convert.ToInt32(m_TotalPayTable.GetIniData("4", "pay"));

        // Insertion order fixes the tier index: 0 vip1, 1 total1, 2 vip2, 3 vip3, 4 vip4, 5
        // total4. IsGetAward, Set and LingQuJiangLi all rely on this order.
        m_Moneylist.Add(vip1);
        m_Moneylist.Add(total1);
        m_Moneylist.Add(vip2);
        m_Moneylist.Add(vip3);
        m_Moneylist.Add(vip4);
        m_Moneylist.Add(total4);

        RechargeManager.Get().AddRechargeAniObj(m_goLiJiChongZhi.transform, true, true);

        // Called last, once m_list and m_Moneylist, which Reset and Set index into, are filled.
        HaoLiSongBuTingManager.Get().Show(true);
    }

    void InitValue()
    {
        // Every FindChild path must exist under this transform; FindChild returns null for a
        // missing child, so the following GetComponent or gameObject access throws
        // NullReferenceException.
        m_lblMoneyCnt = this.transform.FindChild("Label(moneycnt)").GetComponent<UILabel>();

        m_sprV_1 = this.transform.FindChild("Sprite (v1_1)").GetComponent<UISprite>();
        m_sprV_2 = this.transform.FindChild("Sprite (v1_2)").GetComponent<UISprite>();
        m_sprV_3 = this.transform.FindChild("Sprite (v1_3)").GetComponent<UISprite>();
        m_sprV_4 = this.transform.FindChild("Sprite (v1_4)").GetComponent<UISprite>();

        m_go38_567 = this.transform.FindChild("38_567").gameObject;
        m_goLiJiChongZhi = this.transform.FindChild("chongzhi/Button(chongzhi)").gameObject;
        m_goLingQuJiangLi = this.transform.FindChild("Button(liangqujiangli)").gameObject;

        m_Model = this.transform.FindChild("Model").GetComponent<UITexture>();

        m_sprAwardToWhich = this.transform.FindChild("tishi/Sprite (leichong)").GetComponent<UISprite>();
        m_sprV2_ModelPic = this.transform.FindChild("Sprite (v2_Model)").GetComponent<UISprite>();

        m_lblDes = this.transform.FindChild("Label(des)").GetComponent<UILabel>();

        m_sprV4_Extra = this.transform.FindChild("Sprite (v4_Extra)").GetComponent<UISprite>();

        m_lblButtom = this.transform.FindChild("Label(buttom)").GetComponent<UILabel>();
        
        foreach (var item in m_PubList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
        }

        // Exactly four slots are collected, matching the four item columns SetAward walks.
        for (int i = 0; i < 4; i++)
        {
            BagItemBroad item = this.transform.FindChild("Award/item" + i).GetComponent<BagItemBroad>();
            m_AwardList.Add(item);
        }
    }

    void Update()
    {
        
    }

    public void Reset()
    {
        // yuanBaoBiLi is the divisor that turns the stored recharge amount into the units the
        // thresholds are compared in. Integer division drops the remainder, e.g. 2599 / 10 = 259,
        // and a value of 0 throws DivideByZeroException.
        int TotalPay = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("yuanBaoBiLi" , "Value"));
        int TotalMoney = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / TotalPay;

        // Walks tiers in m_Moneylist order and stops at the first one IsHeShi accepts, which is
        // the first tier whose claim bit is clear.
        for (int i = 0; i < m_Moneylist.Count; i++)
        {
            if (IsHeShi(i, TotalMoney, m_Moneylist[i]))
            {
                Set(i, TotalMoney, m_Moneylist[i]);
                // Remaining amount needed for this tier, clamped at zero: a need of 300 with 259
                // paid shows 41, and a need of 100 with 259 paid shows 0.
                int v = m_Moneylist[i] - TotalMoney;
                m_lblMoneyCnt.text = Math.Max(0, v) + string.Empty;
                return;
            }
        }

        // When all six tiers are claimed, the last tier (cumulative pay 4) is shown, and
        // m_lblMoneyCnt keeps whatever text it already had.
        Set(m_Moneylist.Count - 1, TotalMoney, m_Moneylist[m_Moneylist.Count - 1]);
    }
    
    /// <summary>
    /// The returned value is the negation of IsGetAward(i): true when tier i's claim bit is clear,
    /// whatever curCnt and Need hold.
    /// </summary>
    public static bool IsHeShi(int i, int curCnt,int Need)
    {
        bool result = false;
        
        if (curCnt < Need)
        {
            result = true;
        }

        if (IsGetAward(i))
        {
            result = false;
        }else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Tiers 1 and 5 test the cumulative-pay flag and all other tiers test the VIP flag. Pwr is the
    /// table row (VIP 1-4, cumulative pay 1 or 4), and bit Pwr-1 marks that row as claimed.
    /// Example: tier 3 gives Pwr 3 and mask 4, so a VIP flag of 5 (binary 101) counts as claimed
    /// while 3 (binary 011) does not. Types outside 0..5 keep Pwr 1 and test bit 0 of the VIP flag.
    /// </summary>
    public static bool IsGetAward(int type)
    {
        int AwardFlag = 0;
        int Pwr = 1;
        if (type == 1 || type == 5)
        {
            AwardFlag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
        }else
        {
            AwardFlag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
        }
        switch (type)
        {
            case 0: Pwr = 1; break;
            case 1: Pwr = 1; break;
            case 2: Pwr = 2; break;
            case 3: Pwr = 3; break;
            case 4: Pwr = 4; break;
            case 5: Pwr = 4; break;
            default: break;
        }

        // 判断是否领取过
        int can = AwardFlag & (1 << (Pwr - 1));
        if (can > 0)
            return true;
        return false;
    }

    void Set(int sort,int cur,int need)
    {
        // Stored so LingQuJiangLi can map the shown tier to a board page.
        mType = sort;
        //sort :
        //: vip1 总充值1 vip2 vip3 vip4

        //背景根据type 不同变化
        m_sprV_2.spriteName = m_list[sort][1];
        // MakePixelPerfect resizes each sprite to its new image after the name change.
        m_sprV_2.MakePixelPerfect();

        m_sprV_3.spriteName = m_list[sort][2];
        m_sprV_3.MakePixelPerfect();

        m_lblDes.text = m_list[sort][4];
        
        // This board hides objects by setting scale to zero; Set always hides 38_567, and award
        // slots and buttons are toggled the same way.
        m_go38_567.transform.localScale = Vector3.zero;

        // Character id for the model texture; tier 2 leaves the default because it shows
        // m_sprV2_ModelPic and deactivates the model below.
        int image = 710037;
        // SetAward(0, row) reads a VIP table row and SetAward(1, row) a cumulative-pay row; each
        // row equals IsGetAward's Pwr for the same tier.
        switch (sort)
        {
            case 0: image = 710037;
                    SetAward(0, 1); break;
            case 1: 
                    image = 10001007;
                    SetAward(1, 1); break;
            case 2: SetAward(0, 2); break;
            case 3: 
                    image = 710065;
                    SetAward(0, 3); break;
            case 4:
                    image = 2210002;
                    SetAward(0, 4); break;
            case 5: 
                    image = 710012;
                    SetAward(1, 4); break;
            default:
                break;
        }
        
        // Cumulative-pay tiers use the leichong sprite and text 10347; VIP tiers use the vip
        // sprite and text 10346.
        if (sort == 1 || sort == 5)
        {
            m_sprAwardToWhich.spriteName = "leichong";
            m_lblButtom.text = GameUI.Get().GetDicText(10347);
        }
        else
        {
            m_sprAwardToWhich.spriteName = "vip";
            m_lblButtom.text = GameUI.Get().GetDicText(10346);
        }
        
        m_sprAwardToWhich.MakePixelPerfect();

        if (sort == 2)
        {
            m_sprV2_ModelPic.alpha = 1f;
            m_Model.gameObject.active = false;
        }
        else
        {
            m_Model.gameObject.active = true;
            m_sprV2_ModelPic.alpha = 0f;
            // The ratio is taken from the model texture's current scale before the material for
            // the chosen id is fetched.
            UICharacterManager.Get().setRatio(m_Model.transform.localScale.x, m_Model.transform.localScale.y, 1.2f, 0f);
            m_Model.material = UICharacterManager.Get().getGeneralByIDForWenGuo(image);
        }

        if (sort == 4)
        {
            m_sprV4_Extra.alpha = 1f;
        }else
        {
            m_sprV4_Extra.alpha = 0f;
        }

        // The claim button shows only when the tier is unclaimed and the converted total meets its
        // threshold; otherwise the recharge button's parent shows. Reset can pass an unclaimed
        // tier that has not been reached, e.g. cur 259 and need 300, and that case gets the
        // recharge button.
        if (IsGetAward(sort) == false && cur >= need)
        {
            m_goLiJiChongZhi.transform.parent.localScale = Vector3.zero;
            m_goLingQuJiangLi.transform.localScale = Vector3.one;
        }else
        {
            m_goLiJiChongZhi.transform.parent.localScale = Vector3.one;
            m_goLingQuJiangLi.transform.localScale = Vector3.zero;
        }
    }
    
    /// <summary>
    /// Type 0 reads VIP row val, columns onceItem1..4; any other type reads cumulative-pay row val,
    /// columns item1..4. Column i fills slot i-1.
    /// </summary>
    void SetAward(int type, int val)
    {
        if (type == 0)
        {
            for (int i = 1; i <= 4; i++)
            {
                string id;
                id = m_VipTable.GetIniData(val + string.Empty, "onceItem" + i);
                if (id != string.Empty && id != "0")
                {
                    // Cell format is id;count, e.g. "5001;3" gives item 5001 with count 3; a cell
                    // with no ';' part makes idCount[1] throw IndexOutOfRangeException.
                    string[] idCount = id.Split(new char[] { ';' });
                    Item item = Item.GetItem(System.Convert.ToInt32(idCount[0]), 0);
                    item.attribute_normal.count = System.Convert.ToInt32(idCount[1]);
                    m_AwardList[i - 1].Refresh(item);
                    m_AwardList[i - 1].transform.localScale = Vector3.one;
                }else
                {
                    // Empty or "0" cells hide the slot by scaling it to zero.
                    m_AwardList[i - 1].transform.localScale = Vector3.zero;
                }
            }
        }else
        {
            for (int i = 1; i <= 4; i++)
            {
                // Same id;count parsing and hiding rules as the VIP branch, read from the
                // cumulative-pay table.
                string id = m_TotalPayTable.GetIniData(val + string.Empty, "item" + i);
                if (id != string.Empty && id != "0")
                {
                    string[] idCount = id.Split(new char[] { ';' });
                    Item item = Item.GetItem(System.Convert.ToInt32(idCount[0]), 0);
                    item.attribute_normal.count = System.Convert.ToInt32(idCount[1]);
                    m_AwardList[i - 1].Refresh(item);
                    m_AwardList[i - 1].transform.localScale = Vector3.one;
                }
                else
                {
                    m_AwardList[i - 1].transform.localScale = Vector3.zero;
                }
            }
        }
    }

    void Close()
    {
        // Hides the panel through its manager.
        HaoLiSongBuTingManager.Get().Show(false);
    }

    void ChaKanVip()
    {
        VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
    }

    
    void LiJiChongZhi()
    {
        RechargeManager.Get().Show(true);
    }
    
    /// <summary>
    /// Maps the current tier to a board page using the same numbers IsGetAward uses as Pwr: tier 5
    /// opens LEICHONG page 4 and tier 3 opens VIP page 3. Before any Set call mType is 0, which
    /// gives VIP page 1.
    /// </summary>
    void LingQuJiangLi()
    {
        int mType2 = 1;
        switch (mType)
        {
            case 0: mType2 = 1; break;
            case 1: mType2 = 1; break;
            case 2: mType2 = 2; break;
            case 3: mType2 = 3; break;
            case 4: mType2 = 4; break;
            case 5: mType2 = 4; break;
            default: break;
        }
        if (mType == 5 || mType == 1)
        {
            VipAndLeiChongBoardManager.Get().ShowPage(VipAndLeiChongBoardManager.ECurOpenTab.LEICHONG, mType2);
        }else
        {
            VipAndLeiChongBoardManager.Get().ShowPage(VipAndLeiChongBoardManager.ECurOpenTab.VIP, mType2);
        }
    }
    
    private Table m_ItemTable;
    private Table m_VipTable;
    private Table m_TotalPayTable;
    
    private UITexture m_Model;

    /// <summary>
    /// Threshold per tier, indexed 0..5 by tier and filled in Start.
    /// </summary>
    private List<int> m_Moneylist = new List<int>();
    /// <summary>
    /// Per-tier sprite names at indices 0..3 and description at index 4, keyed by tier 0..5.
    /// </summary>
    private Dictionary<int, List<string>> m_list = new Dictionary<int, List<string>>();

    private int n = 0;

    void FreeSkill()
    {
        // Plays the character manager's general effect.
        UICharacterManager.Get().playGeneralEffect();
    }
}
