// Stand-in for the game's gateway, the activity jobs of issue 21: the hell's times (the query
// RecvHellHuoDongTimeMsg), its ranking (SeRecvNM_HELL_TIME_INFOMsg) and the join
// (SendHellJoinHuoDongMsg: RecvHellJoinHuoDongMsg, the yuanbao spent in RecvChangeMoneyMsg, the hell
// map and its stage, RecvHellHuoDongInfoMsg), with the helpers asked for before it
// (SendApplyHelpfulPartnerListMsg: RecvHelpfulPartnerListMsg). The team trial: its maps on entering
// (RecvLHSLMapListInfoMsg) and the entry to one (SendLHSLEnterMapMsg: RecvLHSLEnterMapResMsg, the
// stamina it takes, RecvSpcStrenghMsg, and the map).
using System;
using System.Collections.Generic;
using GCGame.Table;

public partial class Gateway
{
    // The hell's first map (GameMain's m_iCurHellMapId: 9007 the first layer, 9008 the second).
    const int HellMap = 9007;

    // The hell opens each day at globalconf DiFuTime and lasts to the day's end. Type 0 not yet
    // open, with the seconds to the opening; 1 open, with the seconds left.
    static byte HellState(string openTime, out int seconds)
    {
        DateTime now = DateTime.Now;
        DateTime open = now.Date + TimeSpan.Parse(openTime != string.Empty ? openTime : "00:00");
        if (now < open)
        {
            seconds = (int)(open - now).TotalSeconds;
            return 0;
        }
        seconds = (int)(now.Date.AddDays(1) - now).TotalSeconds;
        return 1;
    }

    // RecvHellHuoDongTimeMsg.FomatMsg (the query): a type byte. The reply: the hell's state, its
    // seconds, and the tries the role has made today (the board shows the costs of the next).
    void HellTime(Connection conn, Role role)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        int seconds;
        byte type = HellState(GlobalValue("DiFuTime"), out seconds);
        Ids.Head(new RecvHellHuoDongTimeMsg().m_ID);
        NetMsg.FormatByte(type);
        NetMsg.FormatInt(seconds);
        NetMsg.FormatShort(role.m_HellCnt);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHellHuoDongTimeMsg().m_ID + " RecvHellHuoDongTimeMsg state " + type + " seconds " + seconds + " tries " + role.m_HellCnt);
    }

    // SeRecvNM_HELL_TIME_INFOMsg: the first layer's ranking, each row's name, stages passed,
    // seconds taken and rank (1 up); the roles that joined the hell, the most stages first, then
    // the earliest joined. The asking role, not among them, comes last with rank 0.
    void HellRanking(Connection conn, Role role)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        List<Role> ranked = State.m_Roles.FindAll(r => r.m_HellCnt > 0 && r.m_ServerId == role.m_ServerId);
        ranked.Sort((a, b) => a.m_HellPassed != b.m_HellPassed ? b.m_HellPassed - a.m_HellPassed : a.m_HellJoined.CompareTo(b.m_HellJoined));
        bool inside = ranked.Contains(role);
        ushort id = new SeRecvNM_HELL_TIME_INFOMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(ranked.Count + (inside ? 0 : 1));
        for (int i = 0; i < ranked.Count; i++)
        {
            NetMsg.FormatString(ranked[i].m_Name);
            NetMsg.FormatShort((short)ranked[i].m_HellPassed);
            NetMsg.FormatInt(0);
            NetMsg.FormatByte((byte)(i + 1));
        }
        if (!inside)
        {
            NetMsg.FormatString(role.m_Name);
            NetMsg.FormatShort(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatByte(0);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " SeRecvNM_HELL_TIME_INFOMsg ranking " + string.Join(",", ranked.ConvertAll(r => r.m_Name)) + (inside ? string.Empty : ", " + role.m_Name + " not ranked"));
    }

    // SendApplyHelpfulPartnerListMsg: no body. RecvHelpfulPartnerListMsg: the helpers (a friend's
    // guid, name and partners); the stand-in keeps no friends, so there are none and the client
    // goes on with what it asked for.
    void HelpfulList(Connection conn)
    {
        NetMsg.EndUnFormat();
        Ids.Head(new RecvHelpfulPartnerListMsg().m_ID);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHelpfulPartnerListMsg().m_ID + " RecvHelpfulPartnerListMsg no helpers");
    }

    // SendHellJoinHuoDongMsg.FomatMsg: the mode (0 the first, 1 the second). The try's cost is the
    // board's: the first try free in the first mode and 200 yuanbao in the second, later tries
    // difucost mode1Cost / mode2Cost of the try's row. RecvHellJoinHuoDongMsg: err (0 joined, 15
    // not enough yuanbao, 49 below globalconf DiFuLv, 50 the hell not open); joined, the role
    // enters the hell's map and is told its stage (RecvHellHuoDongInfoMsg: the stage, 1 up).
    void HellJoin(Connection conn, Role role)
    {
        byte mode = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        int tried = role.m_HellCnt + 1;
        int cost = tried == 1 ? (mode == 1 ? 200 : 0)
            : Convert.ToInt32(m_Settings.ReadTable("difucost").GetIniData(tried.ToString(), mode == 1 ? "mode2Cost" : "mode1Cost"));
        int seconds;
        byte err = 0;
        if (role.m_Level < Convert.ToInt32(GlobalValue("DiFuLv")))
        {
            err = 49;
        }
        else if (HellState(GlobalValue("DiFuTime"), out seconds) != 1)
        {
            err = 50;
        }
        else if (role.m_YuanBao < cost)
        {
            err = 15;
        }
        Log.Line(conn.m_Name + " <- " + new SendHellJoinHuoDongMsg().m_ID + " SendHellJoinHuoDongMsg mode " + mode + ", try " + tried + " costs " + cost);
        Ids.Head(new RecvHellJoinHuoDongMsg().m_ID);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHellJoinHuoDongMsg().m_ID + " RecvHellJoinHuoDongMsg err " + err);
        if (err != 0)
        {
            return;
        }
        role.m_HellCnt++;
        role.m_HellJoined = DateTime.Now;
        if (cost > 0)
        {
            role.m_YuanBao -= cost;
            SendMoney(conn, role);
        }
        role.m_MapId = HellMap;
        EnterMap(conn, role, 0);
        Ids.Head(new RecvHellHuoDongInfoMsg().m_ID);
        NetMsg.FormatByte((byte)(role.m_HellPassed + 1));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHellHuoDongInfoMsg().m_ID + " RecvHellHuoDongInfoMsg stage " + (role.m_HellPassed + 1));
    }

    // What the activities tell a role on entering the game.
    void SendActivityStates(Connection conn, Role role)
    {
        SendTrialMaps(conn, role);
    }

    // RecvLHSLMapListInfoMsg.UnFomatMsg: the count, the role, then each team-trial map (the
    // teamworkmapid rows) and its state: 1 open to the role (its level at the row's NeedLv), 0 not.
    void SendTrialMaps(Connection conn, Role role)
    {
        Table maps = m_Settings.ReadTable("teamworkmapid");
        List<string> ids = new List<string>(maps.m_File.Keys);
        Ids.Head(new RecvLHSLMapListInfoMsg().m_ID);
        NetMsg.FormatInt(ids.Count);
        NetMsg.FormatInt64(role.m_Id);
        List<string> told = new List<string>();
        foreach (string id in ids)
        {
            byte state = (byte)(role.m_Level >= Convert.ToInt32(maps.GetIniData(id, "NeedLv")) ? 1 : 0);
            NetMsg.FormatInt(Convert.ToInt32(id));
            NetMsg.FormatByte(state);
            told.Add(id + ":" + state);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvLHSLMapListInfoMsg().m_ID + " RecvLHSLMapListInfoMsg maps " + string.Join(",", told));
    }

    // SendLHSLEnterMapMsg.FomatMsg: the map. RecvLHSLEnterMapResMsg: err (0 entered, 3 not
    // stamina for the row's DuorenCost, 4 below its NeedLv; a map that is no team trial, 1). The
    // stamina taken is told (RecvSpcStrenghMsg: the stamina left), and the role enters the map.
    void TrialEnter(Connection conn, Role role)
    {
        int map = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Table maps = m_Settings.ReadTable("teamworkmapid");
        string cost = maps.GetIniData(map.ToString(), "DuorenCost");
        byte err = 0;
        if (cost == string.Empty)
        {
            err = 1;
        }
        else if (role.m_Level < Convert.ToInt32(maps.GetIniData(map.ToString(), "NeedLv")))
        {
            err = 4;
        }
        else if (role.m_Stamina < Convert.ToInt32(cost))
        {
            err = 3;
        }
        Log.Line(conn.m_Name + " <- " + new SendLHSLEnterMapMsg().m_ID + " SendLHSLEnterMapMsg map " + map + ", stamina " + role.m_Stamina);
        Ids.Head(new RecvLHSLEnterMapResMsg().m_ID);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvLHSLEnterMapResMsg().m_ID + " RecvLHSLEnterMapResMsg err " + err);
        if (err != 0)
        {
            return;
        }
        role.m_Stamina -= Convert.ToInt32(cost);
        Ids.Head(new RecvSpcStrenghMsg().m_ID);
        NetMsg.FormatInt(role.m_Stamina);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvSpcStrenghMsg().m_ID + " RecvSpcStrenghMsg stamina " + role.m_Stamina);
        role.m_MapId = map;
        EnterMap(conn, role, 0);
    }
}
