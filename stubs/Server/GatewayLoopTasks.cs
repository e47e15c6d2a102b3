// Stand-in for the game's gateway, its loop tasks (a part of Gateway): SendQueryLoopTaskMsg is
// answered with the four loop tasks on offer (RecvLoopTaskMsg), four loop-task rows of task_main
// (Type 5) in id order, the n-th of quality n, each numbered row * 100 + quality: the first four, and
// the next four for each four handed in today. A task is under way where the role holds it, to be
// claimed once its kill goal is met, done where the role handed it in today; the time to the day's
// end follows (RecvLoopTaskTimeMsg). SendAcceptLoopTaskMsg gives the role the
// task (RecvTaskNewMsg, type 5). The loop tasks handed in today are counted and told on entering and
// after each (RecvLoopTaskCountMsg); after a loop task is handed in or given up the offer is sent again.
// SendQueryNewLoopTaskMsg refreshes the offer: below globalconf mianfeishuaxinfubendengji's VIP level
// it costs RefreshCycleQuestCost yuanbao (RecvChangeMoneyMsg), and each refresh turns the qualities
// of the four slots on by one (RecvLoopTaskMsg). SendQueryFinishLoopTaskMsg finishes the loop tasks
// the role holds for ImmediateCompleteCycleQuestCost yuanbao each (RecvChangeMoneyMsg, then
// RecvTaskFinishMsg for each, which the client hands in).
using System;
using System.Collections.Generic;
using GCGame.Table;

public partial class Gateway
{
    // SendQueryLoopTaskMsg.FomatMsg: nothing. RecvLoopTaskMsg.UnFomatMsg: four times taskid, state
    // (2 to accept, 3 under way, 4 to claim, 5 done), quality.
    void LoopTasks(Connection conn, ushort id)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + id + " SendQueryLoopTaskMsg");
        SendLoopTasks(conn);
    }

    void SendLoopTasks(Connection conn)
    {
        Table table = m_Settings.ReadTable("task_main");
        List<int> rows = new List<int>();
        foreach (string key in table.m_File.Keys)
        {
            int row;
            if (int.TryParse(key, out row) && table.GetIniData(key, "Type") == "5")
            {
                rows.Add(row);
            }
        }
        rows.Sort();
        ushort reply = new RecvLoopTaskMsg().m_ID;
        Ids.Head(reply);
        List<string> offer = new List<string>();
        int first = LoopDone(conn.m_Role).Count / 4 * 4;
        for (int slot = 1; slot <= 4; slot++)
        {
            int quality = (slot - 1 + conn.m_Role.m_LoopRefresh) % 4 + 1;
            int task = rows.Count >= quality ? rows[(first + quality - 1) % rows.Count] * 100 + quality : 0;
            string[] goal = KillGoal(task, 5);
            int kills;
            conn.m_Role.m_TaskKills.TryGetValue(task, out kills);
            byte state = (byte)(conn.m_Role.m_Tasks.ContainsKey(task) ? (goal != null && kills >= int.Parse(goal[1]) ? 4 : 3) : LoopDone(conn.m_Role).Contains(task) ? 5 : 2);
            NetMsg.FormatInt(task);
            NetMsg.FormatByte(state);
            NetMsg.FormatByte((byte)quality);
            offer.Add(task + ":" + state);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + reply + " RecvLoopTaskMsg " + string.Join(" ", offer));
        // RecvLoopTaskTimeMsg.UnFomatMsg: the seconds (a short) to the day's end, when the day's loop
        // tasks start anew.
        short left = (short)Math.Min(short.MaxValue, (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds);
        reply = new RecvLoopTaskTimeMsg().m_ID;
        Ids.Head(reply);
        NetMsg.FormatShort(left);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + reply + " RecvLoopTaskTimeMsg " + left + " seconds to the day's end");
    }

    // The loop tasks the role handed in today (none on a new day).
    static List<int> LoopDone(Role role)
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (role.m_LoopDay != today)
        {
            role.m_LoopDay = today;
            role.m_LoopDone.Clear();
        }
        return role.m_LoopDone;
    }

    // RecvLoopTaskCountMsg.UnFomatMsg: the loop tasks handed in today (a byte)
    void SendLoopCount(Connection conn, Role role)
    {
        ushort id = new RecvLoopTaskCountMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte((byte)LoopDone(role).Count);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvLoopTaskCountMsg " + LoopDone(role).Count + " loop tasks done today");
    }

    // A loop task (its row, task / 100, of task_main Type 5) handed in is counted; after it, or after
    // one given up, the offer is sent again.
    void LoopTaskOver(Connection conn, int task, bool handedIn)
    {
        if (m_Settings.ReadTable("task_main").GetIniData(WindowTaskManager.ParseInttoString(task / 100, 5), "Type") != "5")
        {
            return;
        }
        if (handedIn)
        {
            LoopDone(conn.m_Role).Add(task);
            SendLoopCount(conn, conn.m_Role);
        }
        SendLoopTasks(conn);
    }

    // SendAcceptLoopTaskMsg.FomatMsg: taskid
    void AcceptLoopTask(Connection conn, ushort id)
    {
        int task = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + id + " SendAcceptLoopTaskMsg task " + task);
        conn.m_Role.m_Tasks[task] = 5;
        Ids.Head(Ids.RecvTaskNew);
        NetMsg.FormatInt(task);
        NetMsg.FormatByte(5);
        NetMsg.FormatByte((byte)(task % 100));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTaskNew + " RecvTaskNewMsg loop task " + task);
    }

    // SendQueryNewLoopTaskMsg.FomatMsg: nothing.
    void RefreshLoopTasks(Connection conn, ushort id)
    {
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        int cost = role.m_Vip >= int.Parse(Or(GlobalValue("mianfeishuaxinfubendengji"), "0")) ? 0 : int.Parse(Or(GlobalValue("RefreshCycleQuestCost"), "0"));
        Log.Line(conn.m_Name + " <- " + id + " SendQueryNewLoopTaskMsg, cost " + cost + " of " + role.m_YuanBao + " yuanbao" + (role.m_YuanBao < cost ? ", short, not served" : string.Empty));
        if (role.m_YuanBao < cost)
        {
            return;
        }
        if (cost > 0)
        {
            role.m_YuanBao -= cost;
            SendMoney(conn, role);
        }
        role.m_LoopRefresh++;
        SendLoopTasks(conn);
    }

    // SendQueryFinishLoopTaskMsg.FomatMsg: nothing. RecvTaskFinishMsg: errID (0), taskID.
    void FinishLoopTasks(Connection conn, ushort id)
    {
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        List<int> held = new List<int>();
        foreach (KeyValuePair<int, byte> task in role.m_Tasks)
        {
            if (task.Value == 5)
            {
                held.Add(task.Key);
            }
        }
        int cost = held.Count * int.Parse(Or(GlobalValue("ImmediateCompleteCycleQuestCost"), "0"));
        bool served = held.Count > 0 && role.m_YuanBao >= cost;
        Log.Line(conn.m_Name + " <- " + id + " SendQueryFinishLoopTaskMsg, " + held.Count + " held, cost " + cost + " of " + role.m_YuanBao + " yuanbao" + (served ? string.Empty : ", not served"));
        if (!served)
        {
            return;
        }
        role.m_YuanBao -= cost;
        SendMoney(conn, role);
        ushort reply = new RecvTaskFinishMsg().m_ID;
        foreach (int task in held)
        {
            Ids.Head(reply);
            NetMsg.FormatByte(0);
            NetMsg.FormatInt(task);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + reply + " RecvTaskFinishMsg task " + task);
        }
    }
}
