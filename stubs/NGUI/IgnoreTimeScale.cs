// Part of the replacement for the NGUI 2.x library: IgnoreTimeScale, the base of scripts that
// animate in real time whatever Time.timeScale is.
using UnityEngine;

/// <summary>
/// Measures the real time between updates.
/// </summary>
public class IgnoreTimeScale : MonoBehaviour
{
    float mTimeStart = 0f;
    float mTimeDelta = 0f;
    bool mTimeStarted = false;

    /// <summary>
    /// The real seconds since the previous call (0 on the first), at most 1.
    /// </summary>
    protected float UpdateRealTimeDelta()
    {
        float time = Time.realtimeSinceStartup;
        if (mTimeStarted)
        {
            mTimeDelta = Mathf.Min(1f, Mathf.Max(0f, time - mTimeStart));
        }
        else
        {
            mTimeStarted = true;
            mTimeDelta = 0f;
        }
        mTimeStart = time;
        return mTimeDelta;
    }
}
