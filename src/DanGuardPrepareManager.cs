using UnityEngine;

/// <summary>
/// Manager of the dan-house prepare board shown before the next stage: house and role life,
/// rage, enemy waves and the supply boosts. It works on the same run data as the cover manager.
/// </summary>
public class DanGuardPrepareManager : UIBase
{
    static DanGuardPrepareManager m_Manager = null;
    public DanGuardPrepareBoard m_prepareBoard;
    public DanGuardData m_danGuardData;

    public DanGuardPrepareManager()
    {

    }

    public static DanGuardPrepareManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardPrepareManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardPrepareManager";
        m_SrcName = "DanGuardPrepareBoard";
        // One run of the event: the prepare board reads the supply slots the cover manager holds.
        m_danGuardData = DanGuardCoverManager.Get().m_danGuardData;
    }

    /// <summary>
    /// The board is loaded once. Each later show goes through InitClose, which hides the board
    /// again when there is no next stage, and otherwise refreshes it.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_prepareBoard != null)
        {
            m_prepareBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_prepareBoard.InitClose();
            }
        }
    }
}
