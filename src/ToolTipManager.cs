using UnityEngine;

/// <summary>
/// Singleton manager for the item tooltip board. The board links itself in its Awake (m_Broad)
/// and hides itself there; BagItemBroad.ShowTooltip and the buy hooks of the shops use it through
/// m_Broad, so the board has to be loaded once (any Show call loads it) before an item is touched.
/// </summary>
public class ToolTipManager : UIBase
{
    static ToolTipManager m_Manager = null;
    public TooltipBroad m_Broad;

    public ToolTipManager()
    { }

    public static ToolTipManager Get()
    {
        // Init runs here, so the board name is set whoever asks first.
        if (m_Manager == null)
        {
            m_Manager = new ToolTipManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ToolTipManager";
        m_SrcName = "TooltipBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        // The board prefab is requested once, on the first call whether it shows or hides, so a
        // Show(false) preloads it.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
        }
    }
}
