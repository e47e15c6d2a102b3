/*
 * During newcomer guide step 4, a horizontal swipe longer than 20 units closes the guide. It then
 * walks the player a fixed distance along a camera-relative direction and advances the guide with
 * Guide(4, 2).
 */
using UnityEngine;

public class NewComerGuide_StickScript : MonoBehaviour
{
    Vector3 vDir = Vector3.zero;
    public float fR = 0.1f;
    public float fMovedis = 1f;
    public Transform m_TstickBk;
    private bool isStickDir = false;

    private bool m_bMouseDown = false;
    private float m_MouseDownPosX = 0;

    void Update()
    {
        // The direction is reset to the same constant every frame, so the walk does not depend on
        // which way the swipe went.
        vDir = new Vector3(100, 200, 0);

        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            m_bMouseDown = true;
            m_MouseDownPosX = GameInput.Get().GetPosX();
        }

        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            float fMoveDis = GameInput.Get().GetPosX() - m_MouseDownPosX;
            // Pressing at x=100 and releasing at x=85 gives -15, which is too short. Releasing at
            // 130 gives 30, which triggers the walk.
            if (m_bMouseDown && Mathf.Abs(fMoveDis) > 20 && GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 4)
            {
                NewComerGuideManager.Get().Show(false);
                StickWalk();
            }
        }
    }

    void StickWalk()
    {
        Vector3 direction = Camera.main.transform.TransformDirection(vDir);
        direction.y = 0;
        Vector3 movedist = GameMain.m_sGameMain.m_Me.GetPosition() + direction.normalized * fMovedis;
        GameMain.m_sGameMain.m_Me.StickWalkTo(movedist);
        NewComerGuideManager.Get().Guide(4, 2);
    }
}
