using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill cooldowns, one per channel (channel 1 is the combo's). A cooldown runs from its
/// start for its length on the game clock.
/// </summary>
public class CDManager
{
    static CDManager m_Instance;

    Dictionary<int, float> m_StartTime = new Dictionary<int, float>();
    Dictionary<int, float> m_Length = new Dictionary<int, float>();

    public static CDManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new CDManager();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_StartTime.Clear();
        m_Length.Clear();
    }

    /// <summary>
    /// Starts (or restarts) the channel's cooldown of the given seconds.
    /// </summary>
    public void StartCD(int channel, float seconds)
    {
        m_StartTime[channel] = Time.time;
        m_Length[channel] = seconds;
    }

    /// <summary>
    /// The part of the channel's cooldown still to run, 1 just started, 0 ready.
    /// </summary>
    public float GetCDPercent(int channel)
    {
        float start, length;
        if (!m_StartTime.TryGetValue(channel, out start) || !m_Length.TryGetValue(channel, out length) || length <= 0f)
        {
            return 0f;
        }
        float left = start + length - Time.time;
        if (left <= 0f)
        {
            return 0f;
        }
        return Mathf.Min(1f, left / length);
    }

    /// <summary>
    /// Finished cooldowns are dropped.
    /// </summary>
    public void Tick()
    {
        List<int> over = new List<int>();
        foreach (KeyValuePair<int, float> cd in m_StartTime)
        {
            if (cd.Value + m_Length[cd.Key] <= Time.time)
            {
                over.Add(cd.Key);
            }
        }
        foreach (int channel in over)
        {
            m_StartTime.Remove(channel);
            m_Length.Remove(channel);
        }
    }
}
