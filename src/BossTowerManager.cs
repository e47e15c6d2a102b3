using UnityEngine;

/// <summary>
/// Manager of the boss tower board, opened by the tower NPC (T7Boss) and by the server's boss list
/// (RecvNM_MH_RECV_BOSSLIST), which fills item list WHERE_BOSSTOWER first.
/// </summary>
public class BossTowerManager : UIBase
{
    static BossTowerManager m_Manager = null;
    public BossTowerBroad mbd = null;

    public BossTowerManager()
    {

    }

    public static BossTowerManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BossTowerManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BossTowerManager";
        m_SrcName = "BossTowerBroad";
    }

    /// <summary>
    /// The board is loaded once; each later show draws the boss list again.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                mbd.Refresh();
            }
        }
    }
}
