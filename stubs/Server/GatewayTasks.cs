// Stand-in for the game's gateway, its tasks (a part of Gateway): TaskGetPriseMsg for a task of the
// role hands it in (RecvTaskOverMsg) and, for a main-line task (task_main Type 1), gives the next
// one, the main-line row of task_main with the lowest id above it (RecvTaskNewMsg); the sky tasks
// (Type 6) handed in are counted and told on entering and after each (RecvSkyTaskCountMsg). The tracker's
// TaskGetPriseMsg -1218 on each entry names no task and has no reply. SendNewComerGuidMsg (a guide
// done) moves the role's newcomer-guide step on by its count, which the next entry sends
// (RecvNewComerGuidMsg); the client itself goes on to the next guide, so nothing is sent back.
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
        Log.Line(conn.m_Name + " <- " + id + " TaskGetPriseMsg task " + task + (held ? string.Empty : ", not a task of the role, not served"));
        if (!held)
        {
            return;
        }
        // RecvTaskOverMsg.UnFomatMsg: errID (0 handed in), taskID
        Ids.Head(Ids.RecvTaskOver);
        NetMsg.FormatByte(0);
        NetMsg.FormatInt(task);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTaskOver + " RecvTaskOverMsg task " + task);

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
    }
}
