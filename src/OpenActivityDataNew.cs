using System;
using System.Collections.Generic;

/// <summary>
/// The open-server (KaiFu) activities: each activity by id (m_activityIdList keeps the order the
/// server sent them in), and the top players of the three ranking activities.
/// </summary>
public class OpenActivityDataNew
{
    //一个活动最多6个阶段
    public int m_MaxStage = 6;
    public int m_iActivityCount;
    public Dictionary<int, ActivityYYNew> m_activityDic = new Dictionary<int, ActivityYYNew>();
    public List<int> m_activityIdList = new List<int>();

    public List<ActivityThreeInfo> m_activity_zhanli_InfoList = new List<ActivityThreeInfo>();     //战力王
    public List<ActivityThreeInfo> m_activity_shengji_InfoList = new List<ActivityThreeInfo>();    //冲级王
    public List<ActivityThreeInfo> m_activity_jingji_InfoList = new List<ActivityThreeInfo>();     //竞技达人
}
