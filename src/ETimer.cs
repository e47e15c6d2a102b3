using UnityEngine;

/// <summary>
/// A timer on the game clock. TimePass tells when the given seconds have gone by since the last
/// start and then starts counting again, so polling it every frame gives a periodic tick; a
/// stopped timer never passes. m_LastTime is the time of the last update (TimerManager.Tick or
/// TimePass), so m_LastTime - m_StartTime is the time counted so far.
/// </summary>
public class ETimer
{
    public bool m_IsStop = true;
    public float m_StartTime;
    public float m_LastTime;

    public ETimer()
    {
        TimerManager.Get().Add(this);
    }

    public void Start()
    {
        m_IsStop = false;
        m_StartTime = m_LastTime = Time.time;
    }

    public void Stop()
    {
        m_IsStop = true;
    }

    public void Reset()
    {
        m_StartTime = m_LastTime = Time.time;
    }

    public bool TimePass(float seconds)
    {
        if (m_IsStop)
        {
            return false;
        }
        m_LastTime = Time.time;
        if (m_LastTime - m_StartTime >= seconds)
        {
            m_StartTime = m_LastTime;
            return true;
        }
        return false;
    }

    public void Destroy()
    {
        m_IsStop = true;
        TimerManager.Get().Remove(this);
    }
}
