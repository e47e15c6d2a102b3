/*
 * Scrolls notices from AfficheManager's data across a label from right to left. PlayAffiche takes
 * the first entry, places the label at the start point, computes an end point past the label's
 * width and queues MoveToLeft through LoadCommond. MoveToLeft returns false while the label is
 * moving and true when it finishes. When finished, it decrements the entry's remaining plays,
 * drops the entry once they run out, hides the manager's view and restarts the manager's timer.
 */
using UnityEngine;

public class AfficheBroad : MonoBehaviour {
    private AfficheData m_affData = null;
    public UILabel m_affLabel;
    public Transform m_affLabelTransform;

    private DragWindow dg;

    private Vector3 m_startV3 = new Vector3(205,0,0);
    private Vector3 m_endV3 = Vector3.zero;
    private ETimer m_eTimer = new ETimer();

    private int count = 1;

	// Use this for initialization
	void Start () {
        AfficheManager.Get().m_affBroad = this;
        m_affData = AfficheManager.Get().m_affData;

        UIAnchor anchor = transform.FindChild("Anchor").GetComponent<UIAnchor>();
        if (anchor != null)
        {
            anchor.uiCamera = GameUI.Get().m_UICamera;
        }

        SetFont();

        if (m_affData.m_affAttrList.Count >= 0)
        {
            AfficheManager.Get().Show(true);
        }

        dg = gameObject.AddComponent<DragWindow>();
        Destroy(dg);
        transform.localPosition = Vector3.zero;
        
       
	}
    
    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    public void PlayAffiche()
    {
        if (m_affData.m_affAttrList.Count > 0)
        {
            if (m_affData.m_affAttrList[0].count > 0)
            {
                m_affData.m_bPlay = true;
                AfficheManager.Get().m_eTimer.Stop();
                m_affLabel.text = m_affData.m_affAttrList[0].text;
                m_affLabelTransform.localPosition = m_startV3;
                // End x is the start x minus 435 minus the label's scaled width. With a start of
                // 205 and a 200-wide label at scale 1, the label ends at -430.
                m_endV3.x = m_affLabelTransform.localPosition.x - (435 + m_affLabel.relativeSize.x * m_affLabel.transform.localScale.x);
                m_eTimer.Start();
                new LoadCommond(new LoadFunc(MoveToLeft));

                AfficheManager.Get().interval = m_affData.interval;
            }
            else
            {
                // Entries with no plays left are removed without playing, and the next call takes
                // the new first entry.
                m_affData.m_affAttrList.RemoveAt(0);
            }
        }
    }

    //从右往左移动
    private bool MoveToLeft()
    {
        // When the list is empty, it hides the view, clears the play flag and hands timing back to
        // the manager.
        if (m_affData.m_affAttrList.Count <= 0)
        {
            AfficheManager.Get().Show(false);
            m_affData.m_bPlay = false;
            AfficheManager.Get().m_eTimer.Start();
            return true;
        }

        if (m_eTimer.TimePass(0.02f))
        {
            if (m_endV3.x < m_affLabelTransform.localPosition.x)
            {
                // The count toggle moves the label on every other 0.02-second tick only.
                if (count == 1)
                {
                    count = 0;
                    Vector3 travelDistance = Vector3.zero;
                    travelDistance.x = -0.8f*Time.smoothDeltaTime;
                    m_affLabelTransform.Translate(travelDistance);
                }
                else
                {
                    count++;
                }
            }
            else
            {
                m_affLabelTransform.localPosition = m_startV3;
                m_affData.m_bPlay = false;

                m_affData.m_affAttrList[0].count--;
                if (m_affData.m_affAttrList[0].count <= 0)
                {
                    m_affData.m_affAttrList.RemoveAt(0);
                }

                AfficheManager.Get().Show(false);
                AfficheManager.Get().m_eTimer.Start();
                return true;
            }
        }
        return false;
    }

    
}
