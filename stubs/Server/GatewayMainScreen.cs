// Stand-in for the game's gateway, the main screen's requests: the online award
// (OnlineAwardStateMsg, sent on entering and answered; OnLineAwardResultMsg claims a due award: the
// gold of [role] onlinegold as a money change, RecvChangeMoneyMsg, then the new state; the awards
// of a day are [role] onlinecount, each due [role] onlinetime seconds after the last or after
// entering the game). The continuous-login reward of the JinDan NPC (RecvContinuousLoginMsg on
// entering and as the answer to a sign-in, SendNM_SPC_SIGN_INMsg, once a day, and to a claim,
// SendNM_GET_CONTINUOUS_REWARDMsg, once [role] continuousdays days are signed: the items of [role]
// continuousreward into the bag, RecvItemChangeMsg, and the count starts again). The fabaos of the role
// (equipbase type 5, in the bag or worn) on entering (GetFaBaoListMsg); [role] fabaoopen opens the
// fabao board to the role (RecvSpcInfoMsg). A dungeon entry of the world map uses an entry of its
// mode, or with none left costs its yuanbao (RecvValidMapListMsg, RecvChangeMoneyMsg).
using System;
using GCGame.Table;

public partial class Gateway
{
    // OnlineAwardStateMsg / OnLineAwardResultMsg as the client reads them: the seconds until the
    // next award, the awards left today.
    void SendOnlineState(Connection conn, Role role, ushort id)
    {
        StartOnlineDay(role);
        int remain = (int)Math.Ceiling(Math.Max(0, (role.m_OnlineDue - DateTime.Now).TotalSeconds));
        Ids.Head(id);
        NetMsg.FormatInt(role.m_OnlineLeft > 0 ? remain : 0);
        NetMsg.FormatByte((byte)role.m_OnlineLeft);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + (id == Ids.OnlineAwardState ? " OnlineAwardStateMsg" : " OnLineAwardResultMsg") + " next in " + remain + "s, " + role.m_OnlineLeft + " left");
    }

    // On entering the game the next award is due after [role] onlinetime seconds.
    void EnterOnlineAward(Connection conn, Role role)
    {
        role.m_OnlineDue = DateTime.Now.AddSeconds(m_Settings.GetInt("role", "onlinetime", 600));
        SendOnlineState(conn, role, Ids.OnlineAwardState);
    }

    // A claim gives the award if one is due and left today, and starts the wait for the next.
    void ClaimOnlineAward(Connection conn, Role role)
    {
        StartOnlineDay(role);
        bool due = role.m_OnlineLeft > 0 && DateTime.Now >= role.m_OnlineDue;
        Log.Line(conn.m_Name + " <- " + Ids.OnLineAwardResult + " OnLineAwardResultMsg" + (due ? string.Empty : ", no award due"));
        if (due)
        {
            role.m_OnlineLeft--;
            role.m_OnlineDue = DateTime.Now.AddSeconds(m_Settings.GetInt("role", "onlinetime", 600));
            role.m_Gold += m_Settings.GetInt("role", "onlinegold", 100);
            SendRoleMoney(conn, role);
        }
        SendOnlineState(conn, role, Ids.OnLineAwardResult);
    }

    // A new day starts with [role] onlinecount awards.
    void StartOnlineDay(Role role)
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (role.m_OnlineDay != today)
        {
            role.m_OnlineDay = today;
            role.m_OnlineLeft = m_Settings.GetInt("role", "onlinecount", 8);
        }
    }

    // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, two materials, the recharged sum,
    // yuanqi, show the change (1), fame.
    static void SendRoleMoney(Connection conn, Role role)
    {
        Ids.Head(Ids.RecvChangeMoney);
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        for (int i = 0; i < 5; i++)
        {
            NetMsg.FormatInt(0);
        }
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(role.m_Fame);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvChangeMoney + " RecvChangeMoneyMsg gold " + role.m_Gold + " yuanbao " + role.m_YuanBao);
    }

    // RecvContinuousLoginMsg.UnFomatMsg: the days signed, the days needed, today signable (1),
    // the count of reward items, each id and count.
    void SendContinuousLogin(Connection conn, Role role)
    {
        int days = m_Settings.GetInt("role", "continuousdays", 7);
        bool canSign = role.m_SignDays < days && role.m_SignDay != DateTime.Now.ToString("yyyy-MM-dd");
        string[] reward = m_Settings.Get("role", "continuousreward").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        Ids.Head(Ids.RecvContinuousLogin);
        NetMsg.FormatInt(role.m_SignDays);
        NetMsg.FormatInt(days);
        NetMsg.FormatByte((byte)(canSign ? 1 : 0));
        NetMsg.FormatShort((short)reward.Length);
        foreach (string entry in reward)
        {
            string[] idCount = entry.Split(':');
            NetMsg.FormatInt(int.Parse(idCount[0]));
            NetMsg.FormatInt(int.Parse(idCount[1]));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvContinuousLogin + " RecvContinuousLoginMsg day " + role.m_SignDays + "/" + days + (canSign ? ", can sign" : string.Empty));
    }

    // A sign-in counts today once; a claim, once every day is signed, puts the reward in the bag
    // and starts the count again. Either is answered with the new state.
    void ContinuousLogin(Connection conn, Role role, bool sign)
    {
        int days = m_Settings.GetInt("role", "continuousdays", 7);
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        bool done = sign ? role.m_SignDays < days && role.m_SignDay != today : role.m_SignDays >= days;
        Log.Line(conn.m_Name + " <- " + (sign ? Ids.SpcSignIn + " SendNM_SPC_SIGN_INMsg" : Ids.GetContinuousReward + " SendNM_GET_CONTINUOUS_REWARDMsg") + (done ? string.Empty : ", refused"));
        if (done && sign)
        {
            role.m_SignDays++;
            role.m_SignDay = today;
        }
        else if (done)
        {
            role.m_SignDays = 0;
            foreach (string entry in m_Settings.Get("role", "continuousreward").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(':');
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1])));
            }
        }
        SendContinuousLogin(conn, role);
    }

    // GetFaBaoListMsg.UnFomatMsg: the count, each fabao's guid, item id, level, luck, four
    // guardian partners (id, attribute type, value as a float: 0 none) and four extra attributes.
    void SendFaBaoList(Connection conn, Role role)
    {
        Table equipbase = m_Settings.ReadTable("equipbase");
        System.Collections.Generic.List<RoleItem> fabaos = role.m_Bag.FindAll(i => equipbase.GetIniData(i.m_Id.ToString(), "type") == "5");
        fabaos.AddRange(role.m_Equip.FindAll(i => equipbase.GetIniData(i.m_Id.ToString(), "type") == "5"));
        Ids.Head(Ids.FaBaoList);
        NetMsg.FormatInt(fabaos.Count);
        foreach (RoleItem item in fabaos)
        {
            NetMsg.FormatInt64(item.m_Guid);
            NetMsg.FormatInt(item.m_Id);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(item.m_Luck);
            for (int j = 0; j < 4; j++)
            {
                FormatGuard(item, j);
            }
            for (int j = 0; j < 4; j++)
            {
                NetMsg.FormatInt(0);
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.FaBaoList + " GetFaBaoListMsg " + string.Join(",", fabaos.ConvertAll(i => i.m_Id.ToString())));
    }

    // The entries of a map's mode left to the role: [map] entertimes less those used.
    int EntriesLeft(Role role, int map, int mode)
    {
        int used;
        role.m_Entries.TryGetValue(map + ":" + mode, out used);
        return Math.Max(0, MapInt(map, "entertimes") - used);
    }

    // The yuanbao an entry of a mode costs beyond the free ones: [map] entercost, one per mode.
    int EnterCost(int mode)
    {
        return int.Parse(Or(m_Settings.Get("map", "entercost"), "0,0,0").Split(',')[mode]);
    }

    // Entering a dungeon (maptype 2) uses an entry of its mode, or, with none left, costs the
    // mode's [map] entercost in yuanbao; the client is told the entries and money left.
    void CountEntry(Connection conn, Role role, int map, byte mode)
    {
        if (MapInt(map, "maptype") != 2 || mode > 2)
        {
            return;
        }
        if (EntriesLeft(role, map, mode) > 0)
        {
            int used;
            role.m_Entries.TryGetValue(map + ":" + mode, out used);
            role.m_Entries[map + ":" + mode] = used + 1;
        }
        else
        {
            role.m_YuanBao = Math.Max(0, role.m_YuanBao - EnterCost(mode));
            SendRoleMoney(conn, role);
        }
        SendValidMaps(conn);
    }
}
