// Stand-in for the game's gateway, its tasks (a part of Gateway): TaskGetPriseMsg for a task of the
// role hands it in (RecvTaskOverMsg), pays its prize (the exp and gold the client shows) and, for a
// main-line task (task_main Type 1), gives the next one, the main-line row of task_main with the
// lowest id above it (RecvTaskNewMsg); the sky tasks
// (Type 6) handed in are counted and told on entering and after each (RecvSkyTaskCountMsg). The tracker's
// TaskGetPriseMsg -1218 on each entry names no task and has no reply. SendNewComerGuidMsg (a guide
// done) moves the role's newcomer-guide step on by its count, which the next entry sends
// (RecvNewComerGuidMsg); the client itself goes on to the next guide, so nothing is sent back but
// the first wing at the wing's step (SendWing).
// TaskGiveUpMsg for a task of the role drops it (RecvTaskOverMsg). SendAcceptSkyTaskMsg gives the
// role the sky task of the quality asked, numbered as the client numbers it from the sky tasks
// done (6000 + quality * 100 + done + 1), a task_main Type 6 row (RecvTaskNewMsg, type 6); with
// globalconf TianTingTaskUpLimit done, or no such row, it is refused (RecvSkyTaskResultMsg 46).
// A dungeon (maptype 2) whose monsters the role has all killed is cleared (its score in
// RecvValidMapListMsg, sent again); in a cleared dungeon the quick finish (RecvKuaiSuWanChengMsg)
// costs globalconf skipFbCost yuanbao (RecvChangeMoneyMsg) and kills its monsters, or, short of
// yuanbao, is answered with error 1.
// A monster killed counts for each held kill task (task_main SubType 3) whose goal's first
// "{kind,id,name}" names its id: the count is told (RecvTaskProcessMsg), and once it reaches the
// row's MonsterNum the task is finished (RecvTaskFinishMsg), for the player to claim; on entering,
// a held task's count is told again after the task.
using System;
using GCGame.Table;

public partial class Gateway
{
    // TaskGetPriseMsg.FomatMsg: taskID
    void HandIn(Connection conn, ushort id)
    {
        int task = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        if (task == -1218)
        {
            Log.Line(conn.m_Name + " <- " + id + " TaskGetPriseMsg -1218, the tracker's call on entering a map; no task, no reply");
            return;
        }
        bool held = conn.m_Role.m_Tasks.Remove(task);
        conn.m_Role.m_TaskKills.Remove(task);
        Log.Line(conn.m_Name + " <- " + id + " TaskGetPriseMsg task " + task + (held ? string.Empty : ", not a task of the role, not served"));
        if (!held)
        {
            return;
        }
        SendTaskOver(conn, task, string.Empty);
        TaskPrize(conn, task);
        LoopTaskOver(conn, task, true);

        Table table = m_Settings.ReadTable("task_main");
        string type = table.GetIniData(WindowTaskManager.ParseInttoString(task, 4), "Type");
        if (type == "6")
        {
            conn.m_Role.m_SkyFinished++;
            SendSkyCount(conn, conn.m_Role);
        }
        if (type != "1")
        {
            return;
        }
        int next = 0;
        foreach (string key in table.m_File.Keys)
        {
            int row;
            if (int.TryParse(key, out row) && row > task && (next == 0 || row < next) && table.GetIniData(key, "Type") == "1")
            {
                next = row;
            }
        }
        if (next != 0)
        {
            conn.m_Role.m_Tasks[next] = 1;
            SendNewTask(conn, next, 1);
        }
    }

    // The prize of a task handed in, as the client shows it: a loop task's (its row, task / 100, of
    // task_main Type 5) from loop_task_award's row of the role's level, rankNExp and rankNMoney of its
    // quality N (task % 100); another's from its task_main row's Exp and Money. The exp comes as a
    // kill's does (GainExp), the gold as RecvChangeMoneyMsg.
    void TaskPrize(Connection conn, int task)
    {
        Role role = conn.m_Role;
        Table table = m_Settings.ReadTable("task_main");
        bool loop = table.GetIniData(WindowTaskManager.ParseInttoString(task / 100, 5), "Type") == "5";
        string row = WindowTaskManager.ParseInttoString(task, 4), rank = string.Empty;
        if (loop)
        {
            table = m_Settings.ReadTable("loop_task_award");
            row = role.m_Level.ToString();
            rank = "rank" + task % 100;
        }
        int gold = int.Parse(Or(table.GetIniData(row, rank + "Money"), "0"));
        System.Collections.Generic.List<Connection> all = Others(conn.m_InViewMap, role).ConvertAll(r => r.m_Gateway);
        all.Add(conn);
        GainExp(conn, all, int.Parse(Or(table.GetIniData(row, rank + "Exp"), "0")));
        if (gold > 0)
        {
            role.m_Gold += gold;
            SendMoney(conn, role);
        }
    }

    // TaskGiveUpMsg.FomatMsg: taskID; the task dropped is told as one handed in (RecvTaskOverMsg).
    void GiveUp(Connection conn, ushort id)
    {
        int task = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        bool held = conn.m_Role.m_Tasks.Remove(task);
        conn.m_Role.m_TaskKills.Remove(task);
        Log.Line(conn.m_Name + " <- " + id + " TaskGiveUpMsg task " + task + (held ? string.Empty : ", not a task of the role, not served"));
        if (!held)
        {
            return;
        }
        SendTaskOver(conn, task, " given up");
        LoopTaskOver(conn, task, false);
    }

    // The monster killed (npc: its [mapN] npcs fields) for the role's held tasks.
    void TaskKill(Connection conn, Role role, string[] npc)
    {
        foreach (System.Collections.Generic.KeyValuePair<int, byte> task in role.m_Tasks)
        {
            string[] goal = KillGoal(task.Key, task.Value);
            int count;
            role.m_TaskKills.TryGetValue(task.Key, out count);
            if (goal != null && goal[0] == npc[0] && count < int.Parse(goal[1]))
            {
                role.m_TaskKills[task.Key] = count + 1;
                SendTaskKills(conn, role, task.Key, task.Value);
            }
        }
    }

    // A kill task's goal monster id and its MonsterNum, or null for a task of another kind. A loop
    // task's row is its id without the quality, as the client reads it.
    string[] KillGoal(int task, byte type)
    {
        Table table = m_Settings.ReadTable("task_main");
        string row = type == TASK_TYPE.TASK_TYPE_SIXIANG ? WindowTaskManager.ParseInttoString(task / 100, 5) : WindowTaskManager.ParseInttoString(task, 4);
        string goal = table.GetIniData(row, "Goal");
        if (table.GetIniData(row, "SubType") != "3" || goal.IndexOf('{') == -1)
        {
            return null;
        }
        return new string[] { goal.Substring(goal.IndexOf('{') + 1).Split(',')[1], Or(table.GetIniData(row, "MonsterNum"), "0") };
    }

    // The count of a kill task, after a kill and on entering (where the task is told new):
    // RecvTaskProcessMsg.UnFomatMsg: errcode, taskID, taskType, strID (the goal's id), count; and
    // once it is met, RecvTaskFinishMsg.UnFomatMsg: errID (0), taskID.
    void SendTaskKills(Connection conn, Role role, int task, byte type)
    {
        string[] goal = KillGoal(task, type);
        int count;
        if (goal == null || !role.m_TaskKills.TryGetValue(task, out count))
        {
            return;
        }
        ushort process = new RecvTaskProcessMsg().m_ID;
        Ids.Head(process);
        NetMsg.FormatByte(0);
        NetMsg.FormatInt(task);
        NetMsg.FormatByte(type);
        NetMsg.FormatString(goal[0]);
        NetMsg.FormatInt(count);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + process + " RecvTaskProcessMsg task " + task + " npc " + goal[0] + " " + count + "/" + goal[1]);
        if (count < int.Parse(goal[1]))
        {
            return;
        }
        ushort finish = new RecvTaskFinishMsg().m_ID;
        Ids.Head(finish);
        NetMsg.FormatByte(0);
        NetMsg.FormatInt(task);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + finish + " RecvTaskFinishMsg task " + task);
    }

    // RecvTaskOverMsg.UnFomatMsg: errID (0 handed in or dropped), taskID.
    static void SendTaskOver(Connection conn, int task, string note)
    {
        Ids.Head(Ids.RecvTaskOver);
        NetMsg.FormatByte(0);
        NetMsg.FormatInt(task);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTaskOver + " RecvTaskOverMsg task " + task + note);
    }

    // SendAcceptSkyTaskMsg.FomatMsg: quality (1 to 3). RecvSkyTaskResultMsg.UnFomatMsg: errorid.
    void AcceptSkyTask(Connection conn, ushort id)
    {
        byte quality = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        int task = 6000 + quality * 100 + role.m_SkyFinished + 1;
        bool open = role.m_SkyFinished < int.Parse(Or(GlobalValue("TianTingTaskUpLimit"), "0"))
            && m_Settings.ReadTable("task_main").GetIniData(task.ToString(), "Type") == "6";
        Log.Line(conn.m_Name + " <- " + id + " SendAcceptSkyTaskMsg quality " + quality + ", task " + task + (open ? string.Empty : ", none on offer"));
        if (!open)
        {
            ushort reply = new RecvSkyTaskResultMsg().m_ID;
            Ids.Head(reply);
            NetMsg.FormatByte(46);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + reply + " RecvSkyTaskResultMsg 46");
            return;
        }
        role.m_Tasks[task] = 6;
        Ids.Head(Ids.RecvTaskNew);
        NetMsg.FormatInt(task);
        NetMsg.FormatByte(6);
        NetMsg.FormatByte(quality);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTaskNew + " RecvTaskNewMsg sky task " + task);
    }

    // RecvSkyTaskCountMsg.UnFomatMsg: the sky tasks handed in (a byte), from which the client numbers
    // the sky tasks on offer
    void SendSkyCount(Connection conn, Role role)
    {
        ushort id = new RecvSkyTaskCountMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte((byte)role.m_SkyFinished);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvSkyTaskCountMsg " + role.m_SkyFinished + " sky tasks done");
    }

    // RecvTaskNewMsg.UnFomatMsg: taskID, taskType, taskQuality
    static void SendNewTask(Connection conn, int task, byte type)
    {
        Ids.Head(Ids.RecvTaskNew);
        NetMsg.FormatInt(task);
        NetMsg.FormatByte(type);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTaskNew + " RecvTaskNewMsg task " + task);
    }

    // SendNewComerGuidMsg.FomatMsg: m_iGuidIndex, the guides done (the client sends 1)
    void GuideDone(Connection conn, ushort id)
    {
        int done = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        conn.m_Role.m_Guide = (byte)(conn.m_Role.m_Guide + done);
        Log.Line(conn.m_Name + " <- " + id + " SendNewComerGuidMsg " + done + " done, guide step " + conn.m_Role.m_Guide);
        if (conn.m_Role.m_WingId == 0 && conn.m_Role.m_Guide >= 36)
        {
            SendWing(conn, conn.m_Role);
        }
    }

    // The living monsters (type 1) of the role's map.
    System.Collections.Generic.List<long> LiveMonsters(Role role)
    {
        System.Collections.Generic.List<long> live = new System.Collections.Generic.List<long>();
        string[] npcs = Npcs(role.m_MapId);
        for (int i = 0; i < npcs.Length; i++)
        {
            int hp;
            if (npcs[i].Split(',')[1] == "1" && State.m_NpcHp.TryGetValue(NpcGuid(role.m_MapId, i), out hp) && hp > 0)
            {
                live.Add(NpcGuid(role.m_MapId, i));
            }
        }
        return live;
    }

    void Cleared(Connection conn)
    {
        Role role = conn.m_Role;
        if (MapInt(role.m_MapId, "maptype") != 2 || role.m_Cleared.Contains(role.m_MapId) || LiveMonsters(role).Count > 0)
        {
            return;
        }
        role.m_Cleared.Add(role.m_MapId);
        Log.Line(conn.m_Name + " map " + role.m_MapId + " cleared");
        SendValidMaps(conn);
        TrialsOpened(conn, role, role.m_MapId);
    }

    // RecvKuaiSuWanChengMsg.FomatMsg: m_err (0); the reply's m_err 1: short of yuanbao.
    void QuickFinish(Connection conn, ushort id)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        int cost = int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("skipFbCost", "Value"), "0"));
        bool cleared = role.m_Cleared.Contains(role.m_MapId);
        Log.Line(conn.m_Name + " <- " + id + " RecvKuaiSuWanChengMsg map " + role.m_MapId + (cleared ? ", cost " + cost + " of " + role.m_YuanBao + " yuanbao" : ", not a cleared dungeon, not served"));
        if (!cleared)
        {
            return;
        }
        if (role.m_YuanBao < cost)
        {
            Ids.Head(id);
            NetMsg.FormatByte(1);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + id + " RecvKuaiSuWanChengMsg err 1");
            return;
        }
        role.m_YuanBao -= cost;
        // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, zhengqi, cense, the money paid in,
        // yuanqi, showTip (1: tell the change), fame
        ushort money = new RecvChangeMoneyMsg().m_ID;
        Ids.Head(money);
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        for (int i = 0; i < 5; i++)
        {
            NetMsg.FormatInt(0);
        }
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(role.m_Fame);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + money + " RecvChangeMoneyMsg yuanbao " + role.m_YuanBao);
        System.Collections.Generic.List<Connection> all = Others(conn.m_InViewMap, role).ConvertAll(r => r.m_Gateway);
        all.Add(conn);
        foreach (long npc in LiveMonsters(role))
        {
            State.m_NpcHp[npc] = 0;
            Fight(conn, all, npc, 0);
        }
        Ids.Head(id);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvKuaiSuWanChengMsg err 0");
    }
}
