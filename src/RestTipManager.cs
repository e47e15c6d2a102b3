
/// <summary>
/// Lazily created singleton that loads RestTipBroad once and toggles it; each show sets the board's
/// reward type to ZAZENAWARDTYPE_NOEXPEND before ShowScene, and m_sourceNum returns to -1 on hide
/// and on Clear.
/// </summary>
public class RestTipManager : UIBase
{
    private static RestTipManager m_Instance;

    public RestTipBroad m_Broad;
    public int m_sourceNum = -1;

    public static RestTipManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new RestTipManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "RestTipManager";
        m_SrcName = "RestTipBroad";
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
                m_Broad.m_RewardType = ZazenAwardType.ZAZENAWARDTYPE_NOEXPEND;
                m_Broad.ShowScene();
            }
        }

        if (isShow == false)
        {
            m_sourceNum = -1;        
        }
    }

    public override void Clear()
    {
        base.Clear();
        m_sourceNum = -1;
    }
}
