/*
 * Plays a fly-in effect for a UI object. Fly clones the object at screen centre under the same
 * parent and adds a FlyManager to the clone. The clone doubles in size, shrinks back, then moves
 * to the original's local position; each tween starts the next through callWhenFinished. The last
 * step destroys the clone, reshows the original if it was hidden, and lifts the input block that
 * Play set. Go is static, so the target is the object from the latest Fly call.
 */
using UnityEngine;

public class FlyManager : MonoBehaviour
{
    static private FlyManager m_Fly;

    public static FlyManager Get()
    {
        if (m_Fly == null)
        {
            m_Fly = new FlyManager();
        }

        return m_Fly;
    }

    static GameObject Go;
    private bool bHide;
    private bool bForbidOtherOperate;
    private bool m_bIsFlyFinished;

    public void Fly(GameObject go, bool bHide = false, bool bForbidOtherOperate = false)
    {
        // Inactive objects are ignored.
        if (go.activeSelf)
        {
            Go = go;
            GameObject dupGo = Instantiate(go) as GameObject;
            if (bHide)
            {
                go.SetActive(false);
            }
            dupGo.transform.parent = go.gameObject.transform.parent;
            dupGo.transform.localScale = go.transform.localScale;
            // The clone has its collider removed, so it takes no clicks during the flight.
            Destroy(dupGo.collider);

            dupGo.transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            dupGo.transform.localPosition = new Vector3(dupGo.transform.localPosition.x, dupGo.transform.localPosition.y, -15);

            dupGo.AddComponent<UIPanel>();

            FlyManager fly = dupGo.AddComponent<FlyManager>();
            fly.bHide = bHide;
            fly.bForbidOtherOperate = bForbidOtherOperate;
            fly.Play();
        }
    }

    public void Play()
    {
        ForbidOperate.Get().ForbidOtherOperate(bForbidOtherOperate, false);

        TweenScale ta = TweenScale.Begin(gameObject, 0.5f, transform.localScale * 2);
        ta.callWhenFinished = "FinishMagnify";
        ta.eventReceiver = gameObject;
    }

    void FinishMagnify()
    {
        // Half of the doubled scale returns the clone to its starting size.
        TweenScale ta = TweenScale.Begin(gameObject, 0.5f, transform.localScale * 0.5f);
        ta.callWhenFinished = "FinishLessen";
        ta.eventReceiver = gameObject;
    }

    void FinishLessen()
    {
        // The end position is the original's local position, shifted by −5 on z.
        TweenPosition ta = TweenPosition.Begin(gameObject, 0.5f, Go.transform.localPosition + new Vector3(0, 0, -5));
        ta.callWhenFinished = "ReachTargetPosition";
        ta.eventReceiver = gameObject;
    }

    void ReachTargetPosition()
    {
        m_bIsFlyFinished = true;
        // When the newcomer guide index is 4, guide step (4, 3) follows the finished flight.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 4 && m_bIsFlyFinished)
        {
            m_bIsFlyFinished = false;
            NewComerGuideManager.Get().Guide(4, 3);
        }

        Destroy(gameObject);

        if (bHide)
        {
            Go.SetActive(true);
        }

        ForbidOperate.Get().ForbidOtherOperate(false, false);
    }
}
