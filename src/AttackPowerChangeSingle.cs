/*
 * Animates a floating attack-power change notice. The object grows from normal size to 1.8 times,
 * then shrinks back; meanwhile it rises and fades. Once it is more than updistance above its
 * starting position, it destroys itself. An object named "Notice Template" skips both Start and
 * Update, so it never moves or changes.
 */
using UnityEngine;

public class AttackPowerChangeSingle : MonoBehaviour
{
    public UILabel m_attackUpLabel;
    public UISprite m_attrSprite;
    public UISprite m_plusSprite;
    bool zoomin;
    float pingpongTime = 1f;
    Vector3 fromV3 = Vector3.one;
    Vector3 toV3 = Vector3.one * 1.8f;
    ETimer etimer = new ETimer();
    private bool moveup=true;
    Color color = Color.white;
    Vector3 v3 = Vector3.zero;
    float f = 1.0001f;

    float updistance = 130;

	// Use this for initialization
	void Start ()
    {
        if (gameObject.name == "Notice Template")
            return;
        transform.localScale = fromV3;
        etimer.Start();
        pingpongTime = 1f;
        zoomin = false;
        v3 = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (gameObject.name == "Notice Template")
            return;
        // pingpongTime falls from 1 to 0 at 2.5 per second, so in 0.4 seconds, and is clamped at
        // 0. It is the blend weight between the two scales.
        pingpongTime -= Time.deltaTime *2.5f;
        pingpongTime = pingpongTime< 0 ? 0 : pingpongTime;
        if (etimer.TimePass(0.01f))
        {
            if (!zoomin)
            {
                transform.localScale = toV3 * (1 - pingpongTime) + fromV3 * (pingpongTime);
            }
            else
            {
                transform.localScale = fromV3 * (1 - pingpongTime) + toV3 * (pingpongTime);
            }
        }


        // Exact equality holds only after pingpongTime reaches 0 and a timer tick writes the end
        // scale. Then the direction flips and the blend restarts from 1.
        if (!zoomin  && transform.localScale == toV3)
        {
            zoomin = true;
            etimer.Reset();
            pingpongTime = 1f;
        }
        // Once the object is back at fromV3 after shrinking, the timer is stopped.
        if (zoomin && transform.localScale == fromV3)
       {
            etimer.Stop();
        }

        if (moveup)
        {
            // f grows by 0.05 each frame, so the rise speeds up over time while alpha drops by 0.3
            // per second.
            f += 0.05f;

            transform.Translate(Vector3.up*Time.smoothDeltaTime/4*f);
            color.a -= Time.smoothDeltaTime * 0.3f;
            m_attackUpLabel.color = color;
            m_attrSprite.color = color;
            m_plusSprite.color = color;
        }

        // Rising more than 130 units above the local position recorded in Start ends the notice.
        if (transform.localPosition.y - v3.y > updistance)
        {
            Destroy(gameObject);
        }
	}

    void OnDisable()
    {
        // Only clones are destroyed when disabled; a non-clone object survives.
        if (name.Contains("Clone"))
        {
            Destroy(gameObject);
        }
    }
}
