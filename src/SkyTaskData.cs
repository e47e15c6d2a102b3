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
    public int m_finishedCount;
    public int m_acceptLimit = 1;
}
