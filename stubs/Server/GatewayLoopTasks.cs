// Stand-in for the game's gateway, its loop tasks (a part of Gateway): SendQueryLoopTaskMsg is
// answered with the four loop tasks on offer (RecvLoopTaskMsg), the loop-task rows of task_main
// (Type 5) in id order, the n-th of quality n, each numbered row * 100 + quality, under way where the
// role holds it; SendAcceptLoopTaskMsg gives the role the task (RecvTaskNewMsg, type 5).
using System;
using System.Collections.Generic;
using GCGame.Table;

public partial class Gateway
{
    // SendQueryLoopTaskMsg.FomatMsg: nothing. RecvLoopTaskMsg.UnFomatMsg: four times taskid, state
    // (2 to accept, 3 under way), quality.
    void LoopTasks(Connection conn, ushort id)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + id + " SendQueryLoopTaskMsg");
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
        for (int quality = 1; quality <= 4; quality++)
        {
            int task = rows.Count >= quality ? rows[quality - 1] * 100 + quality : 0;
            byte state = (byte)(conn.m_Role.m_Tasks.ContainsKey(task) ? 3 : 2);
            NetMsg.FormatInt(task);
            NetMsg.FormatByte(state);
            NetMsg.FormatByte((byte)quality);
            offer.Add(task + ":" + state);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + reply + " RecvLoopTaskMsg " + string.Join(" ", offer));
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
}
