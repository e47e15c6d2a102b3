/*
 * Plain data records for activities and their stage rewards. A container maps activity ids to
 * activity records and keeps a separate id list. Each activity holds six stage award slots and six
 * string parameters, and each stage holds a list of id/count rewards. Ranking rows sort by rank,
 * and announcement entries carry a priority, a text and a count.
 */
using System;
using System.Collections.Generic;

public class ActivityYYDataNew
{
    //一个阶段最大为6
    public int m_MaxStage = 6;
    public Dictionary<int, ActivityYYNew> m_activityDic = new Dictionary<int, ActivityYYNew>();
    public List<int> m_activityIdList = new List<int>();
}

public class ActivityYYNew
{
    public ActivityYYNewBtn m_yyBtn;
    public int m_iActivityId;

    public ActivityTypeNew m_activityType = ActivityTypeNew.LEVELUP;

    public string m_strTitle;
    public string m_strBeginDate;
    public string m_strEndDate;
    public string m_strContent;

    public string m_strRemark1;
    public string m_strRemark2;

    public MarketActivityStateNew m_State;

    public float m_remainDay = 1;
    public int m_remainDays;
    public int m_iPurchaseeDays;
    public int m_iExpenseDays;

    public byte m_curStageId;
    public bool m_canGetReward = false;

    //一个阶段最大为6
    public StageAwardDataNew[] m_stageAward = new StageAwardDataNew[6];

    /// <summary>
    /// Six slots, and each stays null until assigned, as do the six stage award slots above.
    /// </summary>
    public string[] m_strParam = new string[6];
}
public class ActivityThreeInfo : IComparable
{
    public ActivityTypeNew iActivityType = ActivityTypeNew.LEVELUP;
    public int profession;
    public int level;
    public string name;
    public int rank;

    public long powerValue;
    /// <summary>
    /// Sorts in ascending rank, so List.Sort puts rank 1 before rank 2. Any other object, null
    /// included, returns 1, which makes this instance compare as the greater one.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj is ActivityThreeInfo)
        {
            return this.rank.CompareTo((obj as ActivityThreeInfo).rank);
        }
        return 1;
    }
}
public class StageAwardDataNew
{
    public int m_activityId;
    public byte m_stageId;
    public MarketActivityStageStateNew m_awardState;

    public List<singleawarddatanew> m_awardList = new List<singleawarddatanew>();

}

public class singleawarddatanew
{
    public int awardid;
    public int awardcount;

    public singleawarddatanew(int id, int count)
    {
        awardid = id;
        awardcount = count;
    }
}
public class AfficheAttr
{
    public int priority;
    public string text = string.Empty;
    public int count = 2;
}
