/*
 * Holds counters for one run: two boss counts, a boss name, experience, time, m_iCurGuanCnt and
 * m_iTotalGuanCnt. Clear sets every number to 0 and the name to an empty string.
 */
using UnityEngine;

public class HellData
{
    public int m_iSkillBossCnt;
    public int m_iTotalBossCnt;
    public string m_sBossName;
    public int m_iExp;
    public int m_iTime;

    public int m_iCurGuanCnt;
    public int m_iTotalGuanCnt;

    public void Clear()
    {
        m_iSkillBossCnt = 0;
        m_iTotalBossCnt = 0;
        m_sBossName = "";
        m_iExp = 0;
        m_iTime = 0;

        m_iCurGuanCnt = 0;
        m_iTotalGuanCnt = 0;
    }
}
