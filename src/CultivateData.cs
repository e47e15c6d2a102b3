/*
 * Holds counters and cost and limit settings, defaulting to a level limit of 40, three free
 * refreshes and costs of 2, 20 and 150.
 */
using UnityEngine;

public class CultivateData
{
    public int m_remainTimes;
    public int m_cultiState;
    public int m_refreshtimes;//当前已经刷新次数或者需要改变的刷新次数
    public int m_levelLimit = 40;
    public int m_cultivateID = 1;
    public int m_freeRefreshTimes = 3;
    public int m_ybcost = 2;
    public int m_ybcostLimit = 20;
    public int m_callNvWaCost = 150;
    public CultivateData()
    {
    }
}
