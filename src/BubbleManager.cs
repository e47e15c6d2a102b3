using UnityEngine;

/// <summary>
/// The notice bubbles over the main board's buttons (BubbleData) and their timers, which run down
/// once a frame: the delay before the intensify guide goes on, the open-partner-box notice, the
/// login box.
/// </summary>
public class BubbleManager : UIBase
{
    static BubbleManager m_Manager;
    public BubbleData m_Data = new BubbleData();

    /// <summary>
    /// The notice of bubble 7, the ranking button's, under that key in m_noticeDic.
    /// </summary>
    const int BUBBLE_RANK = 7;

    public BubbleManager()
    {
    }

    public static BubbleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BubbleManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BubbleManager";
        GameUI.Get().m_GameList.Add(this);
    }

    public override void Update()
    {
        float dt = Time.deltaTime;
        if (m_Data.m_fIntensifyTime > 0)
        {
            m_Data.m_fIntensifyTime = Mathf.Max(0, m_Data.m_fIntensifyTime - dt);
        }
        if (m_Data.m_OpenpartnerBoxNoticeTime > 0)
        {
            m_Data.m_OpenpartnerBoxNoticeTime = Mathf.Max(0, m_Data.m_OpenpartnerBoxNoticeTime - dt);
        }
        if (m_Data.m_loginNoticeTime > 0)
        {
            m_Data.m_loginNoticeTime = Mathf.Max(0, m_Data.m_loginNoticeTime - dt);
        }
        if (m_Data.m_partnerNoticeTime > 0)
        {
            m_Data.m_partnerNoticeTime = Mathf.Max(0, m_Data.m_partnerNoticeTime - dt);
        }
    }

    /// <summary>
    /// The intensify guide waits this many seconds (NewComerGuideBroad.LoadIntensify polls it).
    /// </summary>
    public void ReSetIntensifyTime(float time)
    {
        m_Data.m_fIntensifyTime = time;
    }

    /// <summary>
    /// The guide points at the partner box itself, so its pending notice is dropped.
    /// </summary>
    public void ReSetOpenPartnerBoxNoticeTime()
    {
        m_Data.m_openPartnerBoxNotice = 0;
        m_Data.m_OpenpartnerBoxNoticeTime = 0;
    }

    /// <summary>
    /// The ranking button has just opened: its bubble shows notice 7 when one is kept.
    /// </summary>
    public void ShowBubble7()
    {
        string notice;
        if (m_Data.m_noticeDic.TryGetValue(BUBBLE_RANK, out notice) && MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.BubbleTitle((int)EM_MODULES.MODULES_RANK, notice);
        }
    }
}
