// Part of the replacement for the NGUI 2.x library: UIPanel, the root that groups the widgets below it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Transform cachedTransform
    {
        get { return transform; }
    }

    /// <summary>
    /// The panel on trans or its nearest parent. With createIfMissing and none found, one is added
    /// to the topmost parent (as in NGUI, not to trans itself when it is the top).
    /// </summary>
    public static UIPanel Find(Transform trans, bool createIfMissing)
    {
        Transform origin = trans;
        UIPanel panel = null;
        while (trans != null)
        {
            panel = trans.GetComponent<UIPanel>();
            if (panel != null || trans.parent == null) break;
            trans = trans.parent;
        }
        if (createIfMissing && panel == null && trans != origin) panel = trans.gameObject.AddComponent<UIPanel>();
        return panel;
    }

    /// <summary>
    /// NGUI rebuilds the panel's draw calls here. Nothing is drawn, so there is nothing to rebuild.
    /// </summary>
    public void Refresh()
    {
    }
}
