using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The shop board: one page of goods of the current tab (s_eCurShopTag), page buttons, the
/// player's money, and the deal panel where a quantity is chosen. Its buttons are ShopBut scripts.
/// The yuanqi tab is paid in yuanqi, every other tab in yuanbao.
/// </summary>
public class ShopBroad : MonoBehaviour
{
    /// <summary>
    /// The tab shown; ShopGoods reads it for its currency and its title sprite.
    /// </summary>
    public static EMSHOPTAGTYPE s_eCurShopTag = EMSHOPTAGTYPE.SHOPTAG_INVALID;

    public ShopGoods m_Goods;       //成交面板上的商品
    public int m_iGoodsNum = 1;     //成交数量
    private GameObject m_goDealPanel;

    private List<ShopGoods> m_ItemObjList = new List<ShopGoods>();
    private Dictionary<int, List<DataShopGoods>> m_GoodsDictionary;
    private int m_iCurPageNum = 1;
    private int m_iPageTotalNum = 1;

    private UILabel m_lblYuanBaoNum;
    private UILabel m_lblPageNum;
    private UISprite m_sprRollNext;
    private UISprite m_sprRollUp;

    private UILabel m_lblGoodsName;
    private UILabel m_lblGoodsTotalMoney;
    private UIMeInput m_Input;
    private UISprite m_sprJia;
    private UISprite m_sprJian;
    private long m_i64totalMoney;
    private bool m_bDealOpen = false;
    private Color m_ColorGray = new Color(0.56f, 0.56f, 0.56f, 1f);

    /// <summary>
    /// The tab checkboxes, named as ShopBut switches on them.
    /// </summary>
    private static readonly string[] s_TagNames = {
        "Checkbox(1new)", "Checkbox(2hotsale)", "Checkbox(3discount)", "Checkbox(4limittime)",
        "Checkbox(5life)", "Checkbox(6product)", "Checkbox(7jifen)", "Checkbox(5yuanqi)",
        "Checkbox(8choujiang)" };
    private static readonly EMSHOPTAGTYPE[] s_Tags = {
        EMSHOPTAGTYPE.SHOPTAG_NEW, EMSHOPTAGTYPE.SHOPTAG_HOTSALE, EMSHOPTAGTYPE.SHOPTAG_DISCOUNT,
        EMSHOPTAGTYPE.SHOPTAG_LIMTTIME, EMSHOPTAGTYPE.SHOPTAG_LIFE, EMSHOPTAGTYPE.SHOPTAG_PRODUCT,
        EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP, EMSHOPTAGTYPE.SHOPTAG_YUANQI, EMSHOPTAGTYPE.SHOPTAG_LUCKCHOUJIANG };

    void Start()
    {
        ShopManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(ShopManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        m_GoodsDictionary = ShopManager.Get().m_GoodsDictionary;
        m_lblYuanBaoNum = transform.FindChild("Label(yuanbaoNum)").GetComponent<UILabel>();
        m_lblPageNum = transform.FindChild("Label(pageNum)").GetComponent<UILabel>();
        m_sprRollNext = transform.FindChild("Button(right)/gray").GetComponent<UISprite>();
        m_sprRollUp = transform.FindChild("Button(left)/gray").GetComponent<UISprite>();

        m_goDealPanel = transform.FindChild("DealPanel").gameObject;
        m_lblGoodsName = m_goDealPanel.transform.FindChild("Label(Name)").GetComponent<UILabel>();
        m_Input = m_goDealPanel.transform.FindChild("Input/Background").GetComponent<UIMeInput>();
        m_lblGoodsTotalMoney = m_goDealPanel.transform.FindChild("Label(TotalMoney)").GetComponent<UILabel>();
        m_sprJia = m_goDealPanel.transform.FindChild("Button(+)/Background").GetComponent<UISprite>();
        m_sprJian = m_goDealPanel.transform.FindChild("Button(-)/Background").GetComponent<UISprite>();

        // The goods slots are the ShopGoods buttons under "Item", in order.
        m_ItemObjList.AddRange(transform.FindChild("Item").GetComponentsInChildren<ShopGoods>(true));

        ShowDealPanel(false, null);
        ChangeTag(ShopManager.Get().m_OpenTag);
    }

    /// <summary>
    /// While the deal panel is open the typed quantity is kept to digits, to at least 1, to at
    /// most 99, to the personal limit and to what the player's money pays for, and the total is
    /// shown (with a per-unit price increase the total grows as price*n + add*n(n-1)/2).
    /// </summary>
    void Update()
    {
        if (!m_bDealOpen || m_Goods == null)
        {
            return;
        }
        string text = string.Empty;
        int price = m_Goods.m_iPrice;
        char[] array = m_Input.mText.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            if (!char.IsNumber(array[i]))
            {
                break;
            }
            text += array[i].ToString();
        }
        m_Input.mText = text;
        if (text.Length == 0)
        {
            m_iGoodsNum = 1;
            return;
        }
        m_iGoodsNum = Convert.ToInt32(text);
        if (m_iGoodsNum == 0)
        {
            m_iGoodsNum = 1;
        }
        if (m_iGoodsNum > 99)
        {
            m_iGoodsNum = 99;
        }
        if (m_Goods.m_PerLimit >= 1 && m_iGoodsNum > m_Goods.m_PerLimit)
        {
            m_iGoodsNum = m_Goods.m_PerLimit;
        }
        m_i64totalMoney = TotalMoney(price, m_iGoodsNum);
        // Fewer are bought when the money does not pay for them all.
        while (m_iGoodsNum > 1 && m_i64totalMoney > GetMoney())
        {
            m_iGoodsNum--;
            m_i64totalMoney = TotalMoney(price, m_iGoodsNum);
        }
        if (m_Input.mText != m_iGoodsNum.ToString())
        {
            m_Input.mText = m_iGoodsNum.ToString();
            m_Input.UpdateLabel();
        }
        m_lblGoodsTotalMoney.text = m_i64totalMoney.ToString();
    }

    long TotalMoney(int price, int num)
    {
        return (long)price * num + (long)num * (num - 1) * m_Goods.m_iPriceAdd / 2;
    }

    /// <summary>
    /// The money the current tab is paid in.
    /// </summary>
    static int GetMoney()
    {
        if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            return GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi;
        }
        return GameMain.m_sGameMain.m_Me.GetYuanBao();
    }

    /// <summary>
    /// Shows the first page of the tab's goods and checks its checkbox.
    /// </summary>
    public void ChangeTag(EMSHOPTAGTYPE tag)
    {
        s_eCurShopTag = tag;
        for (int i = 0; i < s_TagNames.Length; i++)
        {
            Transform tagTrans = transform.FindChild(s_TagNames[i]);
            if (tagTrans != null && tagTrans.GetComponent<UICheckbox>() != null)
            {
                tagTrans.GetComponent<UICheckbox>().isChecked = (s_Tags[i] == tag);
            }
        }
        m_iCurPageNum = 1;
        UpdateGoodsByTag();
    }

    /// <summary>
    /// Shows the current page of the current tab again, with the page count worked out anew.
    /// </summary>
    public void UpdateGoodsByTag()
    {
        int count = GetGoodsList().Count;
        int perPage = Mathf.Max(1, m_ItemObjList.Count);
        m_iPageTotalNum = count == 0 ? 1 : (count + perPage - 1) / perPage;
        m_iCurPageNum = Mathf.Clamp(m_iCurPageNum, 1, m_iPageTotalNum);
        UpdateGoods();
    }

    List<DataShopGoods> GetGoodsList()
    {
        List<DataShopGoods> list;
        if (m_GoodsDictionary != null && m_GoodsDictionary.TryGetValue((int)s_eCurShopTag, out list))
        {
            return list;
        }
        return new List<DataShopGoods>();
    }

    void UpdateGoods()
    {
        List<DataShopGoods> list = GetGoodsList();
        int first = (m_iCurPageNum - 1) * m_ItemObjList.Count;
        for (int i = 0; i < m_ItemObjList.Count; i++)
        {
            bool show = first + i < list.Count;
            m_ItemObjList[i].transform.parent.gameObject.SetActiveRecursively(show);
            if (show)
            {
                m_ItemObjList[i].SetData(list[first + i]);
            }
        }
        ChangeMoney();
        m_lblPageNum.text = m_iCurPageNum + "/" + m_iPageTotalNum;
        CheckRollColor();
    }

    /// <summary>
    /// Direction 0 goes back a page, any other goes forward; both stay within the pages.
    /// </summary>
    public void Roll(int dir)
    {
        if (dir == 0)
        {
            m_iCurPageNum = m_iCurPageNum <= 1 ? 1 : m_iCurPageNum - 1;
        }
        else
        {
            m_iCurPageNum = m_iCurPageNum >= m_iPageTotalNum ? m_iPageTotalNum : m_iCurPageNum + 1;
        }
        UpdateGoods();
    }

    /// <summary>
    /// Shows the player's money of the current tab, and the prices the player cannot pay in red.
    /// </summary>
    public void ChangeMoney()
    {
        int money = GetMoney();
        foreach (ShopGoods goods in m_ItemObjList)
        {
            if (!goods.gameObject.active)
            {
                continue;
            }
            if (goods.m_iPrice > money)
            {
                goods.m_lblPrice.color = Color.red;
            }
            else
            {
                goods.m_lblPrice.color = new Color(0.93f, 0.95f, 0.67f, 1f);
            }
        }
        m_lblYuanBaoNum.text = money.ToString();
    }

    void CheckRollColor()
    {
        bool first = m_iCurPageNum == 1;
        m_sprRollUp.color = new Color(0.56f, 0.56f, 0.56f, first ? 1f : 0f);
        m_sprRollUp.transform.parent.collider.enabled = !first;
        bool last = m_iCurPageNum == m_iPageTotalNum;
        m_sprRollNext.color = new Color(0.56f, 0.56f, 0.56f, last ? 1f : 0f);
        m_sprRollNext.transform.parent.collider.enabled = !last;
    }

    public void ReduceNum()
    {
        if (m_iGoodsNum <= 1)
        {
            return;
        }
        if (m_Input.mText == string.Empty)
        {
            m_Input.mText = "1";
        }
        else
        {
            m_iGoodsNum = Convert.ToInt32(m_Input.mText) - 1;
            m_Input.mText = m_iGoodsNum.ToString();
            m_Input.UpdateLabel();
        }
    }

    /// <summary>
    /// One more, unless the money does not pay for it.
    /// </summary>
    public void AddNum()
    {
        if (m_Input.mText == string.Empty)
        {
            m_Input.mText = "1";
            return;
        }
        int num = Convert.ToInt32(m_Input.mText) + 1;
        if (TotalMoney(m_Goods.m_iPrice, num) <= GetMoney())
        {
            m_iGoodsNum = num;
            m_Input.mText = m_iGoodsNum.ToString();
            m_Input.UpdateLabel();
        }
    }

    /// <summary>
    /// Opens the deal panel for the goods with a quantity of 1, unless the player cannot pay for
    /// one or (for anything but a partner) the bag is full. Goods with a server limit are bought
    /// one at a time. Other input is blocked while the panel is open.
    /// </summary>
    public void ShowDealPanel(bool isShow, ShopGoods goods)
    {
        if (isShow)
        {
            if (goods.m_iPrice > GetMoney())
            {
                if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                {
                    ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10069), ScreenFlowWordMgr.WORD_TYPE.TYPE_NORMAL);
                }
                else
                {
                    ScreenFlowWordMgr.Get().YuanBaoBuZu();
                }
                return;
            }
            if (BagBroad.SurplusItemBroad() == 0 && goods.m_Type != 3)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20005), ScreenFlowWordMgr.WORD_TYPE.TYPE_NORMAL);
                return;
            }
            m_Goods = goods;
            m_lblGoodsName.text = m_Goods.m_sName;
            m_lblGoodsTotalMoney.text = m_Goods.m_iPrice.ToString();
            m_Input.mText = "1";
            m_Input.UpdateLabel();
            m_iGoodsNum = 1;
            bool single = m_Goods.m_Serverlimit != -1;
            m_sprJia.transform.parent.collider.enabled = !single;
            m_sprJian.transform.parent.collider.enabled = !single;
            m_Input.collider.enabled = !single;
            m_sprJia.color = single ? m_ColorGray : Color.white;
            m_sprJian.color = single ? m_ColorGray : Color.white;
        }
        else
        {
            m_Goods = null;
        }
        // Input is blocked while the panel is open; it is released only by the panel's own close.
        if (isShow || m_bDealOpen)
        {
            ForbidOperate.Get().ForbidOtherOperate(m_goDealPanel, isShow, false);
        }
        m_bDealOpen = isShow;
        m_goDealPanel.SetActiveRecursively(isShow);
    }
}
