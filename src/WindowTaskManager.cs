using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's accepted tasks (MeDataCollection.m_yijieTaskList): it builds each task from the
/// task table, applies what the task messages report (new, progress, finished, handed in), claims
/// rewards, marks the NPCs the tasks lead to, and shows the task window.
/// </summary>
public class WindowTaskManager : UIBase
{
    static WindowTaskManager m_Manager;
    public WindowTaskBroad m_windowTaskBroad;

    /// <summary>
    /// The task the auto-battle (guaji) is running for; finishing it ends the auto-battle.
    /// Cleared whenever the auto-battle is switched by hand.
    /// </summary>
    public int m_guajiTaskId = 0;

    /// <summary>
    /// The NPC that gives the loop tasks (globalconf XunHuanRenWuNpc); its task mark is kept by
    /// LoopTaskManager.
    /// </summary>
    public static int m_xunhuanNPCID = 0;

    /// <summary>
    /// The task-table row the tracker shows while the player holds no loop task
    /// (globalconf XunHuanRenWuTask).
    /// </summary>
    public int firstXunHuanTask = 0;

    /// <summary>
    /// The first sky task: slot 1 with none finished, 6000 + 1 * 100 + 0 + 1, the numbering of
    /// SkyTaskManager.UpdateSkyTask. The tracker shows it while no sky task is held.
    /// </summary>
    public int firstSkyTask = 6101;

    /// <summary>
    /// Loop task goals by quality: the item of the use-item (xz) and the gift (lb) goals.
    /// </summary>
    public Table m_lptasknumtable;

    Table m_TaskTable;

    /// <summary>
    /// The NPCs of the current map, by NPC id, whose task mark follows the tasks; emptied on every
    /// map change, as the NPCs go with the map.
    /// </summary>
    Dictionary<int, ObjMonster> m_NpcEffectDic = new Dictionary<int, ObjMonster>();

    public WindowTaskManager()
    {
    }

    public static WindowTaskManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new WindowTaskManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "WindowTaskManager";
        m_SrcName = "WindowTaskBroad";

        m_TaskTable = TableManager.Get().GetTableFrom("task_main");
        m_lptasknumtable = TableManager.Get().GetTableFrom("loop_task_num");

        Table globalconf = TableManager.Get().GetTableFrom("globalconf");
        int.TryParse(globalconf.GetIniData("XunHuanRenWuNpc", "Value"), out m_xunhuanNPCID);
        int.TryParse(globalconf.GetIniData("XunHuanRenWuTask", "Value"), out firstXunHuanTask);
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_windowTaskBroad != null)
        {
            m_windowTaskBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_windowTaskBroad.ShowTasks(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList);
            }
        }
    }

    /// <summary>
    /// Pads with zeros to at least len digits: (5, 2) gives "05", (21, 4) gives "0021"; longer
    /// numbers are kept whole.
    /// </summary>
    public static string ParseInttoString(int value, int len)
    {
        return value.ToString().PadLeft(len, '0');
    }

    /// <summary>
    /// A task as the task table describes it, under the row key taskid (see ParseInttoString), or
    /// null when the table has no such row. The caller fills in the id, state and progress.
    /// </summary>
    public TaskStruct ReadFromTaskTable(string taskid, int quality)
    {
        if (!m_TaskTable.m_File.ContainsKey(taskid))
        {
            return null;
        }

        TaskStruct ts = new TaskStruct();
        int.TryParse(taskid, out ts.taskID);
        ts.taskQuality = quality;
        ts.taskName = m_TaskTable.GetIniData(taskid, "Name");
        ts.taskGoal = m_TaskTable.GetIniData(taskid, "Goal");
        ts.taskType = ReadInt(taskid, "Type");
        ts.subTaskType = ReadInt(taskid, "SubType");
        ts.acceptLevel = ReadInt(taskid, "Level");
        ts.expPrize = ReadInt(taskid, "Exp");
        ts.goldPrize = ReadInt(taskid, "Money");
        ts.m_Monster1Count = ReadInt(taskid, "MonsterNum");
        ts.m_Item1Count = ReadInt(taskid, "ItemNum");
        ts.m_UseItemID = ReadInt(taskid, "UseItem");
        ts.m_UseItemCount = ReadInt(taskid, "UseItemNum");
        ts.m_TalkNpcId1 = ReadInt(taskid, "TalkNpc");
        ts.m_RewardTalkNpcId1 = ReadInt(taskid, "RewardNpc");
        ts.m_RewardTalkScriptId1 = ReadInt(taskid, "RewardTalk");
        return ts;
    }

    int ReadInt(string taskid, string column)
    {
        int value = 0;
        int.TryParse(m_TaskTable.GetIniData(taskid, column), out value);
        return value;
    }

    /// <summary>
    /// The row key of a task id: loop tasks (type 5) are their base id times 100 plus a suffix and
    /// use the base, five digits wide, as LoopTaskBroad does; others are four digits wide.
    /// </summary>
    string TaskKey(int taskid, int tasktype)
    {
        if (tasktype == TASK_TYPE.TASK_TYPE_SIXIANG)
        {
            return ParseInttoString(taskid / 100, 5);
        }
        return ParseInttoString(taskid, 4);
    }

    public TaskStruct FindYijieTaskByID(int taskid)
    {
        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.taskID == taskid)
            {
                return ts;
            }
        }
        return null;
    }

    /// <summary>
    /// A task the player already holds (login, message 377); it replaces a task of the same id.
    /// </summary>
    public void AddOldTask(TaskStruct task)
    {
        List<TaskStruct> list = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
        TaskStruct old = FindYijieTaskByID(task.taskID);
        if (old != null)
        {
            int index = list.IndexOf(old);
            list[index] = task;
            if (m_windowTaskBroad != null)
            {
                m_windowTaskBroad.DelTask(old);
            }
        }
        else
        {
            list.Add(task);
        }

        if (m_windowTaskBroad != null)
        {
            m_windowTaskBroad.AddTask(task);
        }
        RefreshNpcEffect();
    }

    /// <summary>
    /// A task just accepted (message 416): read from the table and put under way (state 3). False
    /// when the player already holds it or the table does not know it.
    /// </summary>
    public bool AddNewYijieTask(int taskid, int tasktype, int quality)
    {
        if (FindYijieTaskByID(taskid) != null)
        {
            return false;
        }

        TaskStruct ts = ReadFromTaskTable(TaskKey(taskid, tasktype), quality);
        if (ts == null)
        {
            return false;
        }

        ts.taskID = taskid;
        ts.taskType = tasktype;
        ts.taskState = 3;
        // Sky tasks carry their quality in the hundreds digit, as RecvTaskMainMsg reads it.
        if (tasktype == (int)EMTASKTYPE.EMTT_MAZE)
        {
            ts.taskQuality = taskid % 1000 / 100;
        }
        GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Add(ts);

        if (m_windowTaskBroad != null)
        {
            m_windowTaskBroad.AddTask(ts);
        }
        RefreshNpcEffect();
        return true;
    }

    public void ChangeState(int taskid, int state)
    {
        TaskStruct ts = FindYijieTaskByID(taskid);
        if (ts != null)
        {
            ts.taskState = state;
            RefreshNpcEffect();
        }
    }

    /// <summary>
    /// A task handed in (message 422) leaves the list.
    /// </summary>
    public void DelFinishTask(int taskid)
    {
        TaskStruct ts = FindYijieTaskByID(taskid);
        if (ts == null)
        {
            return;
        }

        GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Remove(ts);
        if (m_windowTaskBroad != null)
        {
            m_windowTaskBroad.DelTask(ts);
        }
        RefreshNpcEffect();
    }

    /// <summary>
    /// Progress of a task (message 759): count is the new value of the goal named by strID, the id
    /// written in the goal text as "{kind,id,name}". The n-th such goal of a kill task is monster
    /// n; item goals count items, use and talk goals the use state.
    /// </summary>
    public void UpdateTaskProcess(byte errcode, int taskid, byte tasktype, string strID, int count)
    {
        if (errcode != 0)
        {
            return;
        }
        TaskStruct ts = FindYijieTaskByID(taskid);
        if (ts == null)
        {
            return;
        }

        int index = GoalIndex(ts.taskGoal, strID);
        switch (ts.subTaskType)
        {
            case eSubTask.Task_Get_Items:
            case eSubTask.Task_Use_Items:
                switch (index)
                {
                    case 1: ts.m_curItem2Count = count; break;
                    case 2: ts.m_curItem3Count = count; break;
                    default: ts.m_curItem1Count = count; break;
                }
                break;
            case eSubTask.Task_Talk_NPC:
            case eSubTask.Task_Fb_TimesLost:
            case eSubTask.Task_UseItem_Address:
                ts.m_curItemUseState = count;
                break;
            default:
                switch (index)
                {
                    case 1: ts.m_curMonster2Count = count; break;
                    case 2: ts.m_curMonster3Count = count; break;
                    case 3: ts.m_curMonster4Count = count; break;
                    default: ts.m_curMonster1Count = count; break;
                }
                break;
        }
    }

    /// <summary>
    /// Which "{kind,id,name}" block of the goal text holds the id; 0 when none does.
    /// </summary>
    int GoalIndex(string goal, string strID)
    {
        if (string.IsNullOrEmpty(goal))
        {
            return 0;
        }
        string[] blocks = goal.Split('{');
        int index = 0;
        for (int i = 1; i < blocks.Length; i++)
        {
            int end = blocks[i].IndexOf('}');
            if (end == -1)
            {
                continue;
            }
            string[] parts = blocks[i].Substring(0, end).Split(',');
            if (parts.Length > 1 && parts[1].Trim() == strID)
            {
                return index;
            }
            index++;
        }
        return 0;
    }

    /// <summary>
    /// Claims the reward of a finished task.
    /// </summary>
    public void GetPrize(int taskid)
    {
        new TaskGetPriseMsg
        {
            taskID = taskid
        }.Send();
    }

    /// <summary>
    /// The end of an NPC's task talk (NpcBaseTalk.TalkEnd; taskid is the base id of a loop task).
    /// A finished task, or a talk task whose NPC this is, is handed in here.
    /// </summary>
    public void TalkOver(int taskid, int npcid)
    {
        if (taskid == 0)
        {
            return;
        }

        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            int id = ts.taskID;
            if (ts.taskType == TASK_TYPE.TASK_TYPE_SIXIANG)
            {
                id = ts.taskID / 100;
            }
            if (id != taskid)
            {
                continue;
            }

            if (ts.taskState == (int)TASK_STATE.TASK_FINISH
                || (ts.subTaskType == eSubTask.Task_Talk_NPC && ts.m_TalkNpcId1 == npcid))
            {
                GetPrize(ts.taskID);
            }
            return;
        }
    }

    /// <summary>
    /// The id of the loop task under way (type 5, state 3), the one a yuanbao finish completes;
    /// 0 when there is none.
    /// </summary>
    public int GetLoopTaskId()
    {
        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.taskType == TASK_TYPE.TASK_TYPE_SIXIANG && ts.taskState == 3)
            {
                return ts.taskID;
            }
        }
        return 0;
    }

    /// <summary>
    /// True while a gathering task (collect items) is under way, the only time gathering is
    /// allowed.
    /// </summary>
    public bool ContainCaijiTask()
    {
        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.subTaskType == eSubTask.Task_Get_Items && ts.taskState != (int)TASK_STATE.TASK_FINISH)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An NPC has come into view: it is marked if a task leads to it.
    /// </summary>
    public void NewNpc(ObjMonster npc)
    {
        m_NpcEffectDic[npc.GetNPCID()] = npc;
        RefreshNpcEffect(npc);
    }

    public void ClearEffectDic()
    {
        m_NpcEffectDic.Clear();
    }

    void RefreshNpcEffect()
    {
        foreach (ObjMonster npc in m_NpcEffectDic.Values)
        {
            RefreshNpcEffect(npc);
        }
    }

    /// <summary>
    /// An NPC gets the task mark (TAN) while the player must talk to it for a task under way or
    /// hand a finished task in to it.
    /// </summary>
    void RefreshNpcEffect(ObjMonster npc)
    {
        int npcid = npc.GetNPCID();
        TaskEffectType type = TaskEffectType.NULL;
        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.taskState == (int)TASK_STATE.TASK_FINISH)
            {
                if (ts.m_RewardTalkNpcId1 == npcid)
                {
                    type = TaskEffectType.TAN;
                }
            }
            else if (ts.subTaskType == eSubTask.Task_Talk_NPC && ts.m_TalkNpcId1 == npcid)
            {
                type = TaskEffectType.TAN;
            }
        }
        npc.TaskEffect(type);
    }
}
