using UnityEngine;
using System;

/// <summary>
/// The task tracker on the main screen (ZhuizongNewBroad): which tasks its slots show, their goal
/// lines, and whether the tracker is slid out (m_curAnimShow) or tucked away.
/// </summary>
public class ZhuizongManager : UIBase
{
    static ZhuizongManager m_Manager;
    public ZhuizongNewBroad m_zzBroad;
    public bool m_curAnimShow = true;

    public ZhuizongManager()
    {
    }

    public static ZhuizongManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ZhuizongManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ZhuizongManager";
        m_SrcName = "ZhuizongNewBroad";
    }

    /// <summary>
    /// Shown on every scene entry: the slots are rebuilt from the accepted tasks, since which slots
    /// show depends on the map.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_zzBroad != null)
        {
            m_zzBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_zzBroad.InitClose();
            }
        }
    }

    public void AnimShow(bool show)
    {
        m_curAnimShow = show;
        if (m_zzBroad != null)
        {
            m_zzBroad.ChangeArrow(show);
        }
    }

    /// <summary>
    /// The arrow button: slides the tracker out, or back.
    /// </summary>
    public void AnimShow()
    {
        AnimShow(!m_curAnimShow);
    }

    /// <summary>
    /// Refreshes every slot from the accepted tasks.
    /// </summary>
    public void ShowTaskGoal()
    {
        if (m_zzBroad != null)
        {
            m_zzBroad.InitClose();
        }
    }

    public void AddYijieZZ(int taskid)
    {
        if (m_zzBroad != null)
        {
            m_zzBroad.AddZhuizongYijie(taskid);
        }
    }

    public void RemoveYijieZZ(int taskid)
    {
        ZhuizongGoal zzg = FindGoal(taskid);
        if (zzg != null)
        {
            m_zzBroad.RemoveZhuizongYijie(zzg);
        }
    }

    /// <summary>
    /// The slot showing the task gets the task as the list holds it now, and is redrawn.
    /// </summary>
    public void UpdateYijieZZ(int taskid)
    {
        ZhuizongGoal zzg = FindGoal(taskid);
        if (zzg != null)
        {
            TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
            if (ts != null)
            {
                zzg.ts = ts;
            }
            m_zzBroad.UpdateZhuizongYijie(zzg);
        }
    }

    /// <summary>
    /// The slot (main line, loop or sky) that shows the task, or null.
    /// </summary>
    ZhuizongGoal FindGoal(int taskid)
    {
        if (m_zzBroad == null)
        {
            return null;
        }
        GameObject[] slots = { m_zzBroad.m_zhuxianObj, m_zzBroad.m_xunhuanObj, m_zzBroad.m_skyObj };
        foreach (GameObject slot in slots)
        {
            ZhuizongGoal zzg = slot.GetComponent<ZhuizongGoal>();
            if (zzg != null && zzg.ts != null && zzg.ts.taskID == taskid)
            {
                return zzg;
            }
        }
        return null;
    }

    /// <summary>
    /// The goal line of a slot: the goal text with each "{kind,id,name}" written as its name, then
    /// the progress. A finished task hides its goal and shows the claim mark at the tracker's right
    /// end (goalRight).
    /// </summary>
    public void ShowTaskGoalDetail(TaskStruct ts, GameObject goalPivot, Transform goalRight, UILabel contentLabel)
    {
        contentLabel.text = GoalText(ts);

        if (ts.taskState == (int)TASK_STATE.TASK_FINISH)
        {
            goalPivot.transform.localScale = Vector3.zero;
            ZhuizongGoal zzg = null;
            for (Transform t = goalPivot.transform; t != null && zzg == null; t = t.parent)
            {
                zzg = t.GetComponent<ZhuizongGoal>();
            }
            if (zzg != null)
            {
                zzg.m_Lingqu.localScale = Vector3.one;
                Vector3 pos = zzg.m_Lingqu.position;
                pos.x = goalRight.position.x;
                zzg.m_Lingqu.position = pos;
            }
        }
    }

    string GoalText(TaskStruct ts)
    {
        string text = string.Empty;
        if (ts.taskGoal != null)
        {
            foreach (string piece in ts.taskGoal.Replace("\n", string.Empty).Split('{'))
            {
                int end = piece.IndexOf("}");
                if (end == -1)
                {
                    text += piece;
                }
                else
                {
                    int comma = piece.LastIndexOf(",", end);
                    text += piece.Substring(comma + 1, end - comma - 1);
                    text += piece.Substring(end + 1);
                }
            }
        }

        switch (ts.subTaskType)
        {
            case eSubTask.Task_Monster_Cul_Lv:
                text += "(0/1)";
                break;
            case eSubTask.Task_Get_Items:
            case eSubTask.Task_Use_Items:
                text += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
                break;
            case eSubTask.Task_UseItem_Address:
            case eSubTask.Task_Talk_NPC:
            case eSubTask.Task_Fb_TimesLost:
                text += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                break;
            case eSubTask.Task_Monster_Cul:
            case eSubTask.Task_Get_Items_Number:
            case eSubTask.Task_MultiMonster_Cul:
            case eSubTask.Task_GetSliverDrop:
            case eSubTask.Task_AcceptEscort:
            case eSubTask.Task_EscortSuccess:
                text += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                break;
        }
        return text;
    }

    /// <summary>
    /// The map a task leads to (task table column MapID), for the world map to mark; null when the
    /// task names no map.
    /// </summary>
    public TaskTrackSection GetTaskTrackSection(int taskId)
    {
        int mapid = 0;
        int.TryParse(TableManager.Get().GetTableFrom("task_main").GetIniData(WindowTaskManager.ParseInttoString(taskId, 4), "MapID"), out mapid);
        if (mapid <= 0)
        {
            return null;
        }
        return new TaskTrackSection(mapid);
    }
}
