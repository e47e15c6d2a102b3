using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sky (TianTing) travel quests of the day: the board's three detail rows, the tasks finished
/// against the daily limit, and how many may be held at once.
/// </summary>
public class SkyTaskData
{
    public List<SkyTaskDetail> m_skyDetailList = new List<SkyTaskDetail>();
    public bool m_isopened;
    public int m_finishLimit;
    // -1 until the server's first count (RecvSkyTaskCountMsg), which numbers the tasks on offer
    // only when it differs from this.
    public int m_finishedCount = -1;
    public int m_acceptLimit = 1;
}
