using UnityEngine;

/// <summary>
/// The ShuangXiu cultivation mini-game (NPC T40ShuangXiu): pick a partner (cultivateID 1 to 6,
/// refreshed or called up to NvWa, 6), begin (CultiBeginMsg), fill the bar, then open the reward
/// box. The state is CultivateData.m_cultiState: 0 begin, 1 doing, 2 finished.
/// </summary>
public class CultivateManager : UIBase
{
    static CultivateManager m_Manager;
    public CultivateBroad m_Cultibd;
    public CultivateData m_CultiData = new CultivateData();

    /// <summary>
    /// The best partner, the one NvWa is: refreshing stops there.
    /// </summary>
    const int NVWA_ID = 6;

    public CultivateManager()
    {
    }

    public static CultivateManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new CultivateManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "CultivateManager";
        m_SrcName = "CultivateBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Cultibd != null)
        {
            m_Cultibd.gameObject.SetActiveRecursively(isShow);
            // The board blocks other input while it is open (it starts doing so in its Start).
            ForbidOperate.Get().ForbidOtherOperate(m_Cultibd.gameObject, isShow);
            if (isShow)
            {
                RefreshBoard();
            }
        }
    }

    void RefreshBoard()
    {
        if (m_Cultibd != null && m_Cultibd.gameObject.active)
        {
            m_Cultibd.m_RemainLabel.text = m_CultiData.m_remainTimes.ToString();
            m_Cultibd.ActiveHead();
            m_Cultibd.InitClose();
        }
    }

    /// <summary>
    /// The NPC's board: open from the data's level on.
    /// </summary>
    public void OpenCultiBroad()
    {
        if (GameMain.m_sGameMain.m_Me.GetLevel() < m_CultiData.m_levelLimit)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10055), m_CultiData.m_levelLimit), 0);
            return;
        }
        Show(true);
    }

    /// <summary>
    /// Refreshes the partner to the next one, the first m_freeRefreshTimes times free, then for
    /// m_ybcost yuanbao each.
    /// </summary>
    public void RefreshTarget()
    {
        if (m_CultiData.m_cultiState != 0 || m_CultiData.m_cultivateID >= NVWA_ID)
        {
            return;
        }
        if (m_CultiData.m_refreshtimes >= m_CultiData.m_freeRefreshTimes
            && GameMain.m_sGameMain.m_Me.GetYuanBao() < m_CultiData.m_ybcost)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        m_CultiData.m_refreshtimes++;
        m_CultiData.m_cultivateID++;
        RefreshBoard();
    }

    /// <summary>
    /// Calls NvWa, the best partner, for m_callNvWaCost yuanbao.
    /// </summary>
    public void CallNvWa()
    {
        if (m_CultiData.m_cultiState != 0 || m_CultiData.m_cultivateID == NVWA_ID)
        {
            return;
        }
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_CultiData.m_callNvWaCost)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        m_CultiData.m_cultivateID = NVWA_ID;
        RefreshBoard();
    }

    /// <summary>
    /// Tells the server and starts the bar; a "no times" answer stops it again (RemainTimes(0)).
    /// </summary>
    public void BeginCultivate()
    {
        if (m_CultiData.m_cultiState != 0)
        {
            return;
        }
        new CultiBeginMsg().Send();
        m_CultiData.m_cultiState = 1;
        RefreshBoard();
    }

    /// <summary>
    /// The bar is full.
    /// </summary>
    public void FinishCulti()
    {
        if (m_CultiData.m_cultiState != 1)
        {
            return;
        }
        m_CultiData.m_cultiState = 2;
        RefreshBoard();
    }

    /// <summary>
    /// Takes the reward of a finished cultivation (the server gives the partner's prize); with
    /// showBox the open box shows for a while before the board returns to its begin state with the
    /// first partner.
    /// </summary>
    public void GetPrize(bool showBox)
    {
        if (m_CultiData.m_cultiState != 2)
        {
            return;
        }
        SendCultivatePrizeMsg msg = new SendCultivatePrizeMsg();
        msg.m_iCultivateId = m_CultiData.m_cultivateID;
        msg.Send();
        m_CultiData.m_cultiState = 0;
        m_CultiData.m_cultivateID = 1;
        m_CultiData.m_refreshtimes = 0;
        if (showBox && m_Cultibd != null)
        {
            m_Cultibd.ShowOpenBox();
        }
        else
        {
            RefreshBoard();
        }
    }

    public void LeaveCultivate()
    {
        Show(false);
    }

    /// <summary>
    /// The times left; none left stops a cultivation that was just begun.
    /// </summary>
    public void RemainTimes(int times)
    {
        m_CultiData.m_remainTimes = times;
        if (times == 0 && m_CultiData.m_cultiState == 1)
        {
            m_CultiData.m_cultiState = 0;
        }
        RefreshBoard();
    }
}
