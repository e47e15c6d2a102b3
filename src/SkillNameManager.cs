/// <summary>
/// The pop-ups of skill names above the fighters (SkillNameBroad). The board is loaded the first
/// time a name is to be shown and then stays up.
/// </summary>
public class SkillNameManager : UIBase
{
    static SkillNameManager m_Manager = null;
    public SkillNameBroad m_SkillNameBroad;

    public SkillNameManager()
    {
    }

    public static SkillNameManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkillNameManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SkillNameManager";
        m_SrcName = "SkillNameBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_SkillNameBroad != null)
        {
            m_SkillNameBroad.gameObject.SetActiveRecursively(isShow);
        }
    }
}
