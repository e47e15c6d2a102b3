using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Partner breakthrough: the partner shown (the destination) is fed souls picked from the soul
/// list of the partner board (GeneralItem.EventBreakThrough). Each pick takes one soul of that
/// partner and adds a breakthrough point; the soul list shows what is left.
/// </summary>
public class BreakThroughManager : UIBase
{
    static BreakThroughManager m_Manager;
    public BreakThroughBroad m_btBroad;
    public BreakThroughData m_btData = new BreakThroughData();

    public BreakThroughManager()
    {
    }

    public static BreakThroughManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BreakThroughManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BreakThroughManager";
        m_SrcName = "BreakThroughBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!isShow)
        {
            // The picked souls go back to the list.
            m_btData.Clear();
        }
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_btBroad != null)
        {
            m_btBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_btBroad.Refresh();
            }
        }
    }

    /// <summary>
    /// Opens the breakthrough of one of the player's partners.
    /// </summary>
    public void Show(int generalId)
    {
        DataGeneral general;
        if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(generalId, out general))
        {
            ScreenFlowWordMgr.Get().Add(10140);
            return;
        }
        m_btData.Clear();
        m_btData.curDestId = generalId;
        m_btData.curDestBTLv = general.m_iBreakThroughLevel;
        m_btData.curDestPinJie = general.m_iPinJie;
        Show(true);
    }

    /// <summary>
    /// A soul picked in the soul list, while the board is open and the partner has souls left.
    /// </summary>
    public void ChooseSrcGeneral(GeneralItem gi)
    {
        if (!m_isOpen || m_btData.curDestId <= 0)
        {
            return;
        }
        int id = gi.m_iGeneralId;
        if (CheckSoulCount(id) <= 0)
        {
            return;
        }

        int used;
        m_btData.m_SrcSoulList.TryGetValue(id, out used);
        m_btData.m_SrcSoulList[id] = used + 1;
        m_btData.prepareSrcId = id;
        m_btData.prepareSrcGI = gi;
        m_btData.prepareSrcPinJie = gi.m_iPinJie;
        m_btData.curSrcId = id;
        m_btData.curSrcGI = gi;
        m_btData.curSrcPinJie = gi.m_iPinJie;
        m_btData.tempBreakThroughPoint++;

        gi.SetNum(0, CheckSoulCount(id));
        gi.m_sprHead.alpha = CheckSoulState(id);
        if (m_btBroad != null)
        {
            m_btBroad.Refresh();
        }
    }

    /// <summary>
    /// The souls of a partner not yet picked.
    /// </summary>
    public int CheckSoulCount(int generalId)
    {
        DataGeneral soul;
        if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.TryGetValue(generalId, out soul))
        {
            return 0;
        }
        int used;
        m_btData.m_SrcSoulList.TryGetValue(generalId, out used);
        return soul.m_iCurGeneralSoulCnt - used;
    }

    /// <summary>
    /// The head's alpha in the soul list: full while souls are left, dimmed once all are picked.
    /// </summary>
    public float CheckSoulState(int generalId)
    {
        return CheckSoulCount(generalId) > 0 ? 1f : 0.5f;
    }
}
