/// <summary>
/// The role view of another player (RoleOtherBroad): the player and his partners, one selected at
/// a time, on the bonds or the skills page.
/// </summary>
public class RoleOtherManager : UIBase
{
    static RoleOtherManager m_Manager = null;
    public RoleOtherBroad m_Broad;

    public RoleOtherManager()
    {
    }

    public static RoleOtherManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RoleOtherManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RoleOtherManager";
        m_SrcName = "RoleOtherBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.ChangeYuanAndSkillTag(0);
            }
        }
    }
}
