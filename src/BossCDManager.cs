using UnityEngine;

/// <summary>
/// boss的CD管理器
/// The cooldown of a boss's skill while the boss is on fire (RecvNM_NPC_ISONFIRE): it runs from
/// the npc_main initCD2 milliseconds down to 0 and starts over, and stops when the fire ends.
/// </summary>
public class BossCDManager
{
    ObjMonster m_Owner;
    ETimer m_Timer = new ETimer();
    int m_CD;       // 毫秒

    public BossCDManager(ObjMonster owner)
    {
        m_Owner = owner;
    }

    /// <summary>
    /// Starts the cooldown over with cd milliseconds; out of fire it stays stopped.
    /// </summary>
    public void setCD(int cd)
    {
        m_CD = cd;
        m_Timer.Stop();

        if (m_Owner.OnFire && m_CD > 0)
        {
            m_Timer.Start();
        }
    }

    public void Tick()
    {
        if (m_Timer.TimePass(m_CD / 1000f))
        {
            // 一轮结束, 还在战斗就开始下一轮
            if (!m_Owner.OnFire)
            {
                m_Timer.Stop();
            }
        }
    }

    /// <summary>
    /// What is left of the cooldown over its last range milliseconds, 0..1: 1 while more than
    /// range is left, then down to 0; 0 when it is not running.
    /// </summary>
    public float getPercent(int range)
    {
        if (m_Timer.m_IsStop || range <= 0)
        {
            return 0f;
        }

        float left = m_CD - (Time.time - m_Timer.m_StartTime) * 1000f;
        return Mathf.Clamp01(left / range);
    }
}
