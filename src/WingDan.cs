/*
 * Drives one item slot on the wing board. SetData fills its labels and icon from item_main and
 * keeps the type, quality, item id, cost and held count, which the click and cost handlers turn
 * into level-up or rank-up messages. Before sending, each path checks the current level or rank
 * against a cap read from global text, and shows a floating message instead once that cap is
 * reached.
 */
using UnityEngine;

public class WingDan : MonoBehaviour
{
    private UILabel m_lblCost;
    private UILabel m_lblCurNum;
    private BagItemBroad bagitem;
    private UISprite m_sprIcon;

    public enum eDanTYPE
    {
        LEVEL,
        RANK,
    }

    private eDanTYPE m_CurDanType;
    private int m_iQuality;
    private int m_iDanID;
    private int m_iCost;
    private int m_iCurNum;
    private Table temp;
    Table m_TableWing;

    void Awake()
    {
        m_lblCost = transform.FindChild("Label(cost)").GetComponent<UILabel>();
        m_lblCurNum = transform.FindChild("Label(curNum)").GetComponent<UILabel>();
        bagitem = gameObject.GetComponent<BagItemBroad>();

        Transform itemTransform = this.transform.FindChild("SlicedSprite (item)");

        if(itemTransform!=null)
            m_sprIcon=itemTransform.GetComponent<UISprite>();


        temp = TableManager.Get().GetTableFrom("item_main");
        m_TableWing = TableManager.Get().GetTableFrom("wing_main");
    }

    private ETimer m_Timer = new ETimer();
    private bool m_bFlag = true;

    void Update()
    {
        if (m_Timer.TimePass(3.0f)) {
            m_bFlag = true;
        }
    }

    public void SetData(eDanTYPE type, int Quality, int DanID, int cost, int curNum)
    {
        m_CurDanType = type;
        m_iQuality = Quality;
        m_iDanID = DanID;
        m_iCost = cost;
        m_iCurNum = curNum;
        
        // The label found as Label(cost) shows curNum, and the one found as Label(curNum) shows
        // the item's name from item_main.
        m_lblCost.text = curNum.ToString();
        m_lblCurNum.text = temp.GetIniData(DanID.ToString(),"name");

        // An id of 0 has no item to refresh, so the icon falls back to a fixed sprite from the
        // item atlas.
        if (DanID != 0)
        {
            Item item = Item.GetItem(DanID, 0);

            bagitem.Refresh(item);
        }
        else
        {
            if (m_sprIcon != null)
            {
                m_sprIcon.atlas = GameUI.Get().m_ItemAtlas;
                m_sprIcon.spriteName = "chujiyuhuadan";
            }
        }
    }

    void OnClick()
    {
        // Ignored while the board's current tag is MSG_NONE.
        if (WingBoard.s_eCurTag == WingBoard.WINGBOARD_MENUTYPE.MSG_NONE)
            return;

        int maxLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeMax"));
        if (GameMain.m_sGameMain.m_Me.m_iWingLv >= maxLv) {   //超过升级的最大值以后飘字
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10374));
            return ;
        }

        // Sends quality as the type and m_iCost as the count, whereas Cost takes both as
        // arguments.
        SendWingLevelUpMsg yh = new SendWingLevelUpMsg();

        yh.type = (byte)m_iQuality;
        yh.m_ItemID = m_iDanID;
        yh.m_iCnt = m_iCost;

        yh.Send();
    }

    /// <summary>
    /// For rank slots these only change the rank button's sprite. For level slots they send one
    /// item, with CostTen choosing type 2 for quality 0 and type 3 otherwise.
    /// </summary>
    void CostOne()
    {
        if (m_CurDanType == WingDan.eDanTYPE.RANK)
        {
            WingManager.Get().m_Board.ChangeRankButtonBgSprite(0);
        }
        else
        {
            Cost((byte)m_iQuality, 1);
        }
    }


    void CostTen()
    {
        if (m_CurDanType == WingDan.eDanTYPE.RANK)
        {
            WingManager.Get().m_Board.ChangeRankButtonBgSprite(2);
        }
        else
        {
            if (m_iQuality == 0)
            {
                Cost(0x02, 1);
            }
            else
            {
                Cost(0x03, 1);
            }
        }
    }

    void StartRank()
    {
        Cost(WingManager.Get().m_Board.m_RankType, 1);
    }

    bool Cost(byte mType, int cnt)
    {
        // With nothing held, a message is shown and, for every id except 2700101, the hot-sale
        // shop page opens; no message is sent.
        if (m_iCurNum < 1)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10152));

			if (m_iDanID != 2700101)
			{
				ShopManager.Get().Show(true,EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
			}   

            return false;
        }

		if (m_CurDanType == WingDan.eDanTYPE.RANK)
        {
            int nowWingId=GameMain.m_sGameMain.m_Me.m_iWingId;
            // Rank is the wing id's distance from 1000001001 plus one; for example, id 1000001003
            // gives rank 3.
            int nowRank = nowWingId - 1000001001 + 1;

            // Convert.ToInt32 throws if the global text is not a number.
            int maxRank = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpRankMax"));
            if (nowRank >= maxRank)
            {   //超过升级的最大值以后飘字
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10368));
                return false;
            }

            SendWingRankUpMsg UpRank = new SendWingRankUpMsg();
            UpRank.mType = mType;
            UpRank.mItemId = m_iDanID;
            UpRank.mItemCnt = cnt;
            UpRank.Send();
        }
        else
        {
            int maxLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("WingUpgradeMax"));
            if (GameMain.m_sGameMain.m_Me.m_iWingLv >= maxLv) {   //超过升级的最大值以后飘字
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10374));
                return false;
            }

            SendWingLevelUpMsg yh = new SendWingLevelUpMsg();

            yh.type = mType;
            yh.m_ItemID = m_iDanID;
            yh.m_iCnt = cnt;

            yh.Send();

        }
        return true;
    }
}
