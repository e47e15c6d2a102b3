// Stand-in for the game's gateway, the activity jobs: the hell's times (the query
// RecvHellHuoDongTimeMsg), its ranking (SeRecvNM_HELL_TIME_INFOMsg) and the join
// (SendHellJoinHuoDongMsg: RecvHellJoinHuoDongMsg, the yuanbao spent in RecvChangeMoneyMsg, the hell
// map and its stage, RecvHellHuoDongInfoMsg), with the helper partner chosen before
// it (GatewayCharacterHelper.cs), and the run's end as the role leaves the hell (RecvHellOverMsg). The team trial: its maps on entering
// (RecvLHSLMapListInfoMsg), each opened by its dungeons cleared (RecvLHSLMapStateMsg), and the entry
// to one (SendLHSLEnterMapMsg: RecvLHSLEnterMapResMsg, the stamina it takes, RecvSpcStrenghMsg, and
// the map). The guard war: the three cities' wars on
// entering (RecvGuardWarStateMsg), the entry to one (SendNM_ACTIVITY_ENTERGUARDWARMsg: its map and
// RecvGuardWarSceneMsg), its end when its monsters are killed (RecvGuardWarOverMsg, with the
// defenders' honour ranking) and the honour award (SendNM_ACTIVITY_GUARDWARAWARD:
// RecvGuardWarAwardMsg, the gold in RecvChangeMoneyMsg). The sky event: its time (SendSkyEnterTimeMsg:
// RecvSkyEnterTimeMsg), the sign-up (SendSkyEnterMsg: the sky's map), the shop's limits
// (SendSkyShopApplyLimitMsg: RecvSkyShopLimitMsg) and its exchanges for fame
// (SendSkyExchangeItemMsg: RecvSkyExchangeItemResultMsg, the goods in the bag, the fame left in
// RecvChangeMoneyMsg).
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

    // The hell's tries the role has made today: those counted on the day it last joined.
    static short HellTries(Role role)
    {
        return role.m_HellJoined.Date == DateTime.Today ? role.m_HellCnt : (short)0;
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
        NetMsg.FormatShort(HellTries(role));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHellHuoDongTimeMsg().m_ID + " RecvHellHuoDongTimeMsg state " + type + " seconds " + seconds + " tries " + HellTries(role));
    }

    // SeRecvNM_HELL_TIME_INFOMsg: the first layer's ranking, each row's name, stages passed,
    // seconds taken and rank (1 up); the roles that joined the hell today, each by its last run,
    // the most stages first, then the fastest. The asking role, not among them, comes last with rank 0.
    void HellRanking(Connection conn, Role role)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        List<Role> ranked = State.m_Roles.FindAll(r => HellTries(r) > 0 && r.m_ServerId == role.m_ServerId);
        ranked.Sort((a, b) => a.m_HellPassed != b.m_HellPassed ? b.m_HellPassed - a.m_HellPassed : a.m_HellSeconds - b.m_HellSeconds);
        bool inside = ranked.Contains(role);
        ushort id = new SeRecvNM_HELL_TIME_INFOMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(ranked.Count + (inside ? 0 : 1));
        for (int i = 0; i < ranked.Count; i++)
        {
            NetMsg.FormatString(ranked[i].m_Name);
            NetMsg.FormatShort((short)ranked[i].m_HellPassed);
            NetMsg.FormatInt(ranked[i].m_HellSeconds);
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

    // SendHellJoinHuoDongMsg.FomatMsg: the mode (0 the first, 1 the second). The try's cost is the
    // board's: the first try free in the first mode and 200 yuanbao in the second, later tries
    // difucost mode1Cost / mode2Cost of the try's row. RecvHellJoinHuoDongMsg: err (0 joined, 15
    // not enough yuanbao, 49 below globalconf DiFuLv, 50 the hell not open, 52 the day's [hell]
    // tries made); joined, the role starts a run: it enters the hell's map and is told its first
    // stage (RecvHellHuoDongInfoMsg: the stage, 1 up).
    void HellJoin(Connection conn, Role role)
    {
        byte mode = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        int tried = HellTries(role) + 1;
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
        else if (tried > m_Settings.GetInt("hell", "tries", 3))
        {
            err = 52;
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
        role.m_HellCnt = (short)tried;
        role.m_HellJoined = DateTime.Now;
        role.m_HellPassed = 0;
        role.m_HellSeconds = 0;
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
        SendHelperPartner(conn, role);
    }

    // A monster the role killed: a stage of the hell or the dan house passed, or a guard war's score.
    void ActivityKill(Connection conn, Role role, string[] npc)
    {
        HellKill(conn, role);
        DanKill(conn, role);
        GuardWarKill(conn, role, npc);
    }

    // The hell map's monsters all killed, the role passed a stage (the ranking's stages, and the
    // seconds since it joined); while globalconf DiFuGuanShu stages remain it is told the next
    // (RecvHellHuoDongInfoMsg), and its monsters, the map's, come in place of the dead ones.
    void HellKill(Connection conn, Role role)
    {
        if (role.m_MapId != HellMap || MonstersLeft(role.m_MapId) > 0)
        {
            return;
        }
        role.m_HellPassed++;
        role.m_HellSeconds = (int)(DateTime.Now - role.m_HellJoined).TotalSeconds;
        if (role.m_HellPassed >= Convert.ToInt32(GlobalValue("DiFuGuanShu")))
        {
            Log.Line(conn.m_Name + " hell's " + role.m_HellPassed + " stages passed in " + role.m_HellSeconds + " seconds");
            return;
        }
        Ids.Head(new RecvHellHuoDongInfoMsg().m_ID);
        NetMsg.FormatByte((byte)(role.m_HellPassed + 1));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHellHuoDongInfoMsg().m_ID + " RecvHellHuoDongInfoMsg stage " + (role.m_HellPassed + 1) + ", " + role.m_HellPassed + " passed in " + role.m_HellSeconds + " seconds");
        // The map's monsters, whole again, leave and come into view as on entering it (RecvObjLeaveMsg).
        for (int i = 0; i < Npcs(HellMap).Length; i++)
        {
            SendLeave(conn, NpcGuid(HellMap, i));
        }
        SendNpcs(conn, HellMap);
    }

    // A role that leaves the hell's map ends its run: RecvHellOverMsg (type 1, the popup; the
    // seconds the run took to clear, with end type 1, once its globalconf DiFuGuanShu stages are
    // passed, else the seconds since it joined and end type 0).
    void HellOver(Connection conn, Role role, int from)
    {
        if (from != HellMap || role.m_MapId == HellMap)
        {
            return;
        }
        byte end = (byte)(role.m_HellPassed >= Convert.ToInt32(GlobalValue("DiFuGuanShu")) ? 1 : 0);
        int seconds = end == 1 ? role.m_HellSeconds : (int)(DateTime.Now - role.m_HellJoined).TotalSeconds;
        ushort id = new RecvHellOverMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(seconds);
        NetMsg.FormatByte(end);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvHellOverMsg type 1 seconds " + seconds + " end " + end);
    }

    // What the activities tell a role on entering the game.
    void SendActivityStates(Connection conn, Role role)
    {
        SendTrialMaps(conn, role);
        SendGuardWarStates(conn, role);
        SkyTime(conn);
    }

    // A team trial is open to a role of its NeedLv that has cleared each map of its NeedFuben.
    static bool TrialOpen(Role role, Table maps, string id)
    {
        return role.m_Level >= Convert.ToInt32(maps.GetIniData(id, "NeedLv"))
            && Array.TrueForAll(maps.GetIniData(id, "NeedFuben").Split(';'), m => role.m_Cleared.Contains(Convert.ToInt32(m)));
    }

    // The dungeon cleared opens the team trials that needed it last (RecvLHSLMapStateMsg: the map,
    // its state 1).
    void TrialsOpened(Connection conn, Role role, int map)
    {
        Table maps = m_Settings.ReadTable("teamworkmapid");
        foreach (string id in maps.m_File.Keys)
        {
            if (Array.IndexOf(maps.GetIniData(id, "NeedFuben").Split(';'), map.ToString()) >= 0 && TrialOpen(role, maps, id))
            {
                Ids.Head(new RecvLHSLMapStateMsg().m_ID);
                NetMsg.FormatInt(Convert.ToInt32(id));
                NetMsg.FormatByte(1);
                conn.Send(NetMsg.EndFormat());
                Log.Line(conn.m_Name + " -> " + new RecvLHSLMapStateMsg().m_ID + " RecvLHSLMapStateMsg map " + id + " open");
            }
        }
    }

    // RecvLHSLMapListInfoMsg.UnFomatMsg: the count, the role, then each team-trial map (the
    // teamworkmapid rows) and its state: 1 open to the role (see TrialOpen), 0 not.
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
            byte state = (byte)(TrialOpen(role, maps, id) ? 1 : 0);
            NetMsg.FormatInt(Convert.ToInt32(id));
            NetMsg.FormatByte(state);
            told.Add(id + ":" + state);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvLHSLMapListInfoMsg().m_ID + " RecvLHSLMapListInfoMsg maps " + string.Join(",", told));
    }

    // SendLHSLEnterMapMsg.FomatMsg: the map. RecvLHSLEnterMapResMsg: err (0 entered, 3 not
    // stamina for the row's DuorenCost, 4 below its NeedLv, 2 a map of its NeedFuben not cleared;
    // a map that is no team trial, 1). The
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
        else if (!TrialOpen(role, maps, map.ToString()))
        {
            err = 2;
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

    // The three cities' guard wars (GuardWarSceneType order): globalconf's time and level keys, and
    // the map of each (2001 up, GuardWarManager.SetSceneTypeByMap).
    static readonly string[] GuardTimes = { "changanshouweitime", "baoxiangshouweitime", "nverguoshouweitime" };
    static readonly string[] GuardLevels = { "levelchangan", "levelbaoxiang", "levelnver" };
    const int GuardMap = 2001;

    // A city's war, as the hell's time: not open (0) before its globalconf time, else under way (1)
    // to the day's end, unless the role defended the city today (2, finished).
    byte GuardWarState(Role role, int city, out int seconds)
    {
        byte state = HellState(GlobalValue(GuardTimes[city]), out seconds);
        if (state == 1 && role.m_GuardDefended[city])
        {
            seconds = 0;
            return 2;
        }
        return state;
    }

    // RecvGuardWarStateMsg: each city's state and seconds.
    void SendGuardWarStates(Connection conn, Role role)
    {
        Ids.Head(new RecvGuardWarStateMsg().m_ID);
        string told = string.Empty;
        for (int city = 0; city < 3; city++)
        {
            int seconds;
            byte state = GuardWarState(role, city, out seconds);
            NetMsg.FormatByte(state);
            NetMsg.FormatInt(seconds);
            told += " " + state + ":" + seconds;
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvGuardWarStateMsg().m_ID + " RecvGuardWarStateMsg" + told);
    }

    // SendNM_ACTIVITY_ENTERGUARDWARMsg: no body. The role goes to the highest city whose level it
    // has and whose war is under way for it; with none, it is told the wars again.
    void GuardWarEnter(Connection conn, Role role)
    {
        NetMsg.EndUnFormat();
        int city = -1, seconds = 0;
        for (int i = 0; i < 3; i++)
        {
            int left;
            if (role.m_Level >= Convert.ToInt32(GlobalValue(GuardLevels[i])) && GuardWarState(role, i, out left) == 1)
            {
                city = i;
                seconds = left;
            }
        }
        Log.Line(conn.m_Name + " <- " + new SendNM_ACTIVITY_ENTERGUARDWARMsg().m_ID + " SendNM_ACTIVITY_ENTERGUARDWARMsg" + (city < 0 ? ", no war under way for the role" : ", city " + city));
        if (city < 0)
        {
            SendGuardWarStates(conn, role);
            return;
        }
        role.m_GuardCity = city;
        role.m_GuardScore = 0;
        role.m_MapId = GuardMap + city;
        EnterMap(conn, role, 0);
        SendGuardWarScene(conn, role, seconds);
    }

    // The monsters of the role's map still alive.
    int MonstersLeft(int map)
    {
        string[] npcs = Npcs(map);
        int left = 0;
        for (int i = 0; i < npcs.Length; i++)
        {
            int hp;
            if (npcs[i].Split(',')[1] == "1" && State.m_NpcHp.TryGetValue(NpcGuid(map, i), out hp) && hp > 0)
            {
                left++;
            }
        }
        return left;
    }

    // RecvGuardWarSceneMsg: seconds left, monsters left, the role's score, the wall's health in
    // hundredths (whole: the monsters never reach it here).
    void SendGuardWarScene(Connection conn, Role role, int seconds)
    {
        int left = MonstersLeft(role.m_MapId);
        Ids.Head(new RecvGuardWarSceneMsg().m_ID);
        NetMsg.FormatInt(seconds);
        NetMsg.FormatInt(left);
        NetMsg.FormatInt64(role.m_GuardScore);
        NetMsg.FormatInt(100);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvGuardWarSceneMsg().m_ID + " RecvGuardWarSceneMsg seconds " + seconds + " monsters " + left + " score " + role.m_GuardScore);
    }

    // A monster killed in a guard war: its life is the role's score; the last one killed, the city
    // is defended (RecvGuardWarOverMsg: 1, the defenders of the city, best score first, then the
    // role's rank, 1 up, and score), the honour award is the role's to take, and the wars are told
    // again.
    void GuardWarKill(Connection conn, Role role, string[] npc)
    {
        if (role.m_GuardCity < 0 || role.m_MapId != GuardMap + role.m_GuardCity)
        {
            return;
        }
        role.m_GuardScore += int.Parse(npc[3]);
        int city = role.m_GuardCity, seconds;
        GuardWarState(role, city, out seconds);
        SendGuardWarScene(conn, role, seconds);
        if (MonstersLeft(role.m_MapId) > 0)
        {
            return;
        }
        role.m_GuardDefended[city] = true;
        role.m_GuardCity = -1;
        role.m_GuardAward = 1;
        List<Role> ranked = State.m_Roles.FindAll(r => r.m_GuardAward > 0 && r.m_ServerId == role.m_ServerId);
        ranked.Sort((a, b) => b.m_GuardScore.CompareTo(a.m_GuardScore));
        Ids.Head(new RecvGuardWarOverMsg().m_ID);
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(ranked.Count);
        foreach (Role r in ranked)
        {
            NetMsg.FormatInt64(r.m_Id);
            NetMsg.FormatString(r.m_Name);
            NetMsg.FormatInt64(r.m_GuardScore);
        }
        NetMsg.FormatInt(ranked.IndexOf(role) + 1);
        NetMsg.FormatInt64(role.m_GuardScore);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvGuardWarOverMsg().m_ID + " RecvGuardWarOverMsg city " + city + " defended, ranking " + string.Join(",", ranked.ConvertAll(r => r.m_Name + ":" + r.m_GuardScore)));
        SendGuardWarStates(conn, role);
    }

    // SendNM_ACTIVITY_GUARDWARAWARD: no body. RecvGuardWarAwardMsg: err (0 given, 1 no city
    // defended, 2 already taken) and the gold: the role's score.
    void GuardWarAward(Connection conn, Role role)
    {
        NetMsg.EndUnFormat();
        byte err = (byte)(role.m_GuardAward == 1 ? 0 : role.m_GuardAward == 0 ? 1 : 2);
        int gold = err == 0 ? (int)role.m_GuardScore : 0;
        Log.Line(conn.m_Name + " <- " + new SendNM_ACTIVITY_GUARDWARAWARD().m_ID + " SendNM_ACTIVITY_GUARDWARAWARD");
        Ids.Head(new RecvGuardWarAwardMsg().m_ID);
        NetMsg.FormatByte(err);
        NetMsg.FormatInt(gold);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvGuardWarAwardMsg().m_ID + " RecvGuardWarAwardMsg err " + err + " gold " + gold);
        if (err == 0)
        {
            role.m_GuardAward = 2;
            role.m_Gold += gold;
            SendMoney(conn, role);
        }
    }

    // The sky event's map, and when it opens each day ([sky] open of the settings), to the day's end.
    int SkyMap()
    {
        return m_Settings.GetInt("sky", "map", 7001);
    }

    // RecvSkyEnterTimeMsg, the answer to SendSkyEnterTimeMsg: the type (0 the seconds to the opening,
    // 1 the seconds left), the seconds.
    void SkyTime(Connection conn)
    {
        int seconds;
        byte type = HellState(m_Settings.Get("sky", "open"), out seconds);
        Ids.Head(new RecvSkyEnterTimeMsg().m_ID);
        NetMsg.FormatByte(type);
        NetMsg.FormatInt(seconds);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvSkyEnterTimeMsg().m_ID + " RecvSkyEnterTimeMsg type " + type + " seconds " + seconds);
    }

    // SendSkyEnterMsg: no body. The role, at globalconf TianGongLvLimit and while the sky is open,
    // enters the sky's map; else it is told the sky's time again.
    void SkyEnter(Connection conn, Role role)
    {
        NetMsg.EndUnFormat();
        int seconds;
        bool open = HellState(m_Settings.Get("sky", "open"), out seconds) == 1;
        bool level = role.m_Level >= Convert.ToInt32(GlobalValue("TianGongLvLimit"));
        Log.Line(conn.m_Name + " <- " + new SendSkyEnterMsg().m_ID + " SendSkyEnterMsg" + (!level ? ", below TianGongLvLimit" : !open ? ", the sky not open" : string.Empty));
        if (!open || !level)
        {
            SkyTime(conn);
            return;
        }
        role.m_MapId = SkyMap();
        EnterMap(conn, role, 0);
    }

    // RecvSkyShopLimitMsg: the count, then each tiangong row's index and how many the role took.
    void SendSkyLimits(Connection conn, Role role)
    {
        Ids.Head(new RecvSkyShopLimitMsg().m_ID);
        NetMsg.FormatInt(role.m_SkyBought.Count);
        foreach (KeyValuePair<int, int> bought in role.m_SkyBought)
        {
            NetMsg.FormatInt(bought.Key);
            NetMsg.FormatInt(bought.Value);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvSkyShopLimitMsg().m_ID + " RecvSkyShopLimitMsg " + string.Join(",", new List<KeyValuePair<int, int>>(role.m_SkyBought).ConvertAll(b => b.Key + ":" + b.Value)));
    }

    // SendSkyExchangeItemMsg.FomatMsg: the tiangong row (1 up), the count. RecvSkyExchangeItemResultMsg:
    // err (0 exchanged, 1 not fame for the row's cost times the count, 5 beyond the row's quota;
    // a row that is not there, 5). Exchanged, the fame is taken (RecvChangeMoneyMsg), the row's
    // product put in the bag (RecvItemChangeMsg) and the limits told again.
    void SkyExchange(Connection conn, Role role)
    {
        int index = NetMsg.UnFormatInt();
        int count = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Table shop = m_Settings.ReadTable("tiangong");
        string row = index.ToString();
        int bought;
        role.m_SkyBought.TryGetValue(index, out bought);
        byte err = 0;
        int cost = 0;
        if (shop.GetIniData(row, "quota") == string.Empty || count < 1 || bought + count > Convert.ToInt32(shop.GetIniData(row, "quota")))
        {
            err = 5;
        }
        else if (role.m_Fame < (cost = Convert.ToInt32(shop.GetIniData(row, "cost")) * count))
        {
            err = 1;
        }
        Log.Line(conn.m_Name + " <- " + new SendSkyExchangeItemMsg().m_ID + " SendSkyExchangeItemMsg row " + index + " x" + count + ", fame " + role.m_Fame);
        Ids.Head(new RecvSkyExchangeItemResultMsg().m_ID);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvSkyExchangeItemResultMsg().m_ID + " RecvSkyExchangeItemResultMsg err " + err);
        if (err != 0)
        {
            return;
        }
        role.m_Fame -= cost;
        role.m_SkyBought[index] = bought + count;
        SendMoney(conn, role);
        SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, Convert.ToInt32(shop.GetIniData(row, "product")), count));
        SendSkyLimits(conn, role);
    }
}
