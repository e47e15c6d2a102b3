/// <summary>
/// The storehouse: a BagBroad board on the player's item list m_ItemList[2], shown beside the bag
/// so that items go from one to the other.
/// </summary>
public class CangkuManager : UIBase
{
    static CangkuManager m_Manager = null;
    public BagBroad mbd;

    public CangkuManager()
    {
    }

    public static CangkuManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new CangkuManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "CangkuManager";
        m_SrcName = "CangkuBroad";
        // Heavier than the bag, so the two stay open together.
        new PriorityUI(this, PriorityType.PRIOR_BAG, WeightType.WEIGHT_TWO, true);
    }

    /// <summary>
    /// The board is loaded once; showing it shows the bag too.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (isShow && (BagManager.Get().mbd == null || !BagManager.Get().mbd.gameObject.active))
        {
            BagManager.Get().Show(true);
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
