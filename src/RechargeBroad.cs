/*
 * Runs the recharge screen. Start registers the board with RechargeManager, loads the vip table,
 * applies fonts, then builds one button cell for each row of a price table picked by login type.
 * ShowScene refreshes the vip hint and clears the amount field. DealRechargeButtonEvent takes a
 * cell index, copies that cell's price data into RechargeManager, logs the attempt, and starts
 * payment in a way that depends on the login type. DealRechargeButton handles a typed amount
 * instead. Update raises the panel while the amount field is selected.
 */
using lornetra.resource;
using UnityEngine;
using System;
public class RechargeBroad : MonoBehaviour
{
    public UILabel m_InputLabel;
    public UIInput m_Input;
    public UILabel m_TipLabel;
    public UILabel m_VipTipLabel;
    public GameObject m_RechargeCellObjPrefab;
    /// <summary>
    /// One entry per table row, in row order; each cell button's iPara holds its index here, which
    /// is also the index DealRechargeButtonEvent takes.
    /// </summary>
    public RechargeCellData[] m_RechargeCellDatas;

    private Table m_RechargeInfo;
    private Table vipTable;
    private string m_TipLabelStr;

    /// <summary>
    /// Target level for the vip hint; ShowScene sets it before formatting, because
    /// getNeededChargeString reads it.
    /// </summary>
    private int m_AfterVip;

    /// <summary>
    /// Position that Update writes back; Start stores the scene position, and Update changes only
    /// y.
    /// </summary>
    Vector3 m_Postion = Vector3.one;
    // Use this for initialization
    void Start()
    {
        RechargeManager.Get().m_RechargeBroad = this;
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
        vipTable = TableManager.Get().GetTableFrom("vip");
        SetFont();
        InitPanel();
        UILabel Label = transform.FindChild("VipButton/label").GetComponent<UILabel>();
        Label.text =GameUI.Get().GetDicText(10329);
        MainManager.Get().SetBlackSide(Label);
        // The vip hint label and the vip button label are both scaled to 26 by 26.
        Vector3 tempVal = new Vector3(26, 26, 1);
        m_VipTipLabel.transform.localScale = tempVal;
        transform.FindChild("VipButton/label").localScale = tempVal;
        RechargeManager.Get().Show(true);
        m_Postion = transform.localPosition;
    }

    void InitPanel()
    {
        InitRechargeScrollPanel();
        InitTipLabel();
    }

    void InitRechargeScrollPanel()
    {
        // Each login type maps to a price table; unlisted types leave m_RechargeInfo null, and the
        // method then returns without building cells.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
                
        
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_pp");
                break;
            case Login_Type.PC___BP:
                
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_app");
                break;
            case Login_Type.IOS__91:
              
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_91");
                break;
            case Login_Type.a_sbdyx:
            case Login_Type.a_s__dj:
            case Login_Type.IOS__QY:
            case Login_Type.a_s__uc:
            case Login_Type.a_sdown:
            case Login_Type.a_s360_:
            case Login_Type.a_s__qy:
            case Login_Type.ias__qy:
            case Login_Type.a_s__xm:
            case Login_Type.a_sbdzf:
            case Login_Type.ios__dj:
            case Login_Type.iasqytw:
            case Login_Type.a_sduok:
            case Login_Type.a_s_mzw:
            case Login_Type.a_skeke:
            case Login_Type.a_svivo:
            case Login_Type.IOS__Q9:
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_welnoria");
                break;
            case Login_Type.a_sipay:
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_ipay");
                break;
            case Login_Type.a_sip00:
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_ip00");
                break;
            case Login_Type.a_s0086:
                m_RechargeInfo = TableManager.Get().GetTableFrom("pay_yidong");
                break;
            default:break;
        }

        if (m_RechargeInfo == null)
            return;
        // Rows are read by their index as a string key, from "0" to count minus one.
        int count = m_RechargeInfo.GetIniCount();
    

        m_RechargeCellDatas = new RechargeCellData[count];
        for (int i = 0; i < count; i++)
        {
            m_RechargeCellDatas[i] = new RechargeCellData();
            m_RechargeCellDatas[i].m_MoneyNum = Convert.ToDouble(m_RechargeInfo.GetIniData(i.ToString(), "moneyNum"));

            // Read from the same moneyNum column, so the original price starts equal to
            // m_MoneyNum.
            m_RechargeCellDatas[i].m_OriginalMoneyNum = Convert.ToDouble(m_RechargeInfo.GetIniData(i.ToString(), "moneyNum"));

            m_RechargeCellDatas[i].m_MoneyInfo = m_RechargeInfo.GetIniData(i.ToString(), "moneyDes");
            // A Des value of "0" means no sell text, and the cell then shows an empty string.
            m_RechargeCellDatas[i].m_SellInfo = m_RechargeInfo.GetIniData(i.ToString(), "Des").Equals("0") ? string.Empty : m_RechargeInfo.GetIniData(i.ToString(), "Des");
            m_RechargeCellDatas[i].m_GetGold = Convert.ToInt32(m_RechargeInfo.GetIniData(i.ToString(), "getGold"));
            // Only IOS__91 reads an item id from the table; every other type uses the row index as
            // text, for example "3".
            if (LoginData.m_LoginType == Login_Type.IOS__91)
            {
                m_RechargeCellDatas[i].m_ItemID = m_RechargeInfo.GetIniData(i.ToString(), "itemId");
            }
            else
            {
                m_RechargeCellDatas[i].m_ItemID = i.ToString();
            }

            // A product id is read only for a_sipay, a_sip00 and a_s0086, the same types for which
            // DealRechargeButtonEvent copies it into RechargeManager.
            if (LoginData.m_LoginType == Login_Type.a_sipay || LoginData.m_LoginType == Login_Type.a_sip00 || LoginData.m_LoginType == Login_Type.a_s0086)
            {
                m_RechargeCellDatas[i].m_Productid = m_RechargeInfo.GetIniData(i.ToString(), "productid");
            }
        }

        GameObject tempCell;

        int index = 0;
        foreach (RechargeCellData rcd in m_RechargeCellDatas)
        {
            tempCell = GameObject.Instantiate(m_RechargeCellObjPrefab) as GameObject;
            tempCell.name = "cell_" + index;
            // Clones sit beside the prefab under its parent, each one 55 units below the one
            // before and one unit forward in z; cell 3 sits 165 below the prefab.
            tempCell.transform.parent = m_RechargeCellObjPrefab.transform.parent;
            tempCell.transform.localPosition = m_RechargeCellObjPrefab.transform.localPosition + new Vector3(0, -index * 55, -1);
            tempCell.transform.localScale = Vector3.one;
            GetChildComponent<UILabel>("moneyInfo", tempCell.transform).text = m_RechargeCellDatas[index].m_MoneyInfo;
            GetChildComponent<UILabel>("sellInfo", tempCell.transform).text = m_RechargeCellDatas[index].m_SellInfo;
            GetChildComponent<UIMyButtonMessage>("RechargeButton", tempCell.transform).iPara = index;

            //定义充值动画
            RechargeManager.Get().AddRechargeAniObj(tempCell.transform.FindChild("RechargeButton"), true, true);
            UILabel rl = GetChildComponent<UILabel>("RechargeButton/label", tempCell.transform);
            rl.text = GameUI.Get().GetDicText(50093);
            // Sized per cell, after the size-22 broadcast from SetFont has already run in Start.
            rl.SetLabelSize(24);
            index++;
            if (tempCell.GetComponent<UIPanel>() != null)
            {
                Destroy(tempCell.GetComponent<UIPanel>());
            }
        }
    }

    void InitTipLabel()
    {
        // IOS__PP has its own tip text, IOS__91 and IOS__Q9 share one, and every other type uses
        // dictionary text 10040.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
                m_TipLabelStr = GameUI.Get().GetDicText(10038);
                break;
            case Login_Type.IOS__91:
            case Login_Type.IOS__Q9:
                m_TipLabelStr = GameUI.Get().GetDicText(10041);
                break;
            default:
                m_TipLabelStr = GameUI.Get().GetDicText(10040);
                break;
        }
    }

    public void ShowScene()
    {
        // The top target level is the vip row count minus one, and the next level is clamped into
        // 1 to that top. Example: 11 rows give a top of 10, so vip 3 targets 4 and vip 10 stays at
        // 10.
        int totalVipLevel = vipTable.GetIniCount() - 1;
        m_AfterVip = Mathf.Clamp(GameMain.m_sGameMain.m_Me.GetVipLv() + 1, 1, totalVipLevel);
        m_VipTipLabel.text = String.Format(GameUI.Get().GetDicText(10324),
            GameMain.m_sGameMain.m_Me.GetVipLv(), getNeededChargeString(), m_AfterVip);

        m_Input.text = string.Empty;
        m_InputLabel.text = string.Empty;
        m_TipLabel.text = m_TipLabelStr;
    }
    /// <summary>
    /// Puts the prefab drag target back at position zero and destroys any SpringPosition on it at
    /// once, so the list reopens at its start without a leftover spring component.
    /// </summary>
    void OnDisable()
    {
        if (m_RechargeCellObjPrefab != null)
        {
            UIDragObject drag = m_RechargeCellObjPrefab.GetComponent<UIDragObject>();
            if (drag != null)
            {
                drag.target.localPosition = Vector3.zero;
                SpringPosition temp = drag.target.GetComponent<SpringPosition>();
                if (temp != null)
                    DestroyImmediate(temp);
            }
        }
    }

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        // Every child with a SetLabelSize method gets size 22; receivers are optional, so children
        // without one are skipped.
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    void DealShowVipPanel()
    {
        VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
        // Opens the vip tab, then closes the recharge screen.
        DealCloseButton();
    }


    void DealRechargeButton()
    {
        if (CheckInputSuc())
        {
            // Trailing '|' characters are stripped here just as CheckInputSuc strips them, so the
            // text parsed is the text that was validated.
            RechargeManager.Get().m_BuyPrice = Convert.ToInt32(m_Input.text.TrimEnd('|'));

            m_Input.text = string.Empty;
            m_InputLabel.text = string.Empty;
            // A typed amount goes straight to the purchase message, without the log message or the
            // login-type switch used for cells.
            NM_SPC_PURCHASEMsg msg = new NM_SPC_PURCHASEMsg();
            msg.Send();
        }
        else
        {
            // Invalid input shows flow text 10042 and leaves the field as typed.
            ScreenFlowWordMgr.Get().Add(10042);
        }
    }
    void DealRechargeButtonEvent(int param)
    {
        // The chosen cell's price, sell text and gold are stored in RechargeManager before any
        // send or SDK call below.
        RechargeManager.Get().m_BuyPrice = m_RechargeCellDatas[param].m_MoneyNum;
        RechargeManager.Get().m_SellInfo = m_RechargeCellDatas[param].m_SellInfo;
        RechargeManager.Get().m_GetGold = m_RechargeCellDatas[param].m_GetGold;
        if (LoginData.m_LoginType == Login_Type.a_sipay || LoginData.m_LoginType == Login_Type.a_sip00 || LoginData.m_LoginType==Login_Type.a_s0086)
       {
           RechargeManager.Get().m_productId = m_RechargeCellDatas[param].m_Productid;
       }

        NM_SPC_PURCHASEMsg msg = new NM_SPC_PURCHASEMsg();
        // The log message is sent for every login type, before the switch decides how payment goes
        // on.
        RechargeLogMsg logMsg = new RechargeLogMsg();
        logMsg.Send();
        // The first group of types sends the purchase message. a_s__uc, IOS__QY, IOS__91, a_s__qy,
        // a_sbdyx, a_sdown and a_s_mzw call their SDKs, and a_s360_ sends a token check. ias__qy,
        // iasqytw, PC___BP, IOS__Q9 and unlisted types do nothing more.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
            case Login_Type.a_s__dj:
            case Login_Type.a_s__xm:

            case Login_Type.a_sbdzf:
            case Login_Type.ios__dj:
            case Login_Type.a_sduok:
            case Login_Type.a_s0086:
            case Login_Type.a_skeke:
            case Login_Type.a_sipay:
            case Login_Type.a_svivo:
            case Login_Type.a_sip00:
                Debug.Log("Send NM_SPC_PURCHASEMsg");
                msg.Send();
                break;
            case Login_Type.a_s__uc:
                UCGameSdk.pay(true, (float)m_RechargeCellDatas[param].m_MoneyNum, UCConfig.serverid,
                    LoginManager.Get().loginData.account, LoginManager.Get().loginData.uc_roleName, "3", LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                break;
            case Login_Type.IOS__QY:
                GamePluginBonjour.pushPrepaiChannelPurchaseControllerWithGameKey(m_RechargeCellDatas[param].m_MoneyNum.ToString(), m_RechargeCellDatas[param].m_MoneyInfo);
                break;
            case Login_Type.ias__qy:
            case Login_Type.iasqytw:
                break;
            case Login_Type.PC___BP:
                break;
            case Login_Type.IOS__91:
            
                Bonjour.pay(m_RechargeCellDatas[param].m_ItemID,m_RechargeCellDatas[param].m_MoneyInfo,m_RechargeCellDatas[param].m_MoneyNum,m_RechargeCellDatas[param].m_OriginalMoneyNum,1,m_RechargeCellDatas[param].m_SellInfo);
                break;
            case Login_Type.IOS__Q9:
                break;
            case Login_Type.a_s360_:
                new SeReNM_CL_CHECK_TOKEN() { loginType = (byte)LoginData.m_LoginType }.Send();
                break;
            case Login_Type.a_s__qy:
                // The price is cast to int here and in the a_sbdyx case, so the fraction is
                // dropped: 6.5 is passed as 6.
                WelnoriaSDK.rechargeSDK(LoginManager.Get().loginData.account, string.Empty, "RMB 充值",
                 LoginManager.Get().loginData.m_sSelect.qyservername, (int)RechargeManager.Get().m_BuyPrice);
                break;
            case Login_Type.a_sbdyx:
               BaiduSDK.recharge((int)RechargeManager.Get().m_BuyPrice,LoginManager.Get().loginData.m_sSelect.serverid.ToString(),"百度1区");
                break;
            case Login_Type.a_sdown:
                DownjoySDK.recharge(RechargeManager.Get().m_BuyPrice.ToString(), m_RechargeCellDatas[param].m_MoneyInfo, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                break;
            case Login_Type.a_s_mzw:
                MuZhiWanSdk.recharge(RechargeManager.Get().m_Name, m_RechargeCellDatas[param].m_ItemID, (int)m_RechargeCellDatas[param].m_MoneyNum,LoginManager.Get().loginData.m_sSelect.serverid.ToString());
            break;
            default:
            break;
        }
    }


    // Update is called once per frame
    void Update()
    {
        // While the field is selected, a panel at y 0 is lifted once to y 240; after deselection,
        // any other y is set back to 0. The x and z values come from the position stored in
        // m_Postion.
        if (m_Input.selected)
        {
            if (transform.localPosition.y == 0f)
            {
                m_Postion = transform.localPosition;
                m_Postion.y = 240;
                transform.localPosition = m_Postion;
            }
        }
        else
        {
            if (transform.localPosition.y != 0f)
            {
                m_Postion.y = 0;
                transform.localPosition = m_Postion;
            }
        }
    }



    void DealCloseButton()
    {
        RechargeManager.Get().Show(false);
    }

    string getNeededChargeString()
    {
        int neededCharge = Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(m_AfterVip.ToString(), "reqPay")) -
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney;
        // Example: a reqPay of 500 for m_AfterVip with 320 already charged gives "180"; zero or
        // less gives "-".
        return neededCharge > 0 ? neededCharge.ToString() : "-";
    }

    private bool CheckInputSuc()
    {
        string TempStr = m_Input.text;
        if (string.IsNullOrEmpty(TempStr))
            return false;
        // Trailing '|' characters are dropped first, so a string made only of '|' becomes empty
        // and is rejected.
        TempStr = TempStr.TrimEnd('|');
        if (TempStr.Length == 0)
            return false;
        for (int i = 0; i < TempStr.Length; i++)
        {
            // Only character codes 48 to 57, the ASCII digits, pass; signs, spaces and full-width
            // digits fail. Example: "120|" passes and "12a" fails.
            int temp = (int)TempStr[i];
            if (temp < 48 || temp > 57)
            {
                return false;
            }
        }
        return true;
    }

    T GetChildComponent<T>(string name, Transform parent) where T : Component
    {
        // Returns null when no child has that path; a child without T also gives null from
        // GetComponent.
        if (parent.FindChild(name) == null)
            return null;
        return parent.FindChild(name).GetComponent<T>();
    }
}
