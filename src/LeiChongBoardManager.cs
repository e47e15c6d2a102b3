/*
 * Drives the cumulative-pay reward board, where each page is one level from the "total_pay" table.
 * A page shows the level's pay threshold, detail text, reward items, a preview model and a claim
 * button. Init loads the table. initBoard must run before any page is filled, because it caches
 * the labels, the level count and the item pool, and hooks the page, claim and charge buttons.
 * refresh, refresh_page, left and right each set displayVipLevel and then call setPageButtonAnim
 * and fillPage. Claimed levels are bits of the player's m_iTotalPayFlag; reached levels come from
 * comparing getPayed against each row's "pay" value.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeiChongBoardManager : UIBase
{
    #region 固定成员
    public LeiChongBoard m_Board;
    static LeiChongBoardManager m_Instance = null;
    /// <summary>
    /// Label on the claim button. Its text also serves as state, because SendGetTotalPayAward
    /// compares it with dictionary text 50127.
    /// </summary>
    UILabel takeButtonText = null;
    #endregion

    #region 固定方法
    /// <summary>
    /// Creates the single instance on first use and runs Init, so the "total_pay" table is loaded
    /// before any other call.
    /// </summary>
    public static LeiChongBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new LeiChongBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    override public void Init()
    {
        m_Name = "LeiChongBoardManager";
        m_SrcName = "LeiChongBoard";
        totalPayTable = TableManager.Get().GetTableFrom("total_pay");
    }

    /// <summary>
    /// Showing jumps back to the first reached level with an unclaimed award, via refresh; hiding
    /// leaves displayVipLevel as it was.
    /// </summary>
    override public void Show(bool isShow)
    {
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                refresh();
            }
        }
    }

    /// <summary>
    /// Activates the board on a chosen level instead of the default one; refresh_page clamps the
    /// index into range.
    /// </summary>
    public void showPage(int index)
    {
        if(m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(true);
            refresh_page(index);
        }
    }

    public void initBoard(bool isShow)
    {
        // Pushes the shared font to every child that handles SetLabel.
        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        CurrentVip = m_Board.currentLevel.GetComponent<UILabel>();
        NeededCharge = m_Board.needCharge.GetComponent<UILabel>();
        DetailText = m_Board.detailText.GetComponent<UILabel>();
        takeButtonText = m_Board.takenButton.FindChild("Sprite (lingqu)").GetComponentInChildren<UILabel>();
        takeButtonText.SetLabel(GameUI.Get().m_MyFont);
        MainManager.Get().SetBlackSide(takeButtonText);
        // Starts greyed; setTakenButton switches it to white once the displayed level is reached.
        takeButtonText.color = Color.gray * 0.5f;
        CurrentVip.text = string.Empty;
        NeededCharge.text = string.Empty;
        DetailText.text = string.Empty;
        // Number of table rows; pages run from 1 to this count, and each page reads the row keyed
        // by its number as text.
        vipLevelCount = totalPayTable.GetIniCount();
        itemPool = new VipBoardItemPool(m_Board.item);
        // Each += adds a handler, so these hooks rely on initBoard running once per board.
        m_Board.rightButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += right;
        m_Board.leftButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += left;
        m_Board.takenButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += this.SendGetTotalPayAward;
        m_Board.chargeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += this.chargeClick;

        // The arrow animations reuse the atlas of the task board's background sprite, so that
        // board must exist when this runs.
        UIAtlas atlas = MainManager.Get().m_Broad.m_goTask.transform.FindChild("Background").GetComponent<UISlicedSprite>().atlas;
        rightAnim = NGUITools.AddChild<UISprite>(m_Board.rightButton.gameObject);
        leftAnim = NGUITools.AddChild<UISprite>(m_Board.leftButton.gameObject);
        rightAnim.atlas = atlas;
        leftAnim.atlas = atlas;
        UISpriteAnimation anim = rightAnim.gameObject.AddComponent<UISpriteAnimation>();
        anim.framesPerSecond = 8;
        // Both arrows cycle sprites whose names start with "schong" at 8 frames a second;
        // setPageButtonAnim shows each only when unclaimed awards lie in that direction.
        anim.namePrefix = "schong";
        UISpriteAnimation anim2 = leftAnim.gameObject.AddComponent<UISpriteAnimation>();
        anim2.framesPerSecond = 8;
        anim2.namePrefix = "schong";

        RechargeManager.Get().AddRechargeAniObj(m_Board.chargeButton);
        // The claim button's effect object is kept so setTakenButton can switch it on only when a
        // reached level is still unclaimed.
        takenEffect = RechargeManager.Get().AddRechargeAniObj(m_Board.takenButton, false);
    }

    void SendGetTotalPayAward()
    {
        // When the button shows the already-claimed text, a click opens the shop's hot-sale tab
        // instead of asking the server for the award.
        if(takeButtonText.text == GameUI.Get().GetDicText(50127))
        {
            ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
        }
        else
        {
            // Requests the award for the level currently displayed, which need not be the lowest
            // unclaimed one.
            SendGetTotalPayAward msg = new SendGetTotalPayAward();
            msg.m_Lv = displayVipLevel;
            msg.Send();
        }
    }

    void chargeClick()
    {
        RechargeManager.Get().Show(true);
    }

    override public void Clear()
    {

    }
    #endregion

    #region 自定义成员
    /// <summary>
    /// Reward entries for the current page, rebuilt by generateList and copied into itemPool by
    /// fillPage.
    /// </summary>
    List<string> vipBoardItemPropList = new List<string>();
    int vipLevelCount;
    /// <summary>
    /// Page currently shown; refresh_page, left and right keep it between 1 and vipLevelCount.
    /// </summary>
    int displayVipLevel;
    VipBoardItemPool itemPool;
    UISprite rightAnim;
    UISprite leftAnim;
    GameObject takenEffect = null;
    #endregion

    #region 自定义方法
    /// <summary>
    /// Only the claim button is re-evaluated against the current flag; the arrow animations keep
    /// their previous state.
    /// </summary>
    public void RecvGetTotalPayAward()
    {
        if(m_Board != null)
        {
            setTakenButton();
        }
    }
    public void refresh()
    {
        // getMinDisplayLevel gives the lowest reached level not yet claimed, and Max keeps the
        // result from falling below 1.
        displayVipLevel = Mathf.Max(1, getMinDisplayLevel());
        if (m_Board != null)
        {
            setPageButtonAnim();
            fillPage();
        }
    }
    public void refresh_page( int index )
    {
        // E.g. with 10 levels, index 0 shows page 1 and index 12 shows page 10.
        displayVipLevel = Mathf.Clamp(index, 1, vipLevelCount);
        if (m_Board != null)
        {
            setPageButtonAnim();
            fillPage();
        }
    }
    /// <summary>
    /// Updates only the remaining-amount label. NeededCharge stays null until initBoard has run.
    /// </summary>
    public void refreshMoney()
    {
        if (NeededCharge != null)
        {
            NeededCharge.text = getNeededChargeString();
        }
    }
    /// <summary>
    /// True when any level from 1 up to the highest reached one lacks its claim bit, e.g. reached 3
    /// with flag 0b011 gives true because level 3 is unclaimed.
    /// </summary>
    public bool hasNotTakenAward()
    {
        for (int i = 1; i <= getCanOpenLevel(); i++)
        {
            if (!totalPayAwardDidTaken(i))
            {
                return true;
            }
        }
        return false;
    }

    void fillPage()
    {
        string detail = totalPayTable.GetIniData(displayVipLevel.ToString(), "detail");
        // Angle brackets in the table text become square brackets before reaching the label.
        DetailText.text = detail.Replace('<', '[').Replace('>', ']');
        // Shows the amount paid so far, with dictionary text 10322 appended.
        CurrentVip.text = getPayed().ToString() + GameUI.Get().GetDicText(10322);
        NeededCharge.text = getNeededChargeString();

        generateList();
        // The pool is sized to the entry count before each slot is assigned its entry string.
        itemPool.resize(vipBoardItemPropList.Count);
        for (int i = 0; i < vipBoardItemPropList.Count; i++)
        {
            itemPool[i] = vipBoardItemPropList[i];
        }

        // Arrows are hidden on the first and last page, matching the bounds checked in left and
        // right.
        MailBoxBoardManager.setButtonActive(m_Board.leftButton, displayVipLevel != 1);
        MailBoxBoardManager.setButtonActive(m_Board.rightButton, displayVipLevel != vipLevelCount);
        setTakenButton();
    }
    #endregion

    #region UI组件
    public UILabel CurrentVip { get; set; }
    public UILabel NeededCharge { get; set; }
    public UILabel DetailText { get; set; }
    #endregion

    #region UI及UI调用

    void close()
    {
        Show(false);
    }

    void right()
    {
        // Paging is ignored while UICharacterManager reports a weapon load, since every page
        // change requests a new preview model through generateList.
        if(UICharacterManager.Get().loadingWeapon)
        {
            return;
        }
        if (displayVipLevel == vipLevelCount)
        {
            return;
        }
        displayVipLevel++;
        setPageButtonAnim();
        fillPage();
    }

    void left()
    {
        if (UICharacterManager.Get().loadingWeapon)
        {
            return;
        }
        if (displayVipLevel == 1)
        {
            return;
        }
        displayVipLevel--;
        setPageButtonAnim();
        fillPage();
    }

    int getPayed()
    {
        // Divides the player's recharge total by the "Value" column of the globalconf
        // "yuanBaoBiLi" row using integer division, e.g. 250 / 10 gives 25. The table is parsed on
        // every call.
        int yb_max_value = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("yuanBaoBiLi", "Value"));
        return GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / yb_max_value;
    }

    int getMinDisplayLevel()
    {
        // E.g. with reached level 3 and flag 0b001, level 2 is returned; with all three claimed
        // the result is 4, clamped to vipLevelCount.
        for (int i = 1; i < getCanOpenLevel() + 1 ; i++)
        {
            if(!totalPayAwardDidTaken(i) )
            {
                return i;
            }
        }
        return Mathf.Clamp(getCanOpenLevel()+1, 1, vipLevelCount);
    }

    int getCanOpenLevel()
    {
        // Counts consecutive rows from 1 whose "pay" value the paid amount meets, e.g. thresholds
        // 10, 50, 100 with 60 paid break at 3 and give 2. Meeting every row gives vipLevelCount.
        int i = 1;
        for(; i <= vipLevelCount; i++)
        {
            if(getPayed() < int.Parse(totalPayTable.GetIniData(i.ToString(), "pay")) )
            {
                break;
            }
        }
        return i-1;
    }

    void setPageButtonAnimVisible(UISprite sp, bool visible)
    {
        sp.gameObject.active = visible;
    }

    void setPageButtonAnim()
    {
        setPageButtonAnimVisible(rightAnim, hasRightAward());
        setPageButtonAnimVisible(leftAnim, hasLeftAward());
    }

    Table totalPayTable;

    bool hasRightAward()
    {
        if(displayVipLevel == vipLevelCount)
        {
            return false;
        }
        // Looks for an unclaimed level above the current page but no higher than the highest
        // reached level.
        for (int i = displayVipLevel+1; i < getCanOpenLevel() + 1; i++)
        {
            if (!totalPayAwardDidTaken(i))
            {
                return true;
            }
        }
        return false;
    }

    bool hasLeftAward()
    {
        if (displayVipLevel == 1)
        {
            return false;
        }

        // The upper bound is the smaller of the current page and one past the highest reached
        // level, e.g. page 5 with reached 3 checks levels 1 to 3.
        for (int i = 1; i < Mathf.Min(displayVipLevel, getCanOpenLevel() + 1); i++)
        {

            if (!totalPayAwardDidTaken(i))
            {
                return true;
            }
        }
        return false;
    }

    string getNeededChargeString()
    {
        int needed = int.Parse(totalPayTable.GetIniData(displayVipLevel.ToString(), "pay"));
        int payed = getPayed();
        // E.g. 100 needed and 60 paid gives "40"; a reached level shows "0" rather than a negative
        // amount.
        return (Mathf.Max(0 , needed - payed)).ToString() + GameUI.Get().GetDicText(10322);
    }

    void setTakenButton() 
    {
        int k = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
        // Operator precedence makes this k & (1 << (displayVipLevel - 1)), the claim bit of the
        // shown level.
        int nowNeededFlag = k & 1 << displayVipLevel - 1;
        // The first pass decides by reach: an unreached page gets an inactive, greyed button
        // without effect.
        if (getCanOpenLevel() < displayVipLevel)
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, false);
            takenEffect.SetActiveRecursively(false);
            takeButtonText.color = Color.gray * 0.5f;
        }
        else
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
            takenEffect.SetActiveRecursively(true);
            takeButtonText.color = Color.white;
        }
        // A claimed level overrides that. The button stays active so a click can lead to the shop,
        // its effect is off, and the text becomes 50127, the value SendGetTotalPayAward tests.
        if (nowNeededFlag > 0)
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
            takenEffect.SetActiveRecursively(false);
            takeButtonText.text = GameUI.Get().GetDicText(50127);
        }
        else
        {
            takeButtonText.text = GameUI.Get().GetDicText(50119);
        }
    }

    bool totalPayAwardDidTaken(int vipLevel)
    {
        int flag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
        // Level 3 tests bit 0b100, so a flag of 5 (0b101) means claimed.
        int nowNeededFlag = flag & 1 << vipLevel - 1;
        return nowNeededFlag > 0 ? true : false;
    }

    void generateList()
    {
        vipBoardItemPropList.Clear();
        // The preview is cleared first so each page sets its own model.
        m_Board.modelView.GetComponent<UITexture>().material = null;

        string s = totalPayTable.GetIniData(displayVipLevel.ToString(), "item1");
        // "0" in a column means no entry; up to five plain item strings are collected in column
        // order.
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
        }
        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "item2");
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
        }
        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "item3");
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
        }
        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "item4");
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
        }
        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "item5");
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
        }

        int equipCount = 0;
        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "equipe");
        if (s != "0")
        {
            vipBoardItemPropList.Add(s);
            // The first ';'-separated field of the equipment entry is the ID passed to getWeapon
            // for the preview.
            int weaponID = int.Parse(s.Split(new char[] { ';' })[0]);
            UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f, 0);
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(weaponID);
            equipCount++;
        }

        s = totalPayTable.GetIniData(displayVipLevel.ToString(), "partner");
        if (s != "0")
        {
            // Two ';' fields are appended to the partner ID before it joins the list. Its ID then
            // replaces any equipment preview set above.
            s += ";1;1";
            vipBoardItemPropList.Add(s);
            UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f, 0);
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(int.Parse(s.Split(new char[] { ';' })[0]));
            equipCount++;
        }

        // With neither an equipment nor a partner entry, the preview falls back to getWeapon(3).
        if (equipCount == 0)
        {
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(3);
        }
    }

    /// <summary>
    /// Builds a DataGeneral for the given ID whose equipment list holds the initial weapon named in
    /// that ID's "newplayer" table row.
    /// </summary>
    DataGeneral getGeneralData(int id)
    {
        DataGeneral g = new DataGeneral();
        g.m_iGeneralId = id;
        Table table = TableManager.Get().GetTableFrom("newplayer");
        int m_IniWeaponID = int.Parse(table.GetIniData(id.ToString(), "iniWeaponID"));
        Item w = Item.GetItem(m_IniWeaponID, 0);
        g.m_EquipList.Add(w);
        return g;
    }

    #endregion
}
