/*
 * Holds state for a repeatable task chain: the task list, remaining time, opened flag, finished
 * count, and limits and costs with fixed defaults. Clear resets only the time, the opened flag,
 * the finished count and the paid-finish task id, and keeps the list, limits and costs.
 * LoopTaskAttr pairs a task id with a quality and a state flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoopTaskData
{
    public List<LoopTaskDetail> m_lptDetailList = new List<LoopTaskDetail>();
    public short m_remainTime;
    public bool m_isopened;
    public int m_finishLimit = 4;
    public int m_finishedCount;
    public int m_acceptLimit = 1;
    public int m_ybfinishcost = 10;
    public int m_ybrefreshcost = 10;
    public int m_yuanbaofinishtaskid;
    public int m_acceptLevel = 20;
    public int m_freerefreshvip = 2;

    public void Clear()
    {
        m_remainTime = 0;
        m_isopened = false;
        m_finishedCount = 0;
        m_yuanbaofinishtaskid = 0;
    }
}

public class LoopTaskAttr
{
    public int m_loopTaskID;

    public int m_taskQuality;

    public int m_taskState;//0,置灰,1,激活;
}
