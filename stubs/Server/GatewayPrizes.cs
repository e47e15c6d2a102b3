// Stand-in for the game's gateway, the prize activities (the partial class Gateway of Gateway.cs):
// on entering, the open-server (KaiFu) activities of [kaifu] ids (RecvOpenActivityInfoMsg) with the
// top three of their rankings (RecvNM_PLAYER_MARKETACTIVITYTHREEINFO), and the operations (YunYing)
// activities of [yunying] ids (RecvYunYingInfoMsg); their stages' states asked for
// (SendOpenActivityQueryStateMsg, SendYunYingQueryStateMsg) from the role's level, rank and the
// prizes it took; a stage's prize claimed (SendOpenActivityAwardMsg, SendYunYingAwardMsg) goes into
// the bag (RecvItemChangeMsg) once. The series login (road to the west): the days logged in a row,
// counted on entering ([role] seriesdays the first), and the days' prizes of [westwalk] (day1, day2,
// ...) told on entering and when asked (SendREQUESTSERIESLOGINSTATE) (RecvSERIESLOGINSTATE); a
// reached day's prize taken (SendGETSERIESLOGINAWARD) goes into the bag once. A gift code
// (ExchangeMsg) of [giftcode] gives its prizes into the bag, once for a role. The wish pool: its
// partner ([wish] partner, RecvWishPartnerMsg) and the time until the ten wishes are free
// (RecvTenWishRemainTimeMsg) told on entering; a wish (SendNM_QUE_WISH_PARTNER, once or ten times)
// adds [wish] step of lingqi each time, and a full pool (100) gives [wish] souls of the partner
// (RecvPartnerOpenCntMsg); the lingqi after each wish (RecvLingQiMsg). Ten wishes before their free
// time cost globalconf guanYinDaDianPrice yuanbao.
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort s_KaiFuInfo = new RecvOpenActivityInfoMsg().m_ID;
    static readonly ushort s_KaiFuQuery = new SendOpenActivityQueryStateMsg().m_ID;
    static readonly ushort s_KaiFuState = new RecvOpenActivityStateMsg().m_ID;
    static readonly ushort s_KaiFuClaim = new SendOpenActivityAwardMsg().m_ID;
    static readonly ushort s_KaiFuAward = new RecvOpenActivityAwardMsg().m_ID;
    static readonly ushort s_KaiFuThree = new RecvNM_PLAYER_MARKETACTIVITYTHREEINFO().m_ID;
    static readonly ushort s_YunYingInfo = new RecvYunYingInfoMsg().m_ID;
    static readonly ushort s_YunYingQuery = new SendYunYingQueryStateMsg().m_ID;
    static readonly ushort s_YunYingState = new RecvYunYingStateMsg().m_ID;
    static readonly ushort s_YunYingClaim = new SendYunYingAwardMsg().m_ID;
    static readonly ushort s_YunYingAward = new RecvYunYingAwardMsg().m_ID;

    static readonly ushort s_Wish = new SendNM_QUE_WISH_PARTNER().m_ID;
    static readonly ushort s_WishPartner = new RecvWishPartnerMsg().m_ID;
    static readonly ushort s_WishTen = new RecvTenWishRemainTimeMsg().m_ID;
    static readonly ushort s_WishLingqi = new RecvLingQiMsg().m_ID;
    static readonly ushort s_GiftCode = new ExchangeMsg().m_ID;
    static readonly ushort s_SeriesQuery = new SendREQUESTSERIESLOGINSTATE().m_ID;
    static readonly ushort s_SeriesTake = new SendGETSERIESLOGINAWARD().m_ID;
    static readonly ushort s_SeriesState = new RecvSERIESLOGINSTATE().m_ID;

    // The stages of an activity (ActivityYYDataNew.m_MaxStage, OpenActivityDataNew.m_MaxStage).
    const int Stages = 6;

    // What the gateway sends of these jobs on entering.
    void EnterPrizes(Connection conn, Role role)
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (role.m_SeriesDate == string.Empty)
        {
            role.m_SeriesDays = m_Settings.GetInt("role", "seriesdays", 1);
        }
        else if (role.m_SeriesDate != today)
        {
            role.m_SeriesDays = role.m_SeriesDate == DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") ? role.m_SeriesDays + 1 : 1;
        }
        role.m_SeriesDate = today;
        SendSeries(conn, role);
        if (m_Settings.Get("wish", "partner") != string.Empty)
        {
            SendWishPartner(conn, role);
        }
        if (Activities("kaifu").Length > 0)
        {
            SendActivities(conn, "kaifu", s_KaiFuInfo, "RecvOpenActivityInfoMsg");
            SendThree(conn);
        }
        if (Activities("yunying").Length > 0)
        {
            SendActivities(conn, "yunying", s_YunYingInfo, "RecvYunYingInfoMsg");
        }
    }

    string[] Activities(string kind)
    {
        return m_Settings.Get(kind, "ids").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }

    // RecvOpenActivityInfoMsg / RecvYunYingInfoMsg.UnFomatMsg: the count; each activity's id, type,
    // days left, then (KaiFu) whether its prizes show or (YunYing) its total days, title, begin and
    // end dates, content, six stages (prize, condition), remark1, remark2.
    void SendActivities(Connection conn, string kind, ushort id, string name)
    {
        string[] ids = Activities(kind);
        Ids.Head(id);
        NetMsg.FormatInt(ids.Length);
        foreach (string a in ids)
        {
            string s = kind + a;
            NetMsg.FormatInt(int.Parse(a));
            NetMsg.FormatInt(m_Settings.GetInt(s, "type", 1));
            NetMsg.FormatInt(m_Settings.GetInt(s, "days", 0));
            NetMsg.FormatInt(m_Settings.GetInt(s, kind == "kaifu" ? "show" : "totaldays", 0));
            foreach (string key in new string[] { "title", "begin", "end", "content" })
            {
                NetMsg.FormatString(m_Settings.Get(s, key));
            }
            for (int i = 0; i < Stages; i++)
            {
                NetMsg.FormatString(m_Settings.Get(s, "stage" + i));
                NetMsg.FormatString(m_Settings.Get(s, "param" + i));
            }
            NetMsg.FormatString(m_Settings.Get(s, "remark1"));
            NetMsg.FormatString(m_Settings.Get(s, "remark2"));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " " + name + " activities " + string.Join(",", ids));
    }

    // The roles of the server by level, highest first (the first made first among equals).
    static List<Role> ByLevel()
    {
        List<Role> roles = new List<Role>(State.m_Roles);
        roles.Sort((x, y) => x.m_Level != y.m_Level ? y.m_Level.CompareTo(x.m_Level) : x.m_Id.CompareTo(y.m_Id));
        return roles;
    }

    // RecvNM_PLAYER_MARKETACTIVITYTHREEINFO.UnFomatMsg: the count; each the activity type, rank,
    // profession, level, attack power, name. The top three by level of each levels ranking
    // (type MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING) of [kaifu].
    void SendThree(Connection conn)
    {
        List<Role> top = ByLevel();
        List<string> lines = new List<string>();
        Ids.Head(s_KaiFuThree);
        int count = 0;
        foreach (string a in Activities("kaifu"))
        {
            if (m_Settings.GetInt("kaifu" + a, "type", 1) == (int)ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING)
            {
                count += Math.Min(3, top.Count);
            }
        }
        NetMsg.FormatInt(count);
        foreach (string a in Activities("kaifu"))
        {
            if (m_Settings.GetInt("kaifu" + a, "type", 1) != (int)ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING)
            {
                continue;
            }
            for (int i = 0; i < 3 && i < top.Count; i++)
            {
                NetMsg.FormatInt((int)ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING);
                NetMsg.FormatShort((short)(i + 1));
                NetMsg.FormatByte((byte)top[i].m_Prof);
                NetMsg.FormatShort((short)top[i].m_Level);
                NetMsg.FormatInt64(m_Settings.GetInt("role", "power", 0));
                NetMsg.FormatString(top[i].m_Name);
                lines.Add((i + 1) + " " + top[i].m_Name + " level " + top[i].m_Level);
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_KaiFuThree + " RecvNM_PLAYER_MARKETACTIVITYTHREEINFO " + string.Join("; ", lines));
    }

    // A stage's state for the role (MarketActivityStageStateNew): none there, unfinished;
    // taken, GOTAWARD; a levels activity (LEVELUP) with the role at its condition's level or
    // above, or a levels ranking with the role's rank in its condition (a rank or a-b), FINISHED;
    // any other, unfinished.
    MarketActivityStageStateNew StageState(Role role, string kind, string a, int stage)
    {
        string s = kind + a;
        string param = m_Settings.Get(s, "param" + stage);
        if (m_Settings.Get(s, "stage" + stage) == string.Empty)
        {
            return MarketActivityStageStateNew.UNFINISHED;
        }
        if (role.m_Taken.Contains(kind + ":" + a + ":" + stage))
        {
            return MarketActivityStageStateNew.GOTAWARD;
        }
        int type = m_Settings.GetInt(s, "type", 1);
        if (type == (int)ActivityTypeNew.LEVELUP && param != string.Empty && role.m_Level >= int.Parse(param))
        {
            return MarketActivityStageStateNew.FINISHED;
        }
        if (type == (int)ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING && param != string.Empty)
        {
            string[] range = param.Split('-');
            int rank = ByLevel().IndexOf(role) + 1;
            if (rank >= int.Parse(range[0]) && rank <= int.Parse(range[range.Length - 1]))
            {
                return MarketActivityStageStateNew.FINISHED;
            }
        }
        return MarketActivityStageStateNew.UNFINISHED;
    }

    // SendOpenActivityQueryStateMsg / SendYunYingQueryStateMsg (no body) →
    // RecvOpenActivityStateMsg / RecvYunYingStateMsg: the count; each activity's id, days of
    // purchase and of expense (none counted), and its six stages' states.
    void PrizeStates(Connection conn, ushort request)
    {
        NetMsg.EndUnFormat();
        bool kaifu = request == s_KaiFuQuery;
        string kind = kaifu ? "kaifu" : "yunying";
        ushort id = kaifu ? s_KaiFuState : s_YunYingState;
        Log.Line(conn.m_Name + " <- " + request + (kaifu ? " SendOpenActivityQueryStateMsg" : " SendYunYingQueryStateMsg"));
        List<string> states = new List<string>();
        Ids.Head(id);
        NetMsg.FormatInt(Activities(kind).Length);
        foreach (string a in Activities(kind))
        {
            NetMsg.FormatInt(int.Parse(a));
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            string line = a + ":";
            for (int i = 0; i < Stages; i++)
            {
                MarketActivityStageStateNew state = StageState(conn.m_Role, kind, a, i);
                NetMsg.FormatByte((byte)state);
                line += (int)state;
            }
            states.Add(line);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + (kaifu ? " RecvOpenActivityStateMsg " : " RecvYunYingStateMsg ") + string.Join(" ", states));
    }

    // SendOpenActivityAwardMsg / SendYunYingAwardMsg: activity id, stage. A FINISHED stage gives its
    // prize (item_main id-count ;-list) into the bag, once; RecvOpenActivityAwardMsg /
    // RecvYunYingAwardMsg: activity id, stage, and the result, which the client reads as taken (1:
    // the stage is shown as taken) or not (0).
    void ClaimPrize(Connection conn, ushort request)
    {
        int a = NetMsg.UnFormatInt();
        byte stage = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        bool kaifu = request == s_KaiFuClaim;
        string kind = kaifu ? "kaifu" : "yunying";
        Role role = conn.m_Role;
        bool gives = Array.IndexOf(Activities(kind), a.ToString()) >= 0 && stage < Stages
            && StageState(role, kind, a.ToString(), stage) == MarketActivityStageStateNew.FINISHED;
        string prize = gives ? m_Settings.Get(kind + a, "stage" + stage) : string.Empty;
        Log.Line(conn.m_Name + " <- " + request + (kaifu ? " SendOpenActivityAwardMsg" : " SendYunYingAwardMsg") + " activity " + a + " stage " + stage
            + (gives ? ", prize " + prize : ", not finished or taken already"));
        if (gives)
        {
            role.m_Taken.Add(kind + ":" + a + ":" + stage);
            string[] p = prize.Split(new char[] { '-', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i + 1 < p.Length; i += 2)
            {
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(p[i]), int.Parse(p[i + 1])));
            }
        }
        ushort id = kaifu ? s_KaiFuAward : s_YunYingAward;
        Ids.Head(id);
        NetMsg.FormatInt(a);
        NetMsg.FormatByte(stage);
        NetMsg.FormatByte((byte)(gives ? 1 : 0));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + (kaifu ? " RecvOpenActivityAwardMsg" : " RecvYunYingAwardMsg") + " activity " + a + " stage " + stage + " result " + (gives ? 1 : 0));
    }

    // The prizes of the series' days ([westwalk] day1, day2, ...: item_main id:count ;-list).
    List<string> SeriesDays()
    {
        List<string> days = new List<string>();
        while (m_Settings.Get("westwalk", "day" + (days.Count + 1)) != string.Empty)
        {
            days.Add(m_Settings.Get("westwalk", "day" + (days.Count + 1)));
        }
        return days;
    }

    // RecvSERIESLOGINSTATE.UnFomatMsg: the days logged in a row, the count of days, each day's
    // taken (1) or not, its count of prizes and each prize's item id and count.
    void SendSeries(Connection conn, Role role)
    {
        List<string> days = SeriesDays();
        Ids.Head(s_SeriesState);
        NetMsg.FormatByte((byte)role.m_SeriesDays);
        NetMsg.FormatByte((byte)days.Count);
        for (int i = 0; i < days.Count; i++)
        {
            NetMsg.FormatByte((byte)(role.m_SeriesTaken.Contains(i + 1) ? 1 : 0));
            string[] prizes = days[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            NetMsg.FormatByte((byte)prizes.Length);
            foreach (string prize in prizes)
            {
                string[] f = prize.Split(':');
                NetMsg.FormatInt(int.Parse(f[0]));
                NetMsg.FormatInt(int.Parse(f[1]));
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_SeriesState + " RecvSERIESLOGINSTATE days in a row " + role.m_SeriesDays + " of " + days.Count + ", taken " + string.Join(",", role.m_SeriesTaken));
    }

    // SendREQUESTSERIESLOGINSTATE (no body), SendGETSERIESLOGINAWARD (the day, from 1): a day of the
    // series reached and not taken gives its prizes into the bag; the state either way.
    void Series(Connection conn, ushort request)
    {
        Role role = conn.m_Role;
        if (request == s_SeriesQuery)
        {
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + request + " SendREQUESTSERIESLOGINSTATE");
        }
        else
        {
            int day = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            List<string> days = SeriesDays();
            bool gives = day >= 1 && day <= days.Count && day <= role.m_SeriesDays && !role.m_SeriesTaken.Contains(day);
            Log.Line(conn.m_Name + " <- " + request + " SendGETSERIESLOGINAWARD day " + day + (gives ? ", prize " + days[day - 1] : ", not reached or taken already"));
            if (gives)
            {
                role.m_SeriesTaken.Add(day);
                foreach (string prize in days[day - 1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] f = prize.Split(':');
                    SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(f[0]), int.Parse(f[1])));
                }
            }
        }
        SendSeries(conn, role);
    }

    // ExchangeMsg.FomatMsg: the code. A code of [giftcode] (the code = its prizes, item_main
    // id:count ;-list) not used by the role gives its prizes into the bag; the answer, ExchangeMsg
    // with one byte (GET_CDKEY_REWARD_ERROR_TYPE, internal to the client): 0 taken (SUC), 1 used
    // already (HAVEGET), 2 no such code (INVAL).
    void GiftCode(Connection conn)
    {
        string code = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string prizes = m_Settings.Get("giftcode", code);
        byte result = (byte)(prizes == string.Empty ? 2 : role.m_Codes.Contains(code) ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + s_GiftCode + " ExchangeMsg code " + code + (result == 0 ? ", prize " + prizes : string.Empty));
        if (result == 0)
        {
            role.m_Codes.Add(code);
            foreach (string prize in prizes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = prize.Split(':');
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(f[0]), int.Parse(f[1])));
            }
        }
        Ids.Head(s_GiftCode);
        NetMsg.FormatByte(result);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_GiftCode + " ExchangeMsg result " + (result == 0 ? "taken" : result == 1 ? "used already" : "no such code"));
    }

    // RecvWishPartnerMsg.UnFomatMsg: the partner a full wish pool gives; RecvTenWishRemainTimeMsg:
    // the seconds until the ten wishes are free.
    void SendWishPartner(Connection conn, Role role)
    {
        Ids.Head(s_WishPartner);
        NetMsg.FormatInt(m_Settings.GetInt("wish", "partner", 0));
        conn.Send(NetMsg.EndFormat());
        int seconds = Math.Max(0, (int)Math.Ceiling((role.m_TenWishFree - DateTime.Now).TotalSeconds));
        Ids.Head(s_WishTen);
        NetMsg.FormatInt(seconds);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_WishPartner + " RecvWishPartnerMsg partner " + m_Settings.Get("wish", "partner") + ", " + s_WishTen + " RecvTenWishRemainTimeMsg " + seconds + " s");
    }

    // SendNM_QUE_WISH_PARTNER.FomatMsg: the kind (GAME_SIG), the count (1 or 10). Ten wishes
    // before their free time cost globalconf guanYinDaDianPrice yuanbao (refused without it), and
    // make the next ten free after [wish] tentime seconds. RecvLingQiMsg: the count, the lingqi
    // after each wish.
    void Wish(Connection conn)
    {
        byte kind = NetMsg.UnFormatByte();
        int count = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        bool ten = count == 10;
        int cost = ten && DateTime.Now < role.m_TenWishFree ? int.Parse(m_Settings.ReadTable("globalconf").GetIniData("guanYinDaDianPrice", "Value")) : 0;
        bool can = (count == 1 || ten) && role.m_YuanBao >= cost;
        Log.Line(conn.m_Name + " <- " + s_Wish + " SendNM_QUE_WISH_PARTNER kind " + kind + " count " + count + " cost " + cost + (can ? string.Empty : ", too little yuanbao, not served"));
        if (!can)
        {
            return;
        }
        if (cost > 0)
        {
            role.m_YuanBao -= cost;
            SendMoney(conn, role);
        }
        if (ten)
        {
            role.m_TenWishFree = DateTime.Now.AddSeconds(m_Settings.GetInt("wish", "tentime", 0));
            SendWishPartner(conn, role);
        }
        int partner = m_Settings.GetInt("wish", "partner", 0);
        List<int> values = new List<int>();
        for (int i = 0; i < count; i++)
        {
            role.m_WishLingqi = Math.Min(100, role.m_WishLingqi + m_Settings.GetInt("wish", "step", 10));
            values.Add(role.m_WishLingqi);
            if (role.m_WishLingqi == 100)
            {
                int souls;
                role.m_Souls.TryGetValue(partner, out souls);
                role.m_Souls[partner] = souls + m_Settings.GetInt("wish", "souls", 1);
                SendGeneral(conn, role, 0, partner);
                role.m_WishLingqi = 0;
            }
        }
        Ids.Head(s_WishLingqi);
        NetMsg.FormatInt(values.Count);
        foreach (int v in values)
        {
            NetMsg.FormatInt(v);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_WishLingqi + " RecvLingQiMsg " + string.Join(",", values));
    }
}
