/*
 * A virtual joystick. Each frame it measures the tracked touch's offset from the stick background
 * in UI world space and reveals the stick board once that offset passes 5R/3. It then clamps the
 * knob within radius R and walks the player a fixed distance along the camera-relative direction.
 * Enabling calls ExitGuaji, idles an attacking player and recenters the knob. Disabling stops
 * movement if the stick had a direction.
 */
using UnityEngine;

public class StickScript : MonoBehaviour
{
    Vector3 dir = Vector3.zero;
    public float R = 0.1f, height = 5.0f, angel = -0.7f;
    public float movedis = 1;
    public StickBroad m_stickBroad;
    public Transform m_stickBk;

    bool isStickDir = false;

    void Update()
    {
        dir = GameUI.Get().m_UICamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(m_stickBroad.touchid).position.x, Input.GetTouch(m_stickBroad.touchid).position.y, 0)) - (m_stickBk).transform.position;
        // With R=0.1 the board stays at scale zero until the offset passes about 0.167. Until then
        // dir is set to zero, so OnDisable sees no movement.
        if (m_stickBroad.transform.localScale == Vector3.zero && Vector3.Magnitude(dir) > 5 * R / 3)
        {
            m_stickBroad.transform.localScale = Vector3.one;

            m_stickBk.gameObject.active = false;
            m_stickBk.gameObject.active = true;
        }
        else if (m_stickBroad.transform.localScale == Vector3.zero)
        {
            dir = Vector3.zero;
        }
        if (m_stickBroad.transform.localScale == Vector3.one)
        {
            // The knob follows the finger but stays within R of the center; its local z is then
            // flattened to 0.
            transform.position = m_stickBk.transform.position + dir.normalized * Mathf.Min(R, Vector3.Magnitude(dir));

            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

            StickWalk();
        }

    }

    void StickWalk()
    {
        // No movement is issued while mounting or dismounting.
        if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_RIDEUP || GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_RIDEDOWN)
        {
            return;
        }

        Vector3 direction = Camera.main.transform.TransformDirection(dir);
        direction.y = 0;
        Vector3 movedist = GameMain.m_sGameMain.m_Me.GetPosition() + direction.normalized * movedis;
        GameMain.m_sGameMain.m_Me.StickWalkTo(movedist);

    }

    void OnEnable()
    {
        dir = Vector3.zero;

        GuajiManager.Get().ExitGuaji();

        if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
            new AICommond_Idle(GameMain.m_sGameMain.m_Me);


        transform.localPosition = m_stickBk.localPosition;

    }

    void OnDisable()
    {
        StickManager.Get().stickbtnup = true;
        if (dir != Vector3.zero)
        {
            GameMain.m_sGameMain.m_Me.StopMoving();

            if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
                new AICommond_Idle(GameMain.m_sGameMain.m_Me);
        }
    }
}
