/*
 * Shows an item tooltip with its name, stats and price, plus buttons to use, sell or store the
 * item, a sell-quantity panel and a batch-use panel. ShowTooltip must run first: it records the
 * source slot in m_bibFrom, which every action handler reads. The sell and use panels are shown
 * and hidden by setting their scale to one or zero, while the content panel is turned on and off.
 * m_ItemSellNum and m_ItemUseNum hold the chosen quantities between the plus/minus handlers and
 * the final sell or use.
 */
using System;
using UnityEngine;

public class TooltipBroad : MonoBehaviour
{
    public UILabel m_itemNameLabel;
    public UISlicedSprite s1;
    public UnityEngine.GameObject m_uissItem;
    public UILabel m_isEQUedLabel;
    public UILabel m_NGUILabel;
    /// <summary>
    /// Slot inside the tooltip that shows the item, as opposed to m_bibFrom, the slot the item came
    /// from.
    /// </summary>
    public BagItemBroad m_bib;
    public GameObject m_uibm1;
    public GameObject m_uibm2;
    public GameObject m_uibm3;
    public GameObject m_StoreTipBuy;
    public GameObject m_StoreTipRecharge;
    public ShopTipBuy m_ShopTipBuy;
    /// <summary>
    /// Source slot, set on each ShowTooltip call from the object passed as WHERE; Sell, Cunru, Use
    /// and the quantity handlers all act on its item.
    /// </summary>
    public BagItemBroad m_bibFrom;
    public GameObject m_ContentTipPanel;
    public GameObject m_SellTipPanel;
    public UILabel m_SellSceneItemNameLabel;
    public UILabel m_ItemSellNumLabel;
    public UILabel m_ItemSellGoldLabel;
    /// <summary>
    /// Quantity chosen in the sell panel; ShowSellTip sets it to the whole stack, and ChangeSellNum
    /// keeps it between 1 and the stack count.
    /// </summary>
    private int m_ItemSellNum;
    private GameObject UseTipsPanel;
    /// <summary>
    /// Reset to 1 each time the use panel opens, and kept between 1 and the stack count by
    /// ChangeUseNum.
    /// </summary>
    private int m_ItemUseNum = 1;   //批量使用的数量
    private int m_IconSpriteScale = 66;

    private Color m_White, m_Gray;
    /// <summary>
    /// The colours are cached here because the button states below switch between white and gray.
    /// </summary>
    void Awake()
    {
        m_White = Color.white;
        m_Gray = Color.gray;
        ToolTipManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(ToolTipManager.Get());
        // Each button's existing "Sprite (shiyong)" child is hidden by zero scale, and a new label
        // is made with CretaLabel from a dictionary text ID at size 24.
        Transform temp = base.transform.FindChild("TipPanel/Buy/Sprite (shiyong)");
        temp.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("goumai", 0, 0, base.transform.FindChild("TipPanel/Buy").gameObject, 50120, 24);

        Transform temp2 = base.transform.FindChild("SellTipsPanel/Queding/Sprite (shiyong)");
        temp2.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("queding", 0, 0, base.transform.FindChild("SellTipsPanel/Queding").gameObject, 50097, 24);

        Transform temp4 = base.transform.FindChild("SellTipsPanel/Quxiao/Sprite (shiyong)");
        temp4.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("Quxiao", 0, 0, base.transform.FindChild("SellTipsPanel/Quxiao").gameObject, 50092, 24);
        UseTipsPanel = this.transform.FindChild("UseTipsPanel").gameObject;
        GameUI.Get().SetPublicBg(UseTipsPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(m_SellTipPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(m_ContentTipPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        // Adds the use button to the newcomer guide dictionary, under entry 19 with key 4.
        NewComerGuideManager.Get().m_Dic[19].Add(4, this.transform.FindChild("TipPanel/Image Button(use)").gameObject);
        // The tooltip starts hidden; ShowTooltip shows it.
        ToolTipManager.Get().Show(false);
    }

    //显示装备的提示
    public GameObject ShowTooltip(Item item, bool isRight, GameObject WHERE, eBroadType broadtype = eBroadType.WHERE_NONE, bool isTop = false, bool isShopTip = false)
    {
        // Fills and shows the tooltip for an item and returns the tooltip's GameObject. WHERE must
        // have a BagItemBroad for the action buttons to appear.
        ToolTipManager.Get().Show(true);

        UIAtlas a = null;
        if (item != null)
            a = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
        m_uissItem.name = "item_s";
        // The UIPanel is added only once, so later calls reuse it.
        if (m_uissItem.GetComponent<UIPanel>() == null)
            m_uissItem.AddComponent<UIPanel>();

        m_bib.Refresh(item);
        m_bibFrom = WHERE.GetComponent<BagItemBroad>();
        m_itemNameLabel.name = "name";
        m_itemNameLabel.font = GameUI.Get().m_MyFont;
        int SIZE_LABEL = 36;
        string color = Item.GetQualityColor(item.attribute_normal.itemQuality);
        m_itemNameLabel.supportEncoding = true;
        m_itemNameLabel.text = color + item.attribute_normal.name;
        // Upgraded equipment gets its level added to the name, so level 3 gives "Name + 3".
        if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
            if (item.attribute_equ.intensifyLevel > 0)
                m_itemNameLabel.text += " + " + item.attribute_equ.intensifyLevel.ToString();
        if (m_isEQUedLabel != null)
            m_isEQUedLabel.text = string.Empty;
        // The equipped text (10303) appears for items from the equip area, or for equipment shown
        // on the left; otherwise it stays empty.
        if (broadtype == eBroadType.WHERE_EQUIP || (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU && isRight == false))
        {
            m_isEQUedLabel.name = "name";
            m_isEQUedLabel.supportEncoding = true;
            m_isEQUedLabel.text = GameUI.Get().GetDicText(10303);
            m_isEQUedLabel.font = GameUI.Get().m_MyFont;
           
        }
        


        // The stats label is created once under the content panel and found by name after that, so
        // repeated calls don't stack up widgets.
        if (m_ContentTipPanel.transform.FindChild("shuxingLabel"))
            m_NGUILabel = m_ContentTipPanel.transform.FindChild("shuxingLabel").GetComponent<UILabel>();
        else
        {
            m_NGUILabel = NGUITools.AddWidget<UILabel>(m_ContentTipPanel);
            m_NGUILabel.name = "shuxingLabel";
        }
        m_NGUILabel.font = GameUI.Get().m_MyFont;
        m_NGUILabel.supportEncoding = true;
        m_NGUILabel.text = string.Empty;

        int SIZR_TEXT = 123;
        Item.addEquMessageToLabel(m_NGUILabel, item, broadtype, false);
        m_NGUILabel.gameObject.transform.localScale = GameUI.Get().m_DefaultFontScale;

        // The width uses the wider of the name label and the equipped label, and counts the
        // equipped label as 0 when it is missing.
        float width = (m_IconSpriteScale * SIZE_LABEL) + (m_itemNameLabel.relativeSize.x > (m_isEQUedLabel == null ? 0 : m_isEQUedLabel.relativeSize.x) ? m_itemNameLabel.relativeSize.x : m_isEQUedLabel.relativeSize.x) * m_NGUILabel.font.size;
        float height = m_NGUILabel.relativeSize.x * m_NGUILabel.font.size;
        m_NGUILabel.depth = 10;
        UILabel suimuquejiliansuo;
        if (m_ContentTipPanel.transform.FindChild("shuxingLabel_Price"))
            suimuquejiliansuo = m_ContentTipPanel.transform.FindChild("shuxingLabel_Price").GetComponent<UILabel>();
        else
        {
            suimuquejiliansuo = NGUITools.AddWidget<UILabel>(m_ContentTipPanel);
            suimuquejiliansuo.name = "shuxingLabel_Price";
        }
        suimuquejiliansuo.font = GameUI.Get().m_MyFont;
        suimuquejiliansuo.supportEncoding = true;
        suimuquejiliansuo.pivot = UIWidget.Pivot.BottomLeft;
        // A price of 0 leaves the price line empty. Otherwise dictionary format 20025 is filled
        // with the price and given the quality colour.
        if (item.attribute_normal.price == 0)
            suimuquejiliansuo.text = string.Empty;
        else
            suimuquejiliansuo.text = color + System.String.Format(GameUI.Get().GetDicText(20025), item.attribute_normal.price.ToString());
        suimuquejiliansuo.gameObject.transform.localScale = GameUI.Get().m_DefaultFontScale;
        Color cd = Color.black;
        Vector2 vd = new Vector2(1, 1);
        // Any open sell or use panel from an earlier tooltip is hidden.
        m_SellTipPanel.transform.localScale = Vector3.zero;
        ShowUseTip(false);
        // The action buttons are set up only when the source is a bag slot. Use and sell are
        // turned on or grayed out (with their collider off) according to canBagUse and canSell.
        if (m_bibFrom != null && m_bibFrom.itemType == BagItemBroad.BagItemBroadType.ITEM_BAG)
        {
            m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().SetLabel(GameUI.Get().m_MyFont);
            m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50124);
            m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().effectColor = cd;
            m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().effectDistance = vd;
            m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
            if (item.attribute_normal.canBagUse == true)
            {
                m_uibm1.collider.enabled = true;
                m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().color = m_White;
                m_uibm1.transform.FindChild("Background").GetComponent<UISprite>().color = m_White;
            }
            else
            {
                m_uibm1.collider.enabled = false;
                m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UILabel>().color = m_Gray * 0.5f;
                m_uibm1.transform.FindChild("Background").GetComponent<UISprite>().color = m_Gray;
            }

            m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().SetLabel(GameUI.Get().m_MyFont);
            m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50125);
            m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().effectColor = cd;
            m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().effectDistance = vd;
            m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;

            if (item.attribute_normal.canSell == true)
            {
                m_uibm3.collider.enabled = true;
                m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().color = m_White;
                m_uibm3.transform.FindChild("Background").GetComponent<UISprite>().color = m_White;
            }
            else
            {
                m_uibm3.collider.enabled = false;
                m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UILabel>().color = m_Gray * 0.5f;
                m_uibm3.transform.FindChild("Background").GetComponent<UISprite>().color = m_Gray;
            }
         
            m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().SetLabel(GameUI.Get().m_MyFont);
            m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().effectColor = cd;
            m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().effectDistance = vd;
            m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
            // The store button text depends on where the item sits: 50129 for the store and 50126
            // for carried items. Any other place keeps the text it had.
            if (m_bibFrom.m_broadType == eBroadType.WHERE_STORE)
            {
                m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50129);
            }
            else if (m_bibFrom.m_broadType == eBroadType.WHERE_CARRY)
            {
                m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50126);
            }
        }
        else
        {
            // For sources that are not bag slots, all three action buttons are turned off.
            m_uibm1.SetActiveRecursively(false);
            m_uibm2.SetActiveRecursively(false);
            m_uibm3.SetActiveRecursively(false);
        }
        if (isShopTip)
        {
            // The recharge animation is added only if it isn't there yet.
            if (m_StoreTipRecharge.transform.FindChild("RechargeAniObj") == null)
                RechargeManager.Get().AddRechargeAniObj(m_StoreTipRecharge.transform, true, true);

            m_StoreTipBuy.SetActiveRecursively(true);
            m_StoreTipRecharge.SetActiveRecursively(true);
        }
        else
        {
            m_StoreTipBuy.SetActiveRecursively(false);
            m_StoreTipRecharge.SetActiveRecursively(false);
        }
        return this.gameObject;
    }

    /// <summary>
    /// Sells m_ItemSellNum of the source item after checking that the item exists and that the
    /// count is between 1 and the stack count; each failure shows its own flow message.
    /// </summary>
    void Sell()
    {
        if (m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
            return;
        }
        if (m_ItemSellNum < 1)
        {
            ScreenFlowWordMgr.Get().Add(20027);
            return;
        }
        if (m_ItemSellNum > m_bibFrom.m_Item.attribute_normal.count)
        {
            ScreenFlowWordMgr.Get().Add(20028);
            return;
        }
        ToolTipManager.Get().Show(false);
        m_bibFrom.sellItem(m_ItemSellNum);
    }

    /// <summary>
    /// Opens the sell panel with the whole stack chosen. It swaps out the content panel and closes
    /// the use panel.
    /// </summary>
    void ShowSellTip()
    {
        if (m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
            return;
        }
        m_SellTipPanel.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        m_SellTipPanel.BroadcastMessage("SetLabelSize", 25, SendMessageOptions.DontRequireReceiver);
        m_SellSceneItemNameLabel.text = Item.GetQualityColor(m_bibFrom.m_Item.attribute_normal.itemQuality) + m_bibFrom.m_Item.attribute_normal.name;

        m_ItemSellNum = m_bibFrom.m_Item.attribute_normal.count;
        m_ItemSellNumLabel.text = m_ItemSellNum.ToString();
        // The product is taken in long, so a high price times a large stack can go past the int
        // range without wrapping.
        m_ItemSellGoldLabel.text = ((long)m_bibFrom.m_Item.attribute_normal.price * m_ItemSellNum).ToString();

        m_SellTipPanel.transform.localScale = Vector3.one;
        m_ContentTipPanel.SetActiveRecursively(false);
        ShowUseTip(false);
    }

    /// <summary>
    /// Stores the source item, or reports 20026 and closes if the slot is empty.
    /// </summary>
    void Cunru()
    {
        if (m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
            return;
        }

        ToolTipManager.Get().Show(false);
        m_bibFrom.cunru();
    }

    /// <summary>
    /// Uses the item in the source slot after checking the map and any vitality or strength cap.
    /// </summary>
    void Use()
    {
        // When the source slot is empty, items 2520011–2520015 and 2520021–2520025 open
        // BagBuyManager with a paired ID, made by setting the second-to-last digit to '2' or to
        // '1'. For example, 2520013 pairs with 2520023, and 2520024 pairs with 2520014. Any other
        // item shows 20026 and closes.
        if (m_bibFrom.m_Item == null)
        {
            if (m_bib.m_Item.attribute_normal.itemNumber >= 2520011L &&
                m_bib.m_Item.attribute_normal.itemNumber <= 2520015L)
            {
                char[] temp = m_bib.m_Item.attribute_normal.itemNumber.ToString().ToCharArray();
                if (temp.Length == 7)
                {
                    temp[temp.Length - 2] = '2';
                }
                string itemID = string.Empty;
                foreach (char c in temp)
                {
                    itemID += c.ToString();
                }
                BagBuyManager.Get().SetItemId((int)m_bib.m_Item.attribute_normal.itemNumber, System.Convert.ToInt64(itemID));
                BagBuyManager.Get().Show(true);
                return;
            }
            else if (m_bib.m_Item.attribute_normal.itemNumber >= 2520021L &&
                     m_bib.m_Item.attribute_normal.itemNumber <= 2520025L)
            {
                char[] temp = m_bib.m_Item.attribute_normal.itemNumber.ToString().ToCharArray();
                if (temp.Length == 7)
                {
                    temp[temp.Length - 2] = '1';
                }
                string itemID = string.Empty;
                foreach (char c in temp)
                {
                    itemID += c.ToString();
                }
                BagBuyManager.Get().SetItemId((int)m_bib.m_Item.attribute_normal.itemNumber, System.Convert.ToInt64(itemID));
                BagBuyManager.Get().Show(true);
                return;
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(20026);
                ToolTipManager.Get().Show(false);
                return;
            }
        }

        // Item 2210026 can only be used on a share-type map.
        if (m_bib.m_Item.attribute_normal.itemNumber == 2210026L && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE)
        {
            ScreenFlowWordMgr.Get().Add(10665);
            return;
        }
        //体力药水和精力药水
        if (m_bib.m_Item.attribute_normal.itemNumber == 2550001L)
        {
            int curVim = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
            // The cap comes from the VIP table row for the player's VIP level. At or above the
            // cap, the item is refused with 10682; strength below is checked the same way against
            // "Phylimit".
            string vimLimt = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit1"); //vip等级对应精力上限
            if (curVim >= System.Convert.ToInt32(vimLimt))
            {
                ScreenFlowWordMgr.Get().Add(10682);
                return;
            }
        }
        if (m_bib.m_Item.attribute_normal.itemNumber == 2550002L)
        {
            int curPhy = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
            string phyLimt = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit");
            if (curPhy >= System.Convert.ToInt32(phyLimt))
            {
                ScreenFlowWordMgr.Get().Add(10681);
                return;
            }
        }
        m_bibFrom.shiyong();
        long ItemNumber = m_bibFrom.m_Item.attribute_normal.itemNumber;
        if (ItemNumber >= 2520011L && ItemNumber <= 2520015L ||
            ItemNumber >= 2520021L && ItemNumber <= 2520025L)
        {
            return;
        }
    }

    /// <summary>
    /// Closes the tooltip; param is ignored.
    /// </summary>
    void Exit(int param)
    {
        ToolTipManager.Get().Show(false);

    }
    /// <summary>
    /// Moves the sell count by param. A step that would go below 1 or above the stack count is
    /// refused with a message and the count is left as it was. For example, from 1 with param -1
    /// the result would be 0, so 20027 is shown.
    /// </summary>
    void ChangeSellNum(int param)
    {
        if (m_ItemSellNum + param < 1)
        {
            ScreenFlowWordMgr.Get().Add(20027);
            return;
        }
        if (m_ItemSellNum + param > m_bibFrom.m_Item.attribute_normal.count)
        {
            ScreenFlowWordMgr.Get().Add(20028);
            return;
        }
        m_ItemSellNum += param;
        m_ItemSellNumLabel.text = m_ItemSellNum.ToString();
        m_ItemSellGoldLabel.text = ((long)m_bibFrom.m_Item.attribute_normal.price * m_ItemSellNum).ToString();
    }

    /// <summary>
    /// Runs the buy callback and closes only when a callback is set; otherwise it does nothing.
    /// </summary>
    void ShopTipBuy()
    {
        if (m_ShopTipBuy != null)
        {
            m_ShopTipBuy();
            ToolTipManager.Get().Show(false);
        }
    }

    void Recharge()
    {
        RechargeManager.Get().Show(true);
        ToolTipManager.Get().Show(false);
    }

    /// <summary>
    /// Showing the panel resets the count to 1, writes the name and count, and hides the sell and
    /// content panels. Hiding it only sets the scale to zero.
    /// </summary>
    public void ShowUseTip(bool isShow)
    {
        if (isShow)
        {
            UILabel nameLabel = UseTipsPanel.transform.FindChild("nameLabel").GetComponent<UILabel>();
            nameLabel.font = GameUI.Get().m_MyFont;
            nameLabel.text = Item.GetQualityColor(m_bibFrom.m_Item.attribute_normal.itemQuality) + m_bibFrom.m_Item.attribute_normal.name;
            m_ItemUseNum = 1;
            UILabel numLabel = UseTipsPanel.transform.FindChild("NumLabel").GetComponent<UILabel>();
            numLabel.font = GameUI.Get().m_MyFont;
            numLabel.text = m_ItemUseNum.ToString();
            numLabel.color = Color.white;
            m_SellTipPanel.transform.localScale = Vector3.zero;
            m_ContentTipPanel.SetActiveRecursively(false);
            UseTipsPanel.transform.localScale = Vector3.one;
        }
        else
        {
            UseTipsPanel.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Keeps the use count between 1 and the stack count, refusing with 20037 or 20038, like
    /// ChangeSellNum does.
    /// </summary>
    public void ChangeUseNum(int param)
    {
        if (m_ItemUseNum + param < 1)
        {
            ScreenFlowWordMgr.Get().Add(20037);
            return;
        }
        if (m_ItemUseNum + param > m_bibFrom.m_Item.attribute_normal.count)
        {
            ScreenFlowWordMgr.Get().Add(20038);
            return;
        }
        m_ItemUseNum += param;
        UseTipsPanel.transform.FindChild("NumLabel").GetComponent<UILabel>().text = m_ItemUseNum.ToString();
    }

    /// <summary>
    /// Closes both the use panel and the tooltip; param is ignored.
    /// </summary>
    public void UseExit(int param)
    {
        UseTipsPanel.transform.localScale = Vector3.zero;
        ToolTipManager.Get().Show(false);
    }

    /// <summary>
    /// Sends a single use request for m_ItemUseNum of the source item, with the player and item
    /// GUIDs, then closes the tooltip.
    /// </summary>
    public void BatchUse()
    {
        SendNM_USE_ITEM use = new SendNM_USE_ITEM();
        use.m_PlayerGuid = GameMain.m_sGameMain.m_Me.GetGUID();
        use.m_ItemGuid = m_bibFrom.m_Item.attribute_normal.guid;
        use.m_ItemNum = m_ItemUseNum;               //批量使用的数量添加到消息包中
        use.Send();
        ToolTipManager.Get().Show(false);
    }
}
