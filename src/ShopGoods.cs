/*
 * Drives one goods slot in the shop or AthleticsHonourManager window, bound to a DataShopGoods by
 * SetData. Awake caches the labels and sprites under the parent object. SetData fills them through
 * property setters whose text depends on ShopBroad.s_eCurShopTag, then sets the limits, cooldown
 * and title badge, and finally calls OnMyEnable. The cooldown state lives on the DataShopGoods
 * (m_bIsLastCDBuy, m_fcd, m_lastTime), so binding the same data again resumes it, and Update
 * counts it down. OnClick checks VIP level and balance, then opens the deal panel or sends a
 * one-unit buy.
 */
using UnityEngine;

public class ShopGoods : DragWinProc
{

    #region 内部数据 && 更改回调
    private UILabel m_lblName;
    /// <summary>
    /// This is the remaining server-wide count: -1 means no server limit, 0 blocks buying, and 1
    /// makes SetBeginCD skip the cooldown.
    /// </summary>
    public int m_Serverlimit = -1;
    /// <summary>
    /// This is the remaining per-player count, with the same -1 and 0 rules. A value of 1 clears
    /// the cooldown text and skips the cooldown.
    /// </summary>
    public int m_PerLimit = -1;
    public UILabel m_lblPrice;
    private UILabel m_lblOldPrice;
    private UILabel m_lblDisPrice;
    private UISprite m_sprIcon;
    private UISprite m_sprRank;
    public UILabel m_lblLimitNum;
    private UILabel m_lblLimitTime;
    public UISprite m_sprTitle;
    private UISprite m_sprLine;
    private UISprite m_sprGray;
    private UILabel m_lblgoumai;
    private ETimer m_timer = new ETimer();
    /// <summary>
    /// Holds the bound record and its cooldown state. It is null until SetData, and Update does
    /// nothing while it is null.
    /// </summary>
    public DataShopGoods m_Data = null;
    public long m_i64GoodsGUID;
    public int m_iGoodsId;
    public int m_Index = 1;

    private bool m_bIsBegin = false;
    /// <summary>
    /// The label is written only if Awake found it. The value goes into the private field name,
    /// which hides the inherited name within this class, so gameObject.name (checked in OnClick) is
    /// unchanged.
    /// </summary>
    public string m_sName
    {
        set
        {
            if (m_lblName != null)
            {
                m_lblName.text = value.ToString();

            }

            name = value;

        }
        get { return name; }
    }
 
    private string name;
    /// <summary>
    /// Zero blanks the label. Otherwise the text is dictionary text 12543, then the number, then a
    /// suffix: 12544 while the honour board is active or on the YUANQI tab, 12545 on JIFENSHOP,
    /// else 10296. For example, 50 on JIFENSHOP with the honour board hidden gives 12543 + "50" +
    /// 12545. The backing value is stored even if the label is missing.
    /// </summary>
    public int m_iPrice
    {
        set
        {
            if (m_lblPrice != null)
            {
                if (value == 0)
                {
                    m_lblPrice.text = string.Empty;
                }
                else
                {
                    if (AthleticsHonourManager.Get().m_Broad != null && AthleticsHonourManager.Get().m_Broad.gameObject.activeSelf == true)
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(10296);
                    }

                }

            }
            price = value;

        }
        get { return price; }
    }
    private int price;
    /// <summary>
    /// This uses the same suffixes as m_iPrice with prefix 10607, but it ignores the honour board.
    /// Zero hides the line sprite.
    /// </summary>
    public int m_iOldPrice
    {
        set
        {
            if (m_lblOldPrice != null)
            {
                if (value == 0)
                {
                    m_lblOldPrice.text = string.Empty;
                    m_sprLine.alpha = 0;
                }
                else
                {
                    if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                    {
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(10296);
                    }

                    m_sprLine.alpha = 1;

                    // Stretches the line to the text width and keeps y and z. For example, a
                    // relativeSize.x of 3 at label scale 20 gives an x scale of 60.
                    Vector3 v = m_sprLine.transform.localScale;
                    v.x = m_lblOldPrice.relativeSize.x * m_lblOldPrice.transform.localScale.x;
                    m_sprLine.transform.localScale = v;


                }


            }
            oldPrice = value;

        }
        get { return oldPrice; }
    }
    private int oldPrice;
    /// <summary>
    /// Uses prefix 10608 and the tab suffixes, and zero blanks the label. SetData later uses this
    /// value to decide whether it replaces m_iPrice.
    /// </summary>
    public int m_iDisPrice
    {
        set
        {
            if (m_lblDisPrice != null)
            {
                if (value == 0)
                {
                    m_lblDisPrice.text = string.Empty;
                }
                else
                {
                    if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                    {
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(10296);
                    }

                }

            }

            disPrice = value;


        }
        get { return disPrice; }
    }
    private int disPrice;
    /// <summary>
    /// Falls back to the sprite "weizhi" when the icon's current atlas lacks the name, so SetData
    /// sets the atlas before assigning this.
    /// </summary>
    public string m_IconName
    {
        set
        {
            if (m_sprIcon.atlas.GetSprite(value) == null)
            {
                m_sprIcon.spriteName = "weizhi";
            }
            else
            {
                m_sprIcon.spriteName = value;
            }


        }
        get
        {

            return m_sprIcon.spriteName;
        }
    }
    public int m_iPriceAdd;
    public int m_Type;
    public int m_ibuyOnce;

    private bool m_bCanBuy = true;
    private int m_iNeedViplv;
    /// <summary>
    /// Takes milliseconds and stores whole seconds by integer division: 2500 becomes 2 and 999
    /// becomes 0. A zero result or a per-player limit of 1 clears the time label; otherwise the
    /// label is left as it is.
    /// </summary>
    public int m_ibuyCD
    {
        set
        {
            mCD = value / 1000;
            if (m_PerLimit == 1)
            {
                m_lblLimitTime.text = string.Empty;
            }
            if (mCD == 0)
            {
                m_lblLimitTime.text = string.Empty;

            }

        }
        get
        {
            return mCD;
        }

    }
    int mCD;
    /// <summary>
    /// "0" or an empty string clears the label, and other values are formatted into text 12546. The
    /// getter returns the label text, not the value that was set.
    /// </summary>
    public string m_LimitTime
    {
        set
        {
            if (value == "0" || value == string.Empty)
            {
                m_lblLimitTime.text = string.Empty;
                
            }
            else
            {

                m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12546), value);
                
            }
        }
        get
        {
            return m_lblLimitTime.text;
        }
    }




    #endregion
    #region  回调
    /// <summary>
    /// Every widget except "gray" is looked up under the parent transform, so this component sits
    /// on a child of the slot. "gray" is this object's own child, which makes its parent's collider
    /// this object's collider.
    /// </summary>
    void Awake()
    {
        m_lblName = transform.parent.FindChild("Label(name)").GetComponent<UILabel>();
        m_lblPrice = transform.parent.FindChild("Label(price)").GetComponent<UILabel>();
        m_lblOldPrice = transform.parent.FindChild("Label(oldPrice)").GetComponent<UILabel>();
        m_lblDisPrice = transform.parent.FindChild("Label(disPrice)").GetComponent<UILabel>();
        m_sprIcon = transform.parent.FindChild("Sprite (good)").GetComponent<UISprite>();
        m_sprRank = transform.parent.FindChild("Sprite (rank)").GetComponent<UISprite>();
        m_lblLimitNum = transform.parent.FindChild("Label(limitNum)").GetComponent<UILabel>();
        m_lblLimitTime = transform.parent.FindChild("Label(limitTime)").GetComponent<UILabel>();
        m_sprTitle = transform.parent.FindChild("Sprite (title)").GetComponent<UISprite>();
        m_sprLine = transform.parent.FindChild("line/Sprite (line)").GetComponent<UISprite>();
        m_sprGray = transform.FindChild("gray").GetComponent<UISprite>();
    }

    /// <summary>
    /// Acts only while a cooldown is pending. Each time m_timer.TimePass(1.0f) is true, m_fcd drops
    /// by one and the label shows the rest; once it is already 0 the timer stops, m_fcd reloads the
    /// full cooldown, the label clears and buying re-enables. For example, m_fcd 3 shows 2, 1, 0
    /// and clears on the fourth tick. m_lastTime is refreshed every tick for OnMyEnable.
    /// </summary>
    void Update()
    {
        if (m_Data == null)
        {
            return;
        }
        if (m_Data.m_bIsLastCDBuy)
        {
            if (m_timer.TimePass(1.0f))
            {
                if (m_Data.m_fcd > 0)
                {
                    m_Data.m_fcd--;


                    m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547), BufferBroad.Get().TimeFormat((int)m_Data.m_fcd * 1000));
                }
                else
                {
                    m_timer.Stop();
                    m_Data.m_fcd = mCD;
                    m_lblLimitTime.text = string.Empty;
                    IsCanBuy(true);
                    m_Data.m_bIsLastCDBuy = false;

                }
                m_Data.m_lastTime = Time.time;

            }

        }


    }
    /// <summary>
    /// Needs m_Data set, and is called at the end of SetData. With a per-player limit of 1, a zero
    /// cooldown or no pending cooldown, it only clears the label. If more seconds have passed since
    /// m_lastTime than m_fcd, the cooldown is dropped. Otherwise whole elapsed seconds are
    /// subtracted and buying stays disabled: m_fcd 30 and 12.7 s elapsed leave 18.
    /// </summary>
    void OnMyEnable()
    {
        if (m_PerLimit == 1)
        {
            m_lblLimitTime.text = string.Empty;
        }
        else if (mCD == 0)
        {
            m_lblLimitTime.text = string.Empty;
        }
        else if (m_Data.m_bIsLastCDBuy == false)
        {
            m_lblLimitTime.text = string.Empty;
        }
        else
        {

            if (Time.time - m_Data.m_lastTime > m_Data.m_fcd)
            {
                m_timer.Stop();
                m_Data.m_bIsLastCDBuy = false;
            }
            else
            {
                m_timer.Stop();
                m_timer.Start();
                m_Data.m_fcd = m_Data.m_fcd - ((int)(Time.time - m_Data.m_lastTime));
                IsCanBuy(false);
                m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547), BufferBroad.Get().TimeFormat((int)m_Data.m_fcd * 1000));
            }


        }


    }
    #endregion
    #region  对下列数据的访问





    /// <summary>
    /// Called after a buy message is sent. It is skipped for a per-player limit of 1, a zero
    /// cooldown or a server limit of 1. Otherwise it disables buying, marks the data as cooling
    /// down, stamps m_lastTime and loads the full cooldown in seconds before showing it.
    /// </summary>
    public void SetBeginCD()
    {
        if (m_PerLimit == 1)
        {
            return;
        }
        else if (mCD == 0)
        {
            return;
        }
        else if (m_Serverlimit == 1)
        {

            return;
        }
        else
        {
            m_timer.Stop();
            m_timer.Start();
            IsCanBuy(false);
            m_Data.m_bIsLastCDBuy = true;
            m_Data.m_lastTime = Time.time;
            m_Data.m_fcd = mCD;
            m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547), BufferBroad.Get().TimeFormat((int)m_Data.m_fcd * 1000));
        }
    }
    /// <summary>
    /// A server limit other than -1 takes precedence and shows "remaining/max" in text 12549.
    /// Without one, a per-player limit shows in 12548, and both at -1 clear the label. A count of 0
    /// then forces its own text and blocks buying; when both are 0, the server text is written last
    /// and wins. For example, server -1 with per-player 0 of 5 shows "0/5" and disables buying.
    /// </summary>
    private void SetLimitNum(int serverlimit, int perlimit, int maxServer, int Maxper)
    {

        m_Serverlimit = serverlimit;
        m_PerLimit = perlimit;
        if (serverlimit == -1 && perlimit != -1)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12548), perlimit.ToString() + "/" + Maxper.ToString());
        }
        else if (serverlimit != -1)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12549), serverlimit.ToString() + "/" + maxServer.ToString());
        }
        else if (serverlimit == -1 && perlimit == -1)
        {
            m_lblLimitNum.text = string.Empty;
        }
        if (perlimit == 0)
        {

            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12548), perlimit.ToString() + "/" + Maxper.ToString());
        }
        if (serverlimit == 0)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12549), serverlimit.ToString() + "/" + maxServer.ToString());
        }

        if (m_Serverlimit == 0 || perlimit == 0)
        {

            IsCanBuy(false);
        }
        else
        {
            IsCanBuy(true);
        }
    }
    /// <summary>
    /// Disabling turns off this object's collider so clicks stop, and tints the gray overlay
    /// without changing its alpha; enabling sets the overlay's alpha to 0. The "goumai" label is
    /// looked up and recoloured only while ShopManager's board is active.
    /// </summary>
    private void IsCanBuy(bool isCan)
    {
        m_bCanBuy = isCan;
        if (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.active == true)
        {
            m_lblgoumai = transform.FindChild("goumai").GetComponent<UILabel>();
        }
        if (isCan == true)
        {
            if (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.active == true)
            {
                m_lblgoumai.color = Color.white;
            }
            m_sprGray.transform.parent.collider.enabled = true;

            m_sprGray.alpha = 0;
        }
        else
        {
            if (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.active == true)
            {
                m_lblgoumai.color = Color.gray * 0.5f;
            }
            m_sprGray.transform.parent.collider.enabled = false;
            m_sprGray.color = Color.gray;
        }
    }


    /// <summary>
    /// 设置商品的数据
    /// </summary>
    /// <param name="m_goods">绑定的数据</param>
    public void SetData(DataShopGoods m_goods)
    {
        m_Data = m_goods;
        m_Index = m_goods.m_Index;
        m_iGoodsId = m_goods.m_iGoodsId;
        m_Type = m_goods.m_iGoodsType;
        m_sName = m_goods.m_sName;
        // Type 1 uses the item atlas and type 2 the equip atlas, both for icon and title. Type 3
        // uses the heads atlas for icon and rank and reads rank and starRank for this goods ID
        // from general_main. Other types keep the current atlas.
        if (m_goods.m_iGoodsType == 1)
        {
            m_sprIcon.atlas = m_sprTitle.atlas = GameUI.Get().m_ItemAtlas;
            

        }
        else if (m_goods.m_iGoodsType == 2)
        {
            m_sprIcon.atlas = m_sprTitle.atlas = GameUI.Get().m_EquipAtlas;
        }
        else if (m_goods.m_iGoodsType == 3)
        {
            m_sprIcon.atlas = m_sprRank.atlas = GameUI.Get().m_HeadsAtlas;

            Table m_GodHeroData = TableManager.Get().GetTableFrom("general_main");
            int iPing = System.Convert.ToInt32(m_GodHeroData.GetIniData(m_goods.m_iGoodsId.ToString(), "rank"));
            m_sprRank.spriteName = GeneralItem.GetPinJiePicName(iPing);
			int iStar = System.Convert.ToInt32(m_GodHeroData.GetIniData(m_goods.m_iGoodsId.ToString(), "starRank"));
			GeneralItem.SetStar(iStar , iPing , transform.parent);
        

        }
        if (m_goods.m_iGoodsType == 3)
        {
            m_sprRank.alpha = 1;
        }
        else
        {
            m_sprRank.alpha = 0;
            // For types other than 3, SetStar is called with -1 and 0.
            GeneralItem.SetStar(-1 , 0 , transform.parent);
        }
        
        m_IconName = m_goods.m_sIconName;
        // Both price setters read s_eCurShopTag, so the current tab must already be set when
        // SetData runs.
        m_iPrice = m_iOldPrice = m_goods.m_iPrice;
        m_iDisPrice = m_goods.m_iDisPrice;
        m_iPriceAdd = m_goods.m_iPriceAdd;
        m_ibuyOnce = m_goods.m_buyOnce;

        // Runs before m_ibuyCD, so the per-player limit is in place when the cooldown setter
        // checks it for 1.
        SetLimitNum(m_goods.m_ServerLimit, m_goods.m_iEachLimit, m_goods.m_iMaxServerLimit, m_goods.m_iMaxEachLimit);

        m_ibuyCD = m_goods.m_ibuyCD;

        m_iNeedViplv = m_goods.m_iNeedVipLv;
        // The price turns red when it exceeds m_iYuanQi on the YUANQI tab, or GetYuanBao() on any
        // other tab. The check uses the base price, before the discount swap below.
        m_lblPrice.color = new Color(0.93f, 0.95f, 0.67f, 1);

        if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            if (m_iPrice > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
            {

                m_lblPrice.color = Color.red;
            }


        }
        else
        {
            if (m_iPrice > GameMain.m_sGameMain.m_Me.GetYuanBao())
            {

                m_lblPrice.color = Color.red;
            }
        }




        if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_NEW)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "new";

        }
        else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_HOTSALE)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "hot";
        }
        else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_DISCOUNT)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "sale";
        }
        else
        {
            m_sprTitle.alpha = 0;
        }

        m_sprTitle.MakePixelPerfect();

        // Outside DISCOUNT, a nonzero discount replaces m_iPrice and rewrites its label, while
        // m_iOldPrice keeps the base. For example, base 100 and discount 80 on the NEW tab give
        // old 100 and price 80.
        if (ShopBroad.s_eCurShopTag != EMSHOPTAGTYPE.SHOPTAG_DISCOUNT)
        {
            if (m_iDisPrice != 0)
            {
                m_iPrice = m_iDisPrice;
            }
        }

       OnMyEnable();

    }
    #endregion

    /// <summary>
    /// Acts only when the GameObject is named "Button", and does nothing if neither board is
    /// active. In the shop, a VIP level below m_iNeedViplv blocks the buy, and outside YUANQI a
    /// balance below either price also blocks it. In the honour window only the VIP check applies.
    /// If m_ibuyOnce is 0 the deal panel opens with this slot; otherwise one unit is sent and the
    /// cooldown starts.
    /// </summary>
    private void OnClick()
    {
        if (gameObject.name == "Button")
        {
            

            if (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.gameObject.activeSelf == true)
            {
                if (GameMain.m_sGameMain.m_Me.GetVipLv() < m_iNeedViplv)
                {
                    ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12550), m_iNeedViplv), 0);
                    return;
                }

                else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                {
                }
                else if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_iPrice || GameMain.m_sGameMain.m_Me.GetYuanBao() < m_iDisPrice)
                {

                    ScreenFlowWordMgr.Get().YuanBaoBuZu();
                    return;
                }

                if (m_ibuyOnce == 0)
                {
                    ShopManager.Get().m_Broad.ShowDealPanel(true, this);

                }
                else
                {
                    SendBuyShopGoodsMsg m_Msg = new SendBuyShopGoodsMsg();
                    m_Msg.m_Index = m_Index;
                    m_Msg.m_iGoodsId = m_iGoodsId;
                    m_Msg.m_iNum = 1;
                    m_Msg.Send();
                    SetBeginCD();
                }
            }
            else if (AthleticsHonourManager.Get().m_Broad != null && AthleticsHonourManager.Get().m_Broad.gameObject.activeSelf == true)
            {
                if (GameMain.m_sGameMain.m_Me.GetVipLv() < m_iNeedViplv)
                {
                    ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12550), m_iNeedViplv), 0);
                    return;
                }

                if (m_ibuyOnce == 0)
                {
                    AthleticsHonourManager.Get().m_Broad.ShowDealPanel(true, this);

                }
                else
                {
                    SendBuyShopGoodsMsg m_Msg = new SendBuyShopGoodsMsg();
                    m_Msg.m_Index = m_Index;
                    m_Msg.m_iGoodsId = m_iGoodsId;
                    m_Msg.m_iNum = 1;
                    m_Msg.Send();
                    SetBeginCD();
                }
            }
        }
    }
    /// <summary>
    /// Shows the store tooltip for this goods ID with the item's normal price set to 0. It points
    /// the tooltip's buy action at OnClick, so the same checks apply there. The tooltip's buy
    /// button is scaled to zero while buying is blocked.
    /// </summary>
    void OnGoodsHover(GameObject obj)
    {
        Item item = Item.GetItem(m_iGoodsId , 0);
        item.attribute_normal.price = 0;
		if(ToolTipManager.Get().m_Broad != null)
		{
        	ToolTipManager.Get().m_Broad.m_ShopTipBuy = OnClick;
		}
        BagItemBroad.ShowTooltip(item, true, obj ,eBroadType.eBroadTypeItemStore, false, true);
        if (m_bCanBuy == true)
        {
            ToolTipManager.Get().m_Broad.m_StoreTipBuy.transform.localScale = Vector3.one;
        }
        else
        {
            ToolTipManager.Get().m_Broad.m_StoreTipBuy.transform.localScale = Vector3.zero;
        }
    }
}
