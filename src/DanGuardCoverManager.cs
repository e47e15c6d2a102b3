using UnityEngine;

/// <summary>
/// Manager of the dan-house (furnace defence) cover board, a page of the GodRegion hub. It keeps
/// the event's data (stages, attempts, sweep state, double-reward buff) that the cover board shows.
/// </summary>
public class DanGuardCoverManager : UIBase
{
    static DanGuardCoverManager m_Manager = null;
    public DanGuardCoverBoard m_coverBoard;
    public DanGuardData m_danGuardData;

    public DanGuardCoverManager()
    {

    }

    public static DanGuardCoverManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardCoverManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardCoverManager";
        m_SrcName = "DanGuardCoverBoard";
        m_danGuardData = new DanGuardData();
        // The board's first UpdateUI looks for the render camera "RTTCamera" (UpdateTexture)
        // before its ShowCover0 asks UICharacterManager for the furnace model; UICharacterManager
        // makes that camera, so it is made here, before the board is loaded.
        UICharacterManager.Get();
    }

    /// <summary>
    /// The board is loaded once; it parents itself under the GodRegion board when it starts. Each
    /// later show refreshes it, and UpdateUI leaves only the cover of the sweep state active.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_coverBoard != null)
        {
            m_coverBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_coverBoard.UpdateUI();
            }
        }
    }

    /// <summary>
    /// Shows the double-reward buff as m_danGuardData.bBuff has it, when the board is loaded.
    /// </summary>
    public void UpdateDoubleBuffUI()
    {
        if (m_coverBoard != null)
        {
            m_coverBoard.UpdateDoubleBuffUI();
        }
    }

    /// <summary>
    /// After the sweep reward has been taken, the board shows the cover that offers to go on from
    /// the last swept stage.
    /// </summary>
    public void UpdateCover4()
    {
        if (m_coverBoard != null)
        {
            m_coverBoard.ShowCover4(true);
        }
    }
}
