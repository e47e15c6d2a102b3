/*
 * Once at start, multiplies the object's initial scale by Util.GetNGUIScale; for example, (1,1,1)
 * with a factor of 0.8 becomes (0.8,0.8,0.8). Unless m_IsObbAnchor is set, it first points every
 * child UIAnchor at the game UI camera.
 */
using UnityEngine;
public class AutoFitScreen : MonoBehaviour
{
    public bool m_IsObbAnchor = false;

    private Vector3 tm = Vector3.zero;

	// Use this for initialization
	void Start ()
    {
        tm = gameObject.transform.localScale;
        if (!m_IsObbAnchor)
        {
            UIAnchor[] uas = transform.GetComponentsInChildren<UIAnchor>();
            foreach (UIAnchor ua in uas)
            {
                ua.uiCamera = GameUI.Get().m_UICamera;
            }
        }
        float k = Util.GetNGUIScale();
        gameObject.transform.localScale = new Vector3(tm.x * k, tm.y * k, tm.z * k);
    }
}
