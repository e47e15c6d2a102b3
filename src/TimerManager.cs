using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the live timers' m_LastTime at the game clock, once a tick.
/// </summary>
public class TimerManager
{
    static TimerManager m_Instance;

    List<ETimer> m_Timers = new List<ETimer>();

    public static TimerManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new TimerManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Timers are made before the game starts too (boards, objects); they are kept as they are.
    /// </summary>
    public void Init()
    {
    }

    public void Add(ETimer timer)
    {
        m_Timers.Add(timer);
    }

    public void Remove(ETimer timer)
    {
        m_Timers.Remove(timer);
    }

    public void Tick()
    {
        foreach (ETimer timer in m_Timers)
        {
            if (!timer.m_IsStop)
            {
                timer.m_LastTime = Time.time;
            }
        }
    }
}
