/*
 * Shows and hides a selectable model. GoFront activates it, plays one animation and then
 * cross-fades into a queued second one. GoBack stops and clears each child particle system before
 * deactivating. Awake records the starting pose as the safe pose and a fixed point as the other.
 */
using UnityEngine;

public class ModelSelectBroad : MonoBehaviour
{
    Vector3 m_TargetPos = new Vector3(-4.14f,2.617f,22.914f);

    Vector3 m_StartPos;
    Quaternion m_StartRot;
    float m_Dist;

    Vector3 m_SafePos;
    Vector3 m_UnSafePos;

    Quaternion m_SafeRot;
    Quaternion m_UnSafeRot;

    bool m_bSafe = false;

    float m_DeltaX;

    Animation m_Anim;
    ParticleSystem[] particleSystems;
    void Awake()
    {
        m_StartPos = transform.position;
        m_StartRot = transform.rotation;

        m_SafePos = m_StartPos;
        m_UnSafePos = m_TargetPos;

        m_SafeRot = m_StartRot;
        m_UnSafeRot = Quaternion.identity;
        m_bSafe = true;
        // Distance between the starting position and the fixed target point.
        m_Dist = (m_StartPos - m_TargetPos).magnitude;

        m_Anim = GetComponent<Animation>();
        // Collected once here, so particle systems added later are not stopped by GoBack.
        particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>(); 
    }
    
    public void GoFront()
    {
        gameObject.SetActiveRecursively(true);
        
        m_Anim.Play("jc_zhan_shi");
        m_Anim.CrossFadeQueued("jc_zhan_li");
    }

    public void GoBack()
    {

                foreach(ParticleSystem p in particleSystems)
        {
            p.Stop();
            p.Clear();
        }
        gameObject.SetActiveRecursively(false);
    }

    public void Pause()
    {
        m_SafePos = transform.position;
        m_SafeRot = transform.rotation;
        m_bSafe = true;
    }

    public void SetSafe(bool safe)
    {
        m_bSafe = safe;
    }

    public void SetDeltaX(float x)
    {
        // Only the magnitude is kept, so -3 and 3 both store 3.
        m_DeltaX = Mathf.Abs(x);
    }
}
