using UnityEngine;

/// <summary>
/// Manager of the bagualu (eight-trigram furnace) board, opened by the server's furnace grid list
/// (RecvNM_RECV_DANFURNACE_GRID), which fills item list WHERE_BAGUALU first.
/// </summary>
public class BagualuManager : UIBase
{
    static BagualuManager m_Manager = null;
    public BagualuBroad mbd = null;

    public BagualuManager()
    {

    }

    public static BagualuManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BagualuManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BagualuManager";
        m_SrcName = "BagualuBroad";
    }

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
        }
    }
}
