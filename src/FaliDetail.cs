
/// <summary>
/// Holds five UILabel references for other code to fill; no behavior.
/// </summary>
public class FaliDetail : UnityEngine.MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_learnLabel;
    public UILabel m_descLabel;    
    public UILabel m_costLabel;
    public UILabel m_cdLabel;
}
