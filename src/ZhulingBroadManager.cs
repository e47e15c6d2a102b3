using UnityEngine;

/// <summary>
/// Wing infusion (zhuling): keeps the infusion state that the wing messages report and drives
/// ZhulingBroad. m_ChoiceType is the chosen mode sent with the request: 1 a single use, 3 ten.
/// </summary>
public class ZhulingBroadManager : UIBase
{
    static ZhulingBroadManager m_Manager;
    public ZhulingBroad m_Borad;
    public ZhulingData m_data = new ZhulingData();
    public byte m_ChoiceType = 1;

    public ZhulingBroadManager()
    {
    }

    public static ZhulingBroadManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ZhulingBroadManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ZhulingBroadManager";
        m_SrcName = "ZhulingBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Borad != null)
        {
            m_Borad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Borad.Reset();
            }
        }
    }

    /// <summary>
    /// Result of an infusion (message 1078): err 0 a level was gained, 1 only progress. The wing
    /// level from the server is zero-based, the board's level one-based.
    /// </summary>
    public void LevelUp(int jinduzhi, int wingLv, int baoji, byte err)
    {
        m_data.m_JinDuZhi = jinduzhi;
        m_data.m_CurLevel = wingLv + 1;
        m_data.m_BaoJi = baoji;
        if (m_Borad != null)
        {
            m_Borad.LevelUp(jinduzhi, m_data.m_CurLevel, baoji, err);
        }
    }
}
