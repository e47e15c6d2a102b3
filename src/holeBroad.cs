using UnityEngine;

/// <summary>
/// One gem hole on the gem-inlay tab: the hole's item slot shows the gem set in it. A hole the
/// equipment has is enabled by init; the others are switched off.
/// </summary>
public class holeBroad : MonoBehaviour
{
    /// <summary>
    /// The slot of the gem in this hole.
    /// </summary>
    public BagItemBroad hole;

    public holeAttr m_holeAttr;

    /// <summary>
    /// The equipment has this hole: it is shown, empty until a gem is refreshed into it.
    /// </summary>
    public void init(holeAttr attr)
    {
        m_holeAttr = attr;
        SetEnable(true);
        if (hole != null)
        {
            hole.clear();
        }
    }

    public void SetEnable(bool isEnable)
    {
        if (!isEnable)
        {
            m_holeAttr = null;
            if (hole != null)
            {
                hole.clear();
            }
        }
        gameObject.SetActiveRecursively(isEnable);
    }
}
