/*
 * Runs a VIP panel with two tabs, VIP and LeiChong, each driven by its own board manager. The
 * first Show requests the UI asset once, and initBoard wires the tabs and the close button when it
 * arrives. curOpenTab records which tab to show, so opening before the asset loads still applies
 * the requested tab later. The close button sets bIsClose, which CloseVip reports and any tab
 * switch clears.
 */
using UnityEngine;

public class VipAndLeiChongBoardManager : UIBase
{
    private static VipAndLeiChongBoardManager m_Instance = null;
    public VipAndLeiChongBoard m_Board = null;

    /// <summary>
    /// True only after the close button hides the panel, until the next tab switch.
    /// </summary>
    private bool bIsClose;

    public enum ECurOpenTab
    {
        VIP,
        LEICHONG
    }

    private ECurOpenTab curOpenTab = ECurOpenTab.VIP;

    private UICheckbox vipTab;
    private UICheckbox lcTab;

    public static VipAndLeiChongBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new VipAndLeiChongBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "VipAndLeiChongBoardManager";
        m_SrcName = "VipAndLeiChongBoard";
        new PriorityUI(this, PriorityType.PRIOR_VIP, WeightType.WEIGHT_ONE, true);
    }

    /// <summary>
    /// Does nothing while the VIP switch is off. The load is requested only once, and initBoard
    /// later applies the remembered tab. Both showing and hiding close the wish-pool board if it
    /// exists.
    /// </summary>
    public override void Show(bool isShow)
    {
        if (!UISwitch.m_vipSwitch)
        {
            return;
        }
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, new EUISectionFunc(initBoard), isShow);
        }
        if (m_Board != null)
        {
            // Re-applies curOpenTab on every show, so ShowTab or ShowPage before this call takes
            // effect.
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                switchTab(curOpenTab);
            }
        }
        if (WishPoolManager.Get().m_WishPoolBroad != null)
        {
            WishPoolManager.Get().Show(false);
        }
    }

    public void ShowPage(ECurOpenTab tab, int page)
    {
        curOpenTab = tab;
        Show(true);
        // Polls until the board exists, so a page request made before the asset loads is delivered
        // afterwards; the page is boxed as an int and unboxed in _showPage.
        new LoadCommond(new LoadFuncWithArg(_showPage), page);
    }

    private bool _showPage(object page)
    {
        if (m_Board == null)
        {
            return false;
        }
        if (curOpenTab == ECurOpenTab.VIP)
        {
            VipBoardManager.Get().showPage((int)page);
        }
        else
        {
            LeiChongBoardManager.Get().showPage((int)page);
        }
        return true;
    }

    public void ShowTab(ECurOpenTab curOpenTab)
    {
        this.curOpenTab = curOpenTab;
        Show(true);
    }

    /// <summary>
    /// Shows one sub-board, hides the other and checks the matching tab box.
    /// </summary>
    private void switchTab(ECurOpenTab curOpenTab)
    {
        this.curOpenTab = curOpenTab;
        if (this.curOpenTab == ECurOpenTab.VIP)
        {
            VipBoardManager.Get().Show(true);
            LeiChongBoardManager.Get().Show(false);
            vipTab.isChecked = true;
            bIsClose = false;
        }
        else
        {
            VipBoardManager.Get().Show(false);
            LeiChongBoardManager.Get().Show(true);
            lcTab.isChecked = true;
            bIsClose = false;
        }
    }

    /// <summary>
    /// Needs m_Board assigned before it runs. Sprites under common get the shared atlas, and those
    /// named with bg get colour 1 at depth 0 or colour 2 otherwise.
    /// </summary>
    private void initBoard(bool isShow)
    {
        UISlicedSprite[] sprites = m_Board.common.GetComponentsInChildren<UISlicedSprite>();
        foreach (UISlicedSprite item in sprites)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            if (item.name.Contains("bg"))
            {
                if (item.depth == 0)
                {
                    item.color = GameUI.Get().m_BGColor1;
                }
                else
                {
                    item.color = GameUI.Get().m_BGColor2;
                }
            }
        }
        vipTab = m_Board.vipTab.GetComponentInChildren<UICheckbox>();
        lcTab = m_Board.lcTab.GetComponentInChildren<UICheckbox>();

        m_Board.closeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(close);
        m_Board.vipTab.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(vipClick);
        m_Board.lcTab.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(lcClick);

        // Both sub-boards are initialised before switchTab runs, so the first tab can be shown.
        VipBoardManager.Get().initBoard(true);
        LeiChongBoardManager.Get().initBoard(true);
        switchTab(curOpenTab);

    }

    private void close()
    {
        bIsClose = true;
        Show(false);
    }

    /// <summary>
    /// Lets other code see whether the panel was closed by the user rather than by a tab change.
    /// </summary>
    public bool CloseVip()
    {
        return bIsClose;
    }

    private void vipClick()
    {
        curOpenTab = ECurOpenTab.VIP;
        switchTab(curOpenTab);
    }

    private void lcClick()
    {
        curOpenTab = ECurOpenTab.LEICHONG;
        switchTab(curOpenTab);
    }
}
