/*
 * Holds the state for one activity panel: the activity data, a count, a scene index and an index
 * that controls a needle-claim button. Writing m_GetedNeedleIndex stores the value and, when the
 * board exists, passes it straight to the board so the button follows. Show requests the board
 * asset once, then toggles the board and calls InitScene on each open.
 */
using UnityEngine;

public class DingHaiShenZhenManager : UIBase 
{    
    private static  DingHaiShenZhenManager m_Manager;
    
    public DingHaiShenZhenBroad m_Broad;
    public DingHaiShenZhenData[] m_ActivityData;               //活动数据
    public int m_ActivityCount;
    public int m_AwardSceneIndex;
    
    /// <summary>
    /// Every write reaches the board at once if it exists; writes made before that only update the
    /// stored value.
    /// </summary>
    public int m_GetedNeedleIndex
    {
        get { return GetedNeedleIndex; }
        set 
        {
            GetedNeedleIndex = value;

            if (m_Broad != null)
            {
                m_Broad.SetCanGetNeedleButtonState(GetedNeedleIndex);//第几次才能领针灸针
            }
     
        }
    }
    /// <summary>
    /// -1 is the same value Clear pushes to the board to block the claim button.
    /// </summary>
    private int GetedNeedleIndex = -1;
     
    public static DingHaiShenZhenManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DingHaiShenZhenManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DingHaiShenZhenManager";
        m_SrcName = "DingHaiShenZhenBroad";

    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                m_Broad.InitScene();
            }
        }
    }
    
     /// <summary>
     /// Blocks the claim button on the board and zeroes m_ActivityCount, but leaves the stored
     /// index and the data array unchanged.
     /// </summary>
     public override void Clear()
    {
        if (m_Broad != null)
        {
            m_Broad.SetCanGetNeedleButtonState(-1);//屏蔽领针灸针
        }

        m_ActivityCount = 0;
    }
}
