using UnityEngine;

/// <summary>
/// Partner transmission (san gong): the partner chosen on the partner board passes its levels to
/// a target partner picked in the board's list. The try (884) and result (880) messages fill the
/// board.
/// </summary>
public class SanGongManager : UIBase
{
    static SanGongManager m_Manager;
    public SanGongBroad m_SanGongBroad;
    /// <summary>
    /// The partner whose levels are passed on.
    /// </summary>
    public int m_iFriendId;

    public SanGongManager()
    {
    }

    public static SanGongManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SanGongManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SanGongManager";
        m_SrcName = "SanGongBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_SanGongBroad != null)
        {
            m_SanGongBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_SanGongBroad.SetLeft(m_iFriendId);
            }
        }
        // While the board is open, a partner tapped in the partner board's list is the target
        // (GeneralItem.EventRongHe, tag 2); closed, the partner board shows its panel again.
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
        {
            GeneralManager.Get().m_Broad.ShowInfoPanel(!isShow, EM_GENERALTAG.TAG_GENERAL);
            if (isShow)
            {
                GeneralBroad.s_iCurTag = 2;
            }
        }
    }

    /// <summary>
    /// The partner board's transmission button: the selected partner is the source.
    /// </summary>
    public void SetFriendId(int generalId)
    {
        m_iFriendId = generalId;
        Show(true);
    }
}
