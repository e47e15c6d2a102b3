using UnityEngine;

/// <summary>
/// Manager of the DouFaChang (player challenge) page of the GodRegion hub (ChallengeBoard).
/// </summary>
public class ChallengeManager : UIBase
{
    static ChallengeManager m_Manager = null;
    public ChallengeBoard m_Board = null;

    public ChallengeManager()
    {

    }

    public static ChallengeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ChallengeManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ChallengeManager";
        m_SrcName = "ChallengeBoard";
    }

    /// <summary>
    /// The page is loaded once; it parents itself under the GodRegion board when it starts.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
        }
    }
}
