/*
 * Runs the sky shop: six shelf slots are paged over the rows of the "tiangong" table, and items
 * are bought with fame. The shop index is 1-based, and RefreshShelfGoods and UpdateItemCnt turn
 * the current page and slot into that index. A purchase goes ShowItemToolTip, then ShowBuyNoticeUI
 * through the tooltip's buy callback, then ChangeBuyNum, then BuyGood. clickIndex and buyNum hold
 * the state shared across those steps. Per-item purchase limits are read from
 * SkyShopManager.m_PerLimitDic, keyed by shop index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkyShopBoard : MonoBehaviour
{
    public GameObject m_buyNoticeObj;
    public UILabel m_introLabel1;
    public UILabel m_introLabel2;

    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();

    private Table m_shopTable;
    public List<SkyActivityShopItem> m_itemList = new List<SkyActivityShopItem>();

    /// <summary>
    /// Pages count from 1.
    /// </summary>
    private int iCurPage = 1;
    private int iTotalPage = 1;
    private int iItemPerPage = 6;
    public UILabel m_pageLabel;

    public int clickIndex;
    private int buyNum;
    public SkyBuyNotice m_skyBuyNotice;

    void Start()
    {
        SkyShopManager.Get().m_skyShopBoard = this;
        GameUI.Get().m_GameList.Add(SkyShopManager.Get());

        foreach (UISprite sprite in m_PubBgList)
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
        foreach (UISprite sprite in m_PubTagList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "tag1";
            sprite.MakePixelPerfect();
        }

        for (int i = 0; i < m_itemList.Count; i++)
        {
            m_itemList[i].m_itemSprite.atlas = GameUI.Get().m_ItemAtlas;
        }

        // Covers the six shelf items, Item1 to Item6, found by path. This matches iItemPerPage.
        for (int i = 1; i < 7; i++)
        {
            UILabel label = transform.FindChild("Shelf/Item" + i + "/Buy Button/Sprite (goumai)").gameObject.GetComponent<UILabel>();
            label.SetLabel(GameUI.Get().m_MyFont);
            MainManager.Get().SetBlackSide(label);
            label.text = GameUI.Get().GetDicText(50123);
        }

        UILabel label1 = transform.FindChild("Back Button/Sprite (close)").gameObject.GetComponent<UILabel>();
        MainManager.Get().SetBlackSide(label1);
        label1.SetLabel(GameUI.Get().m_MyFont);
        label1.text = GameUI.Get().GetDicText(50085);

        UILabel label2 = transform.FindChild("Buy Notice/Cancel Button/Sprite (quxiao)").gameObject.GetComponent<UILabel>();
        MainManager.Get().SetBlackSide(label2);
        label2.SetLabel(GameUI.Get().m_MyFont);
        label2.text = GameUI.Get().GetDicText(50092);

        UILabel label3 = transform.FindChild("Buy Notice/Affirm Button/Sprite (queding)").gameObject.GetComponent<UILabel>();
        MainManager.Get().SetBlackSide(label3);
        label3.SetLabel(GameUI.Get().m_MyFont);
        label3.text = GameUI.Get().GetDicText(50097);

        Transform syytran = transform.FindChild("Syy Button/Sprite (close)");
        syytran.localScale = new Vector3(79, 24, 1);

        Transform xyytran = transform.FindChild("Xyy Button/Sprite (close)");
        xyytran.localScale = new Vector3(79, 24, 1);

        m_introLabel1.text = GameUI.Get().GetDicText(50013);

        m_shopTable = TableManager.Get().GetTableFrom("tiangong");
        // Rounds the page count up. With 13 rows, 13 % 6 is 1, so there are 13 / 6 + 1 = 3 pages.
        // With no rows, the count is 0.
        iTotalPage = m_shopTable.GetIniCount() % iItemPerPage == 0 ? m_shopTable.GetIniCount() / iItemPerPage : m_shopTable.GetIniCount() / iItemPerPage + 1;
        m_pageLabel.text = iCurPage.ToString() + "/" + iTotalPage.ToString();

        SetFont();

        // Takes the cover board's time-label font when that board has already started. Otherwise
        // the font set by SetFont stays.
        if (SkyActivityCoverManager.Get().m_coverBoard != null)
        {
            m_introLabel2.font = SkyActivityCoverManager.Get().m_coverBoard.m_timeLabel.font;
            m_introLabel2.MakePixelPerfect();
        }

        GodRegionManager.Get().SetParent(transform, new Vector3(), SkyShopManager.Get());
        SkyShopManager.Get().Show(true);

        // Registers the first slot's buy button as step 4 of guide 30.
        NewComerGuideManager.Get().m_Dic[30].Add(4, transform.FindChild("Shelf/Item1/Buy Button").gameObject);
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    public void InitClose()
    {
        m_buyNoticeObj.SetActiveRecursively(false);
        SkyShopManager.Get().UpdateCurrentFame();

        RefreshShelfGoods();
    }

    private void RefreshShelfGoods()
    {
        for (int i = 0; i < m_itemList.Count; i++)
        { 
            // The shop index is (page - 1) * 6 + slot + 1. On page 2, the first slot is 7.
            m_itemList[i].m_shopIndex = (iCurPage - 1) * iItemPerPage + (i + 1);
            // Hides slots past the last table row, for example slots 2 to 6 on the last page when
            // there are 7 rows.
            if (m_itemList[i].m_shopIndex > m_shopTable.GetIniCount())
            {
                m_itemList[i].gameObject.SetActiveRecursively(false);
            }
            else
            {
                m_itemList[i].gameObject.SetActiveRecursively(true);
            }

            m_itemList[i].m_buyItem = Item.GetItem(Convert.ToInt32(m_shopTable.GetIniData(m_itemList[i].m_shopIndex.ToString(), "product")),0);

            m_itemList[i].m_itemSprite.spriteName = m_itemList[i].m_buyItem.attribute_normal.spriteName;
            m_itemList[i].m_nameLabel.text = Item.GetQualityColor(m_itemList[i].m_buyItem.attribute_normal.itemQuality) + m_itemList[i].m_buyItem.attribute_normal.name;
        }
        UpdateItemCnt();

    }

    /// <summary>
    /// true moves to the next page and false to the previous one. At either end, the page stays put
    /// and returns without refreshing.
    /// </summary>
    public void ChangePage(bool b)
    {
        if (b)
        {
            if (iCurPage >= iTotalPage)
            {
                iCurPage = iTotalPage;
                return;
            }
            else
            {
                iCurPage++;
            }
        }
        else
        {
            if (iCurPage <= 1)
            {
                iCurPage = 1;
                return;
            }
            else
            {
                iCurPage--;
            }
        }
        // Leaving page 1 while the newcomer guide is at step 30 hides the guide, since its target
        // button is on page 1.
        if (iCurPage != 1 && GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 30)
        {
            NewComerGuideManager.Get().Show(false);
        }

        m_pageLabel.text = iCurPage.ToString() + "/" + iTotalPage.ToString();

        RefreshShelfGoods();
    }

    private void GotoPageOne()
    {
        iCurPage = 1;
        m_pageLabel.text = iCurPage.ToString() + "/" + iTotalPage.ToString();
        RefreshShelfGoods();
    }

    public void ShowItemToolTip(int shopindex)
    {
        clickIndex = shopindex;
        if (ToolTipManager.Get().m_Broad != null)
        {
            // Sets the tooltip's buy action to open this board's quantity dialog.
            ToolTipManager.Get().m_Broad.m_ShopTipBuy = (ShopTipBuy)ShowBuyNoticeUI;
        }
        Item item = Item.GetItem(Convert.ToInt32(m_shopTable.GetIniData(shopindex.ToString(), "product")), 0);
        // The item's price is set to 0 before the tooltip is shown.
        item.attribute_normal.price = 0;
        BagItemBroad.ShowTooltip(item, true, gameObject,eBroadType.EBT_SINGLE,false,true);
    }

    public void ShowBuyNoticeUI()
    {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 30)
        {
            NewComerGuideManager.Get().Show(false);
        }

        // A clickIndex of 0 means no item has been chosen.
        if (clickIndex == 0)
        {
            return;
        }
        // A remaining limit of 0 or less blocks the dialog and shows dictionary message 50016.
        if (SkyShopManager.Get().m_PerLimitDic[GetClickSkyItem().m_shopIndex] <= 0)
        {
            ScreenFlowWordMgr.Get().Add(50016);
            return;
        }
        buyNum = 1;
        
        m_skyBuyNotice.m_itemNameLabel.text = GetClickSkyItem().m_nameLabel.text;
        m_skyBuyNotice.m_costNameLabel.text = GameUI.Get().GetDicText(12545);

        UpdateBuyNumLabel();
        m_skyBuyNotice.m_noticeLabel.text = string.Format(GameUI.Get().GetDicText(12621), GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame); 
        ChangeNoticeLabelColor();

        m_buyNoticeObj.SetActiveRecursively(true);
    }

    public void ChangeNoticeLabelColor()
    {
        // White means the player's fame covers cost times quantity, and red means it does not.
        // With cost 50 and quantity 3, fame of 150 shows white and 149 shows red.
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame > GetClickSkyItem().m_costNum * buyNum || GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame == GetClickSkyItem().m_costNum * buyNum)
        {
            m_skyBuyNotice.m_noticeLabel.color = Color.white;
        }
        else
        {
            m_skyBuyNotice.m_noticeLabel.color = Color.red;
        }
    }

    public void ChangeBuyNum(bool b)
    {
        if (b)
        {
            // The quantity can only grow while it stays within the remaining limit and the player
            // can pay for one more. Lowering it never goes below 1.
            if (buyNum >= SkyShopManager.Get().m_PerLimitDic[GetClickSkyItem().m_shopIndex])
            {
                return;
            }
            else
            {
                if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame < GetClickSkyItem().m_costNum * (buyNum + 1))
                {
                    ScreenFlowWordMgr.Get().Add(10070);
                }
                else
                {
                    buyNum++;
                }
            }
        }
        else
        {
            buyNum = buyNum <= 1 ? 1 : buyNum - 1;
        }
        
        UpdateBuyNumLabel();
    }

    private void UpdateBuyNumLabel()
    {
        m_skyBuyNotice.m_buyNumLabel.text = buyNum.ToString();
        m_skyBuyNotice.m_costNumLabel.text = (GetClickSkyItem().m_costNum * buyNum).ToString();
    }

    public void BuyGood()
    {
        // The fame check is done again here. The server gets the shop index and quantity, and the
        // dialog closes only when the message is sent.
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame < GetClickSkyItem().m_costNum * buyNum)
        {
            ScreenFlowWordMgr.Get().Add(10070);
        }
        else
        {
            SendSkyExchangeItemMsg msg = new SendSkyExchangeItemMsg();
            msg.iItemIndex = clickIndex;
            msg.iItemCount = buyNum;
            msg.Send();
            m_buyNoticeObj.SetActiveRecursively(false);
        }
    }

    private SkyActivityShopItem GetClickSkyItem()
    {
        // Turns a 1-based shop index into a slot on the current page. For 7, 7 % 6 - 1 gives 0.
        // For 12, the result is -1, which wraps to slot 5. This assumes the clicked item is on the
        // page shown now.
        int index = clickIndex % iItemPerPage - 1;
        if (index < 0)
        {
            index = iItemPerPage - 1;
        }
        return m_itemList[index];
    }

    //refresh all item label (limit-cost)
    public void UpdateItemCnt()
    {
        // Hidden slots are skipped, so their cost and limit labels keep their old values.
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].gameObject.activeSelf)
            {
                m_itemList[i].m_shopIndex = (iCurPage - 1) * iItemPerPage + (i + 1);
                m_itemList[i].m_costNum = Convert.ToInt32(m_shopTable.GetIniData(m_itemList[i].m_shopIndex.ToString(), "cost"));

                m_itemList[i].m_limitLabel.text = string.Format(GameUI.Get().GetDicText(50011), SkyShopManager.Get().m_PerLimitDic[m_itemList[i].m_shopIndex]);
                m_itemList[i].m_costLabel.text = string.Format(GameUI.Get().GetDicText(50012), m_itemList[i].m_costNum);
            } 
        }
    }

    public void ResetUI()
    {
        GotoPageOne();
    }
}
