/// <summary>
/// The role view of another player (RoleOtherBroad): the player and his partners, one selected at
/// a time, on the bonds or the skills page; the player is the one the server last told of.
/// </summary>
public class RoleOtherManager : UIBase
{
    static RoleOtherManager m_Manager = null;
    public RoleOtherBroad m_Broad;

    // The player shown, as the server told of him (RecvSeeOtherMsg): guid, name, level, head and
    // his partners' general_main ids.
    public long m_MasterGUID;
    public string m_Name = string.Empty;
    public int m_Level;
    public int m_Head;
    public System.Collections.Generic.List<int> m_Partners = new System.Collections.Generic.List<int>();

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
                m_Broad.ShowPlayer();
            }
        }
    }

    public void SetData(long guid, string name, int level, int head, System.Collections.Generic.List<int> partners)
    {
        m_MasterGUID = guid;
        m_Name = name;
        m_Level = level;
        m_Head = head;
        m_Partners = partners;
    }
}
