/// <summary>
/// Holds three UILabel references for other code to fill; no behavior.
/// </summary>
public class LianjiDetail : UnityEngine.MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_learnLabel;
    public UILabel m_descLabel;
}
