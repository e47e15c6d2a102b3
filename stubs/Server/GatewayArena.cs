// Stand-in for the game's gateway, the arena jobs. Duels: a challenge (SendApplyChallengeMsg)
// of a named player goes to that player if it is in the game on the same server and has not
// refused challenges for the day (RecvNewChallengeMsg type 1); a challenge of the whole server goes
// to every player there (type 0). The challenged player's answer (SendAcceptChallengeMsg) takes
// both into the arena ([duel] map) with its countdown (RecvChallengeEnterCDMsg); the others of a
// server challenge drop its button (RecvChallengeQuitMsg). When [duel] time has passed after the
// countdown, the side with more fighters on the field (the role and the partners it summoned
// there) wins, the higher level at a tie, else the challenged: each side is told
// (RecvChallengeOverMsg, the winner with [duel] money of gold, RecvChangeMoneyMsg), and the server
// is told of the challenge and its result (RecvChallengeNoticeMsg). Leaving the result
// (SendChallengeExitMsg) goes back to the map the role came from; SendRejectTodayChallengeMsg
// refuses challenges for the rest of the day. Athletics: on a map whose client scene is an
// athletics base (globalconf baseList) the client is told the wait to its next challenge
// (RecvAthleticRemainTime), the ranking (RecvAthleticRankListMsg) and the first three
// (RecvAthleticModelDataMsg); a challenge of a player ranked above (SendNM_APPLY_CHALLENGEOFFLINE)
// is fought offline in [athletics] map with the rival there (RecvPlayerEnterMsg): the bigger
// lineup wins, and the winner takes the better rank; SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg
// ends the wait for gold. The yuanqi shop (SendBuyShopGoodsMsg of a shop row of tag 8) sells for
// the role's yuanqi (RecvBuyShopGoodsMsg, RecvChangeMoneyMsg, told on entering too). The dan-house
// guard: once a scene is loaded, its state (RecvDanGuardStateMsg: tries, stages, buff, sweep); the
// double award (SeReDanGuardBuffMsg), a sweep (SeReDanGuardSweepMsg, the state again when its time
// is over), finishing it at once (SeReDanGuardFinishSweepMsg) and its prize
// (SeReDanGuardSweepAwardMsg), each answered with its result and the state; a challenge
// (SeReDanGuardChallengeMsg) enters the dan house ([danguard] map) at the run's stage, whose
// monsters killed pass it (the state again, and the next stage for the prepare board:
// RecvDanGuardPrepareMsg, told again when a supply is bought, SendDanGuardSupplyMsg).
// The sea market: once a scene is loaded, the day's sign-in to each activity (its reward to the
// bag), the activities (RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg) and their state
// (RecvNM_PLAYER_SEAMARKETACTIVITYSTATE); a make-up day (SeRecvNM_ASKBUY_SEAMARKETACTIVITY).
using System;
using System.Collections.Generic;

/// <summary>
/// A duel: its two roles, the partners each summoned in the arena, the map each came from.
/// </summary>
public class Duel
{
    public Role m_Challenger;
    public Role m_Challenged;
    public byte m_Type;
    // An athletics fight: the challenged role fights offline with its lineup.
    public bool m_Offline;
    public List<long> m_Summoned = new List<long>();
    public System.Threading.Timer m_Timer;
}

public partial class Gateway
{
    static readonly ushort s_ApplyChallenge = new SendApplyChallengeMsg().m_ID;
    static readonly ushort s_AcceptChallenge = new SendAcceptChallengeMsg().m_ID;
    static readonly ushort s_RejectToday = new SendRejectTodayChallengeMsg().m_ID;
    static readonly ushort s_ChallengeExit = new SendChallengeExitMsg().m_ID;
    static readonly ushort s_BuyGoods = new SendBuyShopGoodsMsg().m_ID;
    static readonly ushort s_OfflineChallenge = new SendNM_APPLY_CHALLENGEOFFLINE().m_ID;
    static readonly ushort s_DanBuff = new SeReDanGuardBuffMsg().m_ID;
    static readonly ushort s_DanSweep = new SeReDanGuardSweepMsg().m_ID;
    static readonly ushort s_DanFinish = new SeReDanGuardFinishSweepMsg().m_ID;
    static readonly ushort s_DanAward = new SeReDanGuardSweepAwardMsg().m_ID;
    static readonly ushort s_DanChallenge = new SeReDanGuardChallengeMsg().m_ID;
    static readonly ushort s_DanSupply = new SendDanGuardSupplyMsg().m_ID;
    static readonly ushort s_LoadSceneState = new SendNM_DOWNLOAD_APP_LOADSCENESTATE().m_ID;
    static readonly ushort s_SeaBuy = new SeRecvNM_ASKBUY_SEAMARKETACTIVITY().m_ID;
    static readonly ushort s_QueryRefreshTime = new SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg().m_ID;

    // The challenges asked and not yet answered: the challenger's role id to the challenge.
    static Dictionary<long, Duel> s_Challenges = new Dictionary<long, Duel>();
    // The timer of each role's dan-house sweep, kept while it runs.
    static Dictionary<long, System.Threading.Timer> s_SweepTimers = new Dictionary<long, System.Threading.Timer>();

    // SendApplyChallengeMsg.FomatMsg: type (1 a player, 0 the server), guid, name. A player is
    // found by guid, else by name, among the roles in the game on the challenger's server.
    void ApplyChallenge(Connection conn)
    {
        byte type = NetMsg.UnFormatByte();
        long guid = NetMsg.UnFormatInt64();
        string name = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        List<Role> online = State.m_Roles.FindAll(r => r != role && r.m_Gateway != null && r.m_ServerId == role.m_ServerId);
        Role target = type == 0 ? null : online.Find(r => guid != 0 ? r.m_Id == guid : string.Equals(r.m_Name, name, StringComparison.OrdinalIgnoreCase));
        string refused = type != 0 && target == null ? "no such player in the game"
            : target != null && target.m_RejectDay == DateTime.Now.ToString("yyyy-MM-dd") ? "the player refuses challenges today"
            : target != null && target.m_Duel != null ? "the player is in a duel"
            : role.m_Duel != null ? "the role is in a duel" : null;
        Log.Line(conn.m_Name + " <- " + s_ApplyChallenge + " SendApplyChallengeMsg type " + type + " guid " + guid + " name '" + name + "'" + (refused != null ? ", " + refused + ", not served" : string.Empty));
        if (refused != null)
        {
            return;
        }
        Duel duel = new Duel();
        duel.m_Challenger = role;
        duel.m_Challenged = target;
        duel.m_Type = type;
        s_Challenges[role.m_Id] = duel;
        // RecvNewChallengeMsg.UnFomatMsg: type, the challenger's guid and name
        List<Role> told = type == 0 ? online : new List<Role> { target };
        if (type == 0)
        {
            told.Add(role);
        }
        foreach (Role to in told)
        {
            Ids.Head(new RecvNewChallengeMsg().m_ID);
            NetMsg.FormatByte(type);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatString(role.m_Name);
            to.m_Gateway.Send(NetMsg.EndFormat());
            Log.Line(to.m_Gateway.m_Name + " -> " + new RecvNewChallengeMsg().m_ID + " RecvNewChallengeMsg type " + type + " from " + role.m_Name);
        }
    }

    // SendAcceptChallengeMsg.FomatMsg: type, the challenger's guid, the answer (ACCEPT_BTN_TAG: 0
    // accept, 1 refuse).
    void AcceptChallenge(Connection conn)
    {
        byte type = NetMsg.UnFormatByte();
        long guid = NetMsg.UnFormatInt64();
        byte res = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Duel duel;
        s_Challenges.TryGetValue(guid, out duel);
        string refused = duel == null ? "no such challenge"
            : duel.m_Type != 0 && duel.m_Challenged != role ? "not the one challenged"
            : duel.m_Challenger == role ? "the role's own challenge"
            : duel.m_Challenger.m_Gateway == null || duel.m_Challenger.m_Duel != null || role.m_Duel != null ? "the challenger or the role is not free" : null;
        Log.Line(conn.m_Name + " <- " + s_AcceptChallenge + " SendAcceptChallengeMsg type " + type + " from " + guid + (res == 0 ? " accepted" : " refused") + (refused != null ? ", " + refused + ", not served" : string.Empty));
        if (refused != null || res != 0)
        {
            if (duel != null && duel.m_Type != 0)
            {
                s_Challenges.Remove(guid);
            }
            return;
        }
        s_Challenges.Remove(guid);
        duel.m_Challenged = role;
        if (duel.m_Type == 0)
        {
            // RecvChallengeQuitMsg.UnFomatMsg: the challenger's guid, whose button goes
            foreach (Role other in State.m_Roles.FindAll(r => r != role && r != duel.m_Challenger && r.m_Gateway != null && r.m_ServerId == role.m_ServerId))
            {
                Ids.Head(new RecvChallengeQuitMsg().m_ID);
                NetMsg.FormatInt64(guid);
                other.m_Gateway.Send(NetMsg.EndFormat());
                Log.Line(other.m_Gateway.m_Name + " -> " + new RecvChallengeQuitMsg().m_ID + " RecvChallengeQuitMsg " + guid);
            }
        }
        ChallengeNotice(role, 0, duel);
        int cd = m_Settings.GetInt("duel", "cd", 3);
        foreach (Role fighter in new Role[] { duel.m_Challenger, role })
        {
            fighter.m_Duel = duel;
            fighter.m_DuelFrom = fighter.m_MapId;
            fighter.m_MapId = m_Settings.GetInt("duel", "map", 9201);
            EnterMap(fighter.m_Gateway, fighter, 0);
            // RecvChallengeEnterCDMsg.UnFomatMsg: the countdown's seconds
            Ids.Head(new RecvChallengeEnterCDMsg().m_ID);
            NetMsg.FormatInt(cd);
            fighter.m_Gateway.Send(NetMsg.EndFormat());
            Log.Line(fighter.m_Gateway.m_Name + " -> " + new RecvChallengeEnterCDMsg().m_ID + " RecvChallengeEnterCDMsg cd " + cd);
        }
        duel.m_Timer = new System.Threading.Timer(x => { lock (State.m_Lock) DuelOver(duel); }, null, (cd + m_Settings.GetInt("duel", "time", 5)) * 1000, System.Threading.Timeout.Infinite);
    }

    // A partner summoned in the arena fights for its side.
    void DuelSummon(Role role, long guid)
    {
        long index = guid - role.m_Id * 1000 - 1;
        if (role.m_Duel != null && !role.m_Duel.m_Summoned.Contains(guid) && index >= 0 && index < Math.Min(4, role.m_Partners.Count))
        {
            role.m_Duel.m_Summoned.Add(guid);
        }
    }

    // The time is up: each side's fighters are the role and the partners it summoned.
    // RecvChallengeOverMsg.UnFomatMsg: the result (NM_ChallengeCmd.CHALLENGE_GAMEOVER won, one
    // more lost), the gold won.
    void DuelOver(Duel duel)
    {
        Role a = duel.m_Challenger, b = duel.m_Challenged;
        // Offline, each side's lineup fights for it.
        int fightersA = 1 + (duel.m_Offline ? Math.Min(4, a.m_Partners.Count) : duel.m_Summoned.FindAll(g => g / 1000 == a.m_Id).Count);
        int fightersB = 1 + (duel.m_Offline ? Math.Min(4, b.m_Partners.Count) : duel.m_Summoned.FindAll(g => g / 1000 == b.m_Id).Count);
        Role winner = fightersA > fightersB || (fightersA == fightersB && a.m_Level > b.m_Level) ? a : b;
        int money = duel.m_Offline ? 0 : m_Settings.GetInt("duel", "money", 100);
        winner.m_Gold += money;
        if (duel.m_Offline)
        {
            // The winner of an athletics fight takes the better rank; the challenger waits
            // [athletics] cooldown seconds for its next one.
            if (winner == a)
            {
                int rank = a.m_AthleticsRank;
                a.m_AthleticsRank = b.m_AthleticsRank;
                b.m_AthleticsRank = rank;
            }
            a.m_AthleticsReady = DateTime.Now.AddSeconds(m_Settings.GetInt("athletics", "cooldown", 60)).Ticks;
            Log.Line("gateway athletics " + a.m_Name + (winner == a ? " beat " : " lost to ") + b.m_Name + ", fighters " + fightersA + " to " + fightersB + ", rank " + a.m_AthleticsRank);
        }
        if (duel.m_Offline && a.m_Gateway != null)
        {
            SendAthletics(a.m_Gateway, a);
        }
        foreach (Role fighter in new Role[] { a, b })
        {
            if (duel.m_Offline && fighter == b)
            {
                continue;
            }
            fighter.m_Duel = null;
            if (fighter.m_Gateway == null)
            {
                continue;
            }
            Ids.Head(new RecvChallengeOverMsg().m_ID);
            NetMsg.FormatByte((byte)((int)NM_ChallengeCmd.CHALLENGE_GAMEOVER + (fighter == winner ? 0 : 1)));
            NetMsg.FormatInt(fighter == winner ? money : 0);
            fighter.m_Gateway.Send(NetMsg.EndFormat());
            Log.Line(fighter.m_Gateway.m_Name + " -> " + new RecvChallengeOverMsg().m_ID + " RecvChallengeOverMsg " + (fighter == winner ? "won" : "lost") + ", fighters " + fightersA + " to " + fightersB + ", gold " + (fighter == winner ? money : 0));
        }
        if (duel.m_Offline)
        {
            return;
        }
        if (winner.m_Gateway != null)
        {
            SendMoney(winner.m_Gateway, winner, 1);
        }
        ChallengeNotice(b, (byte)(winner == a ? 1 : 2), duel);
    }

    // The athletics ranking of the role's server, the first first; a role not ranked yet takes the
    // place after the last.
    static List<Role> Ranking(Role role)
    {
        List<Role> ranked = State.m_Roles.FindAll(r => r.m_ServerId == role.m_ServerId);
        foreach (Role r in ranked)
        {
            if (r.m_AthleticsRank == 0)
            {
                r.m_AthleticsRank = 1 + ranked.ConvertAll(x => x.m_AthleticsRank).FindAll(x => x > 0).Count;
            }
        }
        ranked.Sort((x, y) => x.m_AthleticsRank.CompareTo(y.m_AthleticsRank));
        return ranked;
    }

    // On a map whose client scene is an athletics base (globalconf baseList), the client is told
    // the time to its next challenge, the ranking and the first three's models.
    void EnterAthleticsBase(Connection conn, Role role)
    {
        int scene = MapInt(role.m_MapId, "instance") != 0 ? MapInt(role.m_MapId, "instance") : role.m_MapId;
        if (Array.IndexOf(m_Settings.ReadTable("globalconf").GetIniData("baseList", "Value").Split(';'), scene.ToString()) >= 0)
        {
            SendAthletics(conn, role);
        }
    }

    // RecvAthleticRemainTime.UnFomatMsg: the seconds to the next challenge. RecvAthleticRankListMsg:
    // the count; each player's guid, name, profession, level, partners (count, general ids), fight
    // power, grade (its rank) and type (AthleticsPlayerType: OWN the role, CAN_FIGHT one ranked
    // above it, CANNOT_FIGHT one below). RecvAthleticModelDataMsg: the count; each of the first three
    // its guid, profession, gender, type (UNUSE: the client decides), grade, name, no equipment,
    // the players it fought (none), its wing (none).
    void SendAthletics(Connection conn, Role role)
    {
        int remain = (int)Math.Max(0, Math.Ceiling((role.m_AthleticsReady - DateTime.Now.Ticks) / (double)TimeSpan.TicksPerSecond));
        ushort id = new RecvAthleticRemainTime().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(remain);
        conn.Send(NetMsg.EndFormat());
        List<Role> ranked = Ranking(role);
        ranked = ranked.GetRange(0, Math.Min(255, ranked.Count));
        id = new RecvAthleticRankListMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte((byte)ranked.Count);
        foreach (Role r in ranked)
        {
            NetMsg.FormatInt64(r.m_Id);
            NetMsg.FormatString(r.m_Name);
            NetMsg.FormatByte((byte)r.m_Prof);
            NetMsg.FormatInt(r.m_Level);
            // The row's partners are items of the general range (710001..719999) that the
            // client shows; the stand-in's partners are outside it, so none is listed.
            NetMsg.FormatByte(0);
            NetMsg.FormatInt(m_Settings.GetInt("role", "power", 0));
            NetMsg.FormatShort((short)r.m_AthleticsRank);
            NetMsg.FormatByte((byte)(r == role ? AthleticsPlayerType.OWN : r.m_AthleticsRank < role.m_AthleticsRank ? AthleticsPlayerType.CAN_FIGHT : AthleticsPlayerType.CANNOT_FIGHT));
        }
        conn.Send(NetMsg.EndFormat());
        List<Role> top = ranked.GetRange(0, Math.Min(3, ranked.Count));
        ushort models = new RecvAthleticModelDataMsg().m_ID;
        Ids.Head(models);
        NetMsg.FormatByte((byte)top.Count);
        foreach (Role r in top)
        {
            NetMsg.FormatInt64(r.m_Id);
            NetMsg.FormatByte((byte)r.m_Prof);
            NetMsg.FormatByte((byte)r.m_Sex);
            NetMsg.FormatInt((int)AthleticsPlayerType.UNUSE);
            NetMsg.FormatShort((short)r.m_AthleticsRank);
            NetMsg.FormatString(r.m_Name);
            NetMsg.FormatShort(0);
            NetMsg.FormatString(string.Empty);
            NetMsg.FormatInt(0);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvAthleticRemainTime().m_ID + " RecvAthleticRemainTime " + remain + ", " + id + " RecvAthleticRankListMsg "
            + string.Join(", ", ranked.ConvertAll(r => r.m_AthleticsRank + " " + r.m_Name)) + ", " + models + " RecvAthleticModelDataMsg " + top.Count);
    }

    // SendNM_APPLY_CHALLENGEOFFLINE.FomatMsg: the guid of a player ranked above the role, fought
    // offline in the athletics arena ([athletics] map) once the role's wait is over.
    void OfflineChallenge(Connection conn)
    {
        long guid = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Role target = Ranking(role).Find(r => r.m_Id == guid);
        string refused = target == null || target == role ? "no such player in the ranking"
            : target.m_AthleticsRank > role.m_AthleticsRank ? "ranked below the role"
            : role.m_AthleticsReady > DateTime.Now.Ticks ? "the role's wait is not over"
            : role.m_Duel != null ? "the role is in a fight" : null;
        Log.Line(conn.m_Name + " <- " + s_OfflineChallenge + " SendNM_APPLY_CHALLENGEOFFLINE " + guid + (refused != null ? ", " + refused + ", not served" : string.Empty));
        if (refused != null)
        {
            return;
        }
        Duel duel = new Duel();
        duel.m_Challenger = role;
        duel.m_Challenged = target;
        duel.m_Offline = true;
        role.m_Duel = duel;
        role.m_DuelFrom = role.m_MapId;
        role.m_MapId = m_Settings.GetInt("athletics", "map", 9202);
        EnterMap(conn, role, 0);
        // the rival, fighting offline
        SendPlayer(conn, target);
        int cd = m_Settings.GetInt("duel", "cd", 3);
        Ids.Head(new RecvChallengeEnterCDMsg().m_ID);
        NetMsg.FormatInt(cd);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvChallengeEnterCDMsg().m_ID + " RecvChallengeEnterCDMsg cd " + cd);
        duel.m_Timer = new System.Threading.Timer(x => { lock (State.m_Lock) DuelOver(duel); }, null, (cd + m_Settings.GetInt("athletics", "time", 3)) * 1000, System.Threading.Timeout.Infinite);
    }

    // SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg: the role's wait for its next challenge is
    // ended for one item of globalconf LiXianLengQue's Description, or else its Value of gold.
    void QueryRefreshTime(Connection conn)
    {
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        GCGame.Table.Table conf = m_Settings.ReadTable("globalconf");
        int item = int.Parse(Or(conf.GetIniData("LiXianLengQue", "Description"), "0"));
        int cost = int.Parse(Or(conf.GetIniData("LiXianLengQue", "Value"), "0"));
        RoleItem held = role.m_Bag.Find(i => i.m_Id == item && item != 0);
        string refused = role.m_AthleticsReady <= DateTime.Now.Ticks ? "no wait to end"
            : held == null && role.m_Gold < cost ? "not enough gold" : null;
        Log.Line(conn.m_Name + " <- " + s_QueryRefreshTime + " SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg" + (refused != null ? ", " + refused + ", not served" : held != null ? ", one item " + item : ", " + cost + " gold"));
        if (refused != null)
        {
            return;
        }
        if (held != null)
        {
            held.m_Count--;
            if (held.m_Count == 0)
            {
                role.m_Bag.Remove(held);
            }
            SendItem(conn, eBroadType.WHERE_CARRY, held);
        }
        else
        {
            role.m_Gold -= cost;
            SendMoney(conn, role, 1);
        }
        role.m_AthleticsReady = 0;
        SendAthletics(conn, role);
    }

    // RecvChallengeNoticeMsg.UnFomatMsg: type (0 challenged, 1 the challenger won, 2 it lost), the
    // challenger's name, the challenged one's; to every player of the server in the game.
    static void ChallengeNotice(Role role, byte type, Duel duel)
    {
        foreach (Role to in State.m_Roles.FindAll(r => r.m_Gateway != null && r.m_ServerId == role.m_ServerId))
        {
            Ids.Head(new RecvChallengeNoticeMsg().m_ID);
            NetMsg.FormatByte(type);
            NetMsg.FormatString(duel.m_Challenger.m_Name);
            NetMsg.FormatString(duel.m_Challenged.m_Name);
            to.m_Gateway.Send(NetMsg.EndFormat());
        }
        Log.Line("gateway -> " + new RecvChallengeNoticeMsg().m_ID + " RecvChallengeNoticeMsg type " + type + " " + duel.m_Challenger.m_Name + " / " + duel.m_Challenged.m_Name);
    }

    // SendChallengeExitMsg: the role leaves the arena for the map it came from.
    void ChallengeExit(Connection conn)
    {
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        bool back = role.m_Duel == null && role.m_DuelFrom != 0;
        Log.Line(conn.m_Name + " <- " + s_ChallengeExit + " SendChallengeExitMsg" + (back ? string.Empty : ", not after a duel, not served"));
        if (back)
        {
            role.m_MapId = role.m_DuelFrom;
            role.m_DuelFrom = 0;
            EnterMap(conn, role, 0);
        }
    }

    // SendRejectTodayChallengeMsg.FomatMsg: the role's own guid.
    void RejectToday(Connection conn)
    {
        long guid = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
        conn.m_Role.m_RejectDay = DateTime.Now.ToString("yyyy-MM-dd");
        Log.Line(conn.m_Name + " <- " + s_RejectToday + " SendRejectTodayChallengeMsg " + guid + ", challenges refused today");
    }

    // What the gateway sends of these jobs once the client has loaded a map's scene: the
    // dan-house guard's state (its board, made on it, makes the render camera that the scene's
    // load would take away).
    void LoadedArena(Connection conn, Role role)
    {
        SendDanGuard(conn, role);
        SeaMarket(conn, role);
    }

    // The sea market's activities ([seamarket] activities: the dictionary rows of their titles).
    string[] SeaActivities()
    {
        string[] rows = m_Settings.Get("seamarket", "activities").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        return rows.Length > 3 ? new string[] { rows[0], rows[1], rows[2] } : rows;
    }

    // The next sign-in day of an activity gives its reward ([seamarket] awards).
    void SeaSign(Connection conn, Role role, int index)
    {
        string[] days = m_Settings.Get("seamarket", "awards").Split('|');
        string[] pairs = days[role.m_SeaSigned[index]].Split(new char[] { '-', ';' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i + 1 < pairs.Length; i += 2)
        {
            int id = int.Parse(pairs[i]);
            RoleItem item = role.m_Bag.Find(x => x.m_Id == id) ?? State.AddItem(role.m_Bag, id, 0);
            item.m_Count += int.Parse(pairs[i + 1]);
            SendItem(conn, eBroadType.WHERE_CARRY, item);
        }
        role.m_SeaSigned[index]++;
        Log.Line(conn.m_Name + " sea market activity " + index + " day " + role.m_SeaSigned[index] + " signed: " + days[role.m_SeaSigned[index] - 1]);
    }

    // Once a day the role is signed in to each sea-market activity; then the client is told the
    // activities (RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg: the count; each its id, type, index, price
    // id, title, dates, text, the five days' rewards and a sixth, the make-up cost, a label) and
    // their state (RecvNM_PLAYER_SEAMARKETACTIVITYSTATE: the count; each its id, the make-up day
    // bought (1), the count of days, the five days signed (1) and a sixth).
    void SeaMarket(Connection conn, Role role)
    {
        string[] activities = SeaActivities();
        if (activities.Length == 0)
        {
            return;
        }
        if (role.m_SeaDay != DateTime.Now.ToString("yyyy-MM-dd"))
        {
            role.m_SeaDay = DateTime.Now.ToString("yyyy-MM-dd");
            for (int i = 0; i < activities.Length; i++)
            {
                if (role.m_SeaSigned[i] < 5)
                {
                    SeaSign(conn, role, i);
                }
            }
        }
        GCGame.Table.Table dictionary = m_Settings.ReadTable("dictionary");
        string[] days = m_Settings.Get("seamarket", "awards").Split('|');
        ushort id = new RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(activities.Length);
        for (int i = 0; i < activities.Length; i++)
        {
            NetMsg.FormatInt(i + 1);
            NetMsg.FormatInt(1);
            NetMsg.FormatInt(i);
            NetMsg.FormatInt(0);
            NetMsg.FormatString(dictionary.GetIniData(activities[i], "string"));
            NetMsg.FormatString(m_Settings.Get("seamarket", "begin"));
            NetMsg.FormatString(m_Settings.Get("seamarket", "end"));
            NetMsg.FormatString(m_Settings.Get("seamarket", "text"));
            for (int j = 0; j < 6; j++)
            {
                NetMsg.FormatString(j < 5 && j < days.Length ? days[j] : string.Empty);
                NetMsg.FormatString(string.Empty);
            }
            NetMsg.FormatString(m_Settings.Get("seamarket", "cost"));
            NetMsg.FormatString(string.Empty);
        }
        conn.Send(NetMsg.EndFormat());
        SeaMarketState(conn, role);
        Log.Line(conn.m_Name + " -> " + id + " RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg " + activities.Length + " activities, signed " + string.Join(",", role.m_SeaSigned));
    }

    void SeaMarketState(Connection conn, Role role)
    {
        string[] activities = SeaActivities();
        Ids.Head(new RecvNM_PLAYER_SEAMARKETACTIVITYSTATE().m_ID);
        NetMsg.FormatInt(activities.Length);
        for (int i = 0; i < activities.Length; i++)
        {
            NetMsg.FormatInt(i + 1);
            NetMsg.FormatInt(role.m_SeaNeedle[i] ? 1 : 0);
            NetMsg.FormatInt(5);
            for (int j = 0; j < 6; j++)
            {
                NetMsg.FormatByte((byte)(j < role.m_SeaSigned[i] ? 1 : 0));
            }
        }
        conn.Send(NetMsg.EndFormat());
    }

    // SeRecvNM_ASKBUY_SEAMARKETACTIVITY.FomatMsg: the activity's index. A make-up day (the needle)
    // signs the next day of the activity for [seamarket] cost yuanbao, once. The reply: 0 bought, 1
    // short of yuanbao, 2 bought already or all days signed, 3 no such activity; then the state.
    void SeaMarketBuy(Connection conn)
    {
        byte index = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        int cost = m_Settings.GetInt("seamarket", "cost", 0);
        byte err = (byte)(index >= SeaActivities().Length ? 3 : role.m_SeaNeedle[index] || role.m_SeaSigned[index] >= 5 ? 2 : role.m_YuanBao < cost ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + s_SeaBuy + " SeRecvNM_ASKBUY_SEAMARKETACTIVITY activity " + index + (err == 0 ? ", bought for " + cost + " yuanbao" : ", refused " + err));
        if (err == 0)
        {
            role.m_YuanBao -= cost;
            role.m_SeaNeedle[index] = true;
            SeaSign(conn, role, index);
            SendMoney(conn, role, 1);
            SeaMarketState(conn, role);
        }
        Ids.Head(s_SeaBuy);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_SeaBuy + " SeRecvNM_ASKBUY_SEAMARKETACTIVITY err " + err);
    }

    // The dan-house guard's tries left today ([danguard] times, counted again each day).
    int DanTimes(Role role)
    {
        if (role.m_DanDay != DateTime.Now.ToString("yyyy-MM-dd"))
        {
            role.m_DanDay = DateTime.Now.ToString("yyyy-MM-dd");
            role.m_DanUsed = 0;
        }
        return Math.Max(0, m_Settings.GetInt("danguard", "times", 3) - role.m_DanUsed);
    }

    // RecvDanGuardStateMsg: tries left, best stage of the last run, the stage that can be swept
    // (as the history best), the stage state (0 a run from stage 1, 1 a run under way), the event's
    // level (globalconf DanLuShouWeiLvLimit), the current stage, the stage that can be swept, a stage's finishing
    // cost, the buff's cost, the VIP level of a free finish, the buff, the sweep's state, its first
    // and last stage, its seconds left and in all. A sweep whose time is over is done.
    void SendDanGuard(Connection conn, Role role)
    {
        if (role.m_DanSweep == 1 && role.m_DanSweepDone <= DateTime.Now.Ticks)
        {
            role.m_DanSweep = 2;
        }
        int stageTime = m_Settings.GetInt("danguard", "stagetime", 30);
        int remain = role.m_DanSweep == 1 ? (int)Math.Ceiling((role.m_DanSweepDone - DateTime.Now.Ticks) / (double)TimeSpan.TicksPerSecond) : 0;
        ushort id = new RecvDanGuardStateMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(DanTimes(role));
        NetMsg.FormatInt(role.m_DanBest);
        NetMsg.FormatInt(role.m_DanPass);
        NetMsg.FormatByte((byte)(role.m_DanStage > 0 ? 1 : 0));
        NetMsg.FormatInt(int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("DanLuShouWeiLvLimit", "Value"), "0")));
        NetMsg.FormatInt(Math.Max(1, role.m_DanStage));
        NetMsg.FormatInt(role.m_DanPass);
        NetMsg.FormatInt(m_Settings.GetInt("danguard", "passcost", 5));
        NetMsg.FormatInt(m_Settings.GetInt("danguard", "buffcost", 20));
        NetMsg.FormatInt(m_Settings.GetInt("danguard", "vippass", 5));
        NetMsg.FormatByte((byte)(role.m_DanBuff ? 1 : 0));
        NetMsg.FormatByte(role.m_DanSweep);
        NetMsg.FormatInt(1);
        NetMsg.FormatInt(role.m_DanSweep != 0 ? role.m_DanSweepEnd : role.m_DanPass);
        NetMsg.FormatInt(remain);
        NetMsg.FormatInt(role.m_DanSweep != 0 ? role.m_DanSweepEnd * stageTime : 0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvDanGuardStateMsg tries " + DanTimes(role) + " pass " + role.m_DanPass + " best " + role.m_DanBest + " buff " + role.m_DanBuff + " sweep " + role.m_DanSweep + " left " + remain + "s");
    }

    // The dan-house guard's requests, each its own reply (a result byte). The buff
    // (SeReDanGuardBuffMsg: 0 bought, 1 short of yuanbao, 2 had) costs [danguard] buffcost. A sweep
    // (SeReDanGuardSweepMsg: 0 begun, 1 no tries, 2 no stage to sweep) takes a try and sweeps the
    // stages to the one that can be swept, [danguard] stagetime each. Finishing it now
    // (SeReDanGuardFinishSweepMsg: 0 done, 1 short of yuanbao, 2 not sweeping) costs [danguard]
    // passcost a stage, nothing from VIP [danguard] vippass. The prize of a done sweep
    // (SeReDanGuardSweepAwardMsg: 0 taken, 2 no sweep done) is [danguard] prize for each stage,
    // doubled by the buff, which it uses up. After each, the state (RecvDanGuardStateMsg).
    void DanGuard(Connection conn, ushort id)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        if (role.m_DanSweep == 1 && role.m_DanSweepDone <= DateTime.Now.Ticks)
        {
            role.m_DanSweep = 2;
        }
        byte err;
        string name, done;
        if (id == s_DanBuff)
        {
            name = "SeReDanGuardBuffMsg";
            int cost = m_Settings.GetInt("danguard", "buffcost", 20);
            err = (byte)(role.m_DanBuff ? 2 : role.m_YuanBao < cost ? 1 : 0);
            done = err == 0 ? "bought for " + cost + " yuanbao" : "refused";
            if (err == 0)
            {
                role.m_YuanBao -= cost;
                role.m_DanBuff = true;
            }
        }
        else if (id == s_DanSweep)
        {
            name = "SeReDanGuardSweepMsg";
            err = (byte)(DanTimes(role) <= 0 || role.m_DanSweep != 0 ? 1 : role.m_DanPass <= 0 ? 2 : 0);
            done = err == 0 ? "stages 1 to " + role.m_DanPass : "refused";
            if (err == 0)
            {
                role.m_DanUsed++;
                role.m_DanSweep = 1;
                role.m_DanSweepEnd = role.m_DanPass;
                role.m_DanSweepDone = DateTime.Now.AddSeconds(role.m_DanPass * m_Settings.GetInt("danguard", "stagetime", 30)).Ticks;
                // once the sweep is done, the client is told
                long at = role.m_DanSweepDone;
                s_SweepTimers[role.m_Id] = new System.Threading.Timer(x => { lock (State.m_Lock) if (role.m_DanSweep == 1 && role.m_DanSweepDone == at && role.m_Gateway != null) SendDanGuard(role.m_Gateway, role); },
                    null, role.m_DanPass * m_Settings.GetInt("danguard", "stagetime", 30) * 1000 + 100, System.Threading.Timeout.Infinite);
            }
        }
        else if (id == s_DanFinish)
        {
            name = "SeReDanGuardFinishSweepMsg";
            int cost = role.m_Vip >= m_Settings.GetInt("danguard", "vippass", 5) ? 0 : role.m_DanSweepEnd * m_Settings.GetInt("danguard", "passcost", 5);
            err = (byte)(role.m_DanSweep != 1 ? 2 : role.m_YuanBao < cost ? 1 : 0);
            done = err == 0 ? "for " + cost + " yuanbao" : "refused";
            if (err == 0)
            {
                role.m_YuanBao -= cost;
                role.m_DanSweep = 2;
            }
        }
        else
        {
            name = "SeReDanGuardSweepAwardMsg";
            err = (byte)(role.m_DanSweep != 2 ? 2 : 0);
            done = "refused";
            if (err == 0)
            {
                string[] prize = m_Settings.Get("danguard", "prize").Split(':');
                int count = int.Parse(prize[1]) * role.m_DanSweepEnd * (role.m_DanBuff ? 2 : 1);
                RoleItem item = role.m_Bag.Find(i => i.m_Id == int.Parse(prize[0])) ?? State.AddItem(role.m_Bag, int.Parse(prize[0]), 0);
                item.m_Count += count;
                SendItem(conn, eBroadType.WHERE_CARRY, item);
                done = "item " + prize[0] + " x" + count + " for stages 1 to " + role.m_DanSweepEnd;
                role.m_DanBest = role.m_DanSweepEnd;
                role.m_DanSweep = 0;
                role.m_DanBuff = false;
            }
        }
        Log.Line(conn.m_Name + " <- " + id + " " + name + ", " + done);
        if (err == 0 && id != s_DanSweep && id != s_DanAward)
        {
            SendMoney(conn, role, 1);
        }
        SendDanGuard(conn, role);
        Ids.Head(id);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " " + name + " err " + err);
    }

    // SeReDanGuardChallengeMsg.FomatMsg: a byte (0 from the cover, 1 from the prepare board). A run
    // begins at stage 1 for a try of the day (1 refused: no tries left) and goes on at its stage;
    // the reply (0) and the dan house's map ([danguard] map, its monsters the stage's), with the
    // helper partner chosen before it (RecvHelpfulPartnerInfoMsg).
    void DanChallenge(Connection conn)
    {
        byte from = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        byte err = (byte)(role.m_DanStage == 0 && DanTimes(role) <= 0 ? 1 : 0);
        if (err == 0 && role.m_DanStage == 0)
        {
            role.m_DanUsed++;
            role.m_DanStage = 1;
            role.m_DanSupply = 0;
        }
        Log.Line(conn.m_Name + " <- " + s_DanChallenge + " SeReDanGuardChallengeMsg from " + (from == 0 ? "the cover" : "the prepare board") + (err == 0 ? ", stage " + role.m_DanStage : ", no tries left"));
        Ids.Head(s_DanChallenge);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_DanChallenge + " SeReDanGuardChallengeMsg err " + err);
        if (err != 0)
        {
            return;
        }
        role.m_MapId = m_Settings.GetInt("danguard", "map", 9002);
        EnterMap(conn, role, 0);
        conn.m_DanBegun = from == 1;
        SendHelperPartner(conn, role);
    }

    // SendNM_DOWNLOAD_APP_LOADSCENESTATE.FomatMsg: the role, the level pack downloaded (1). A client
    // sent to a map outside its packed levels (the dan house) shows the download prompt instead of
    // loading the map: once the pack is there, the role enters the map again.
    void LoadSceneState(Connection conn)
    {
        NetMsg.UnFormatInt64();
        byte completed = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + s_LoadSceneState + " SendNM_DOWNLOAD_APP_LOADSCENESTATE completed " + completed + (conn.m_Loading ? ", map " + conn.m_Role.m_MapId + " not loaded yet" : string.Empty));
        if (completed == 1 && conn.m_Loading)
        {
            EnterMap(conn, conn.m_Role, 0);
        }
    }

    // The dan house's monsters all killed, the role passed the run's stage: it is the best of the
    // run and, beyond the stage that can be swept, that stage; the run goes on at the next (the state).
    void DanKill(Connection conn, Role role)
    {
        if (role.m_DanStage == 0 || role.m_MapId != m_Settings.GetInt("danguard", "map", 9002) || MonstersLeft(role.m_MapId) > 0)
        {
            return;
        }
        role.m_DanBest = role.m_DanStage;
        role.m_DanPass = Math.Max(role.m_DanPass, role.m_DanStage);
        role.m_DanStage++;
        Log.Line(conn.m_Name + " dan house stage " + role.m_DanBest + " passed");
        SendDanGuard(conn, role);
        role.m_DanSupply += m_Settings.GetInt("danguard", "supply", 0);
        role.m_DanBought = new bool[3];
        SendDanPrepare(conn, role);
    }

    // RecvDanGuardPrepareMsg: the run's next stage; the life of the dan house (its furnace, the
    // map's NPC) and of the role, and the role's rage, in percent (the stand-in keeps no rage: 0);
    // the supply points left; the slots ([danguard] supplies, supply table rows) and whether each
    // is bought; the waves: the dan house's monsters by id, how many, and whether [danguard] boss.
    void SendDanPrepare(Connection conn, Role role)
    {
        int map = m_Settings.GetInt("danguard", "map", 9002), house = 100;
        string[] supplies = m_Settings.Get("danguard", "supplies").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        List<string> ids = new List<string>(), waves = new List<string>();
        List<int> counts = new List<int>();
        string[] npcs = Npcs(map);
        for (int i = 0; i < npcs.Length; i++)
        {
            string[] f = npcs[i].Split(',');
            int hp;
            if (f[1] != "1")
            {
                house = State.m_NpcHp.TryGetValue(NpcGuid(map, i), out hp) ? hp * 100 / int.Parse(f[3]) : 100;
            }
            else if (ids.Contains(f[0]))
            {
                counts[ids.IndexOf(f[0])]++;
            }
            else
            {
                ids.Add(f[0]);
                counts.Add(1);
            }
        }
        int life = role.m_Hp * 100 / m_Settings.GetInt("role", "hp", 100);
        ushort id = new RecvDanGuardPrepareMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(role.m_DanStage);
        NetMsg.FormatInt(house);
        NetMsg.FormatInt(life);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(role.m_DanSupply);
        NetMsg.FormatByte((byte)Math.Min(3, supplies.Length));
        for (int i = 0; i < supplies.Length && i < 3; i++)
        {
            NetMsg.FormatByte(byte.Parse(supplies[i]));
            NetMsg.FormatByte((byte)(role.m_DanBought[i] ? 1 : 0));
        }
        NetMsg.FormatByte((byte)ids.Count);
        for (int i = 0; i < ids.Count; i++)
        {
            NetMsg.FormatInt(int.Parse(ids[i]));
            NetMsg.FormatInt(counts[i]);
            NetMsg.FormatByte((byte)(ids[i] == m_Settings.Get("danguard", "boss") ? 1 : 0));
            waves.Add(ids[i] + " x" + counts[i] + (ids[i] == m_Settings.Get("danguard", "boss") ? " boss" : string.Empty));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvDanGuardPrepareMsg stage " + role.m_DanStage + " house " + house + "% life " + life + "% rage 0% supply " + role.m_DanSupply
            + " slots " + string.Join(",", supplies) + " bought " + string.Join(",", Array.ConvertAll(role.m_DanBought, b => b ? 1 : 0)) + " waves " + string.Join(",", waves));
    }

    // SendDanGuardSupplyMsg.FomatMsg: the slot. A slot not yet bought for the stage to come costs
    // its supply row's cost of the slot (cost1, cost2, cost3) in supply points; bought or refused,
    // the next stage again (RecvDanGuardPrepareMsg).
    void DanSupply(Connection conn)
    {
        byte slot = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string[] supplies = m_Settings.Get("danguard", "supplies").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        int cost = slot < supplies.Length && slot < 3 ? int.Parse(Or(m_Settings.ReadTable("supply").GetIniData(supplies[slot], "cost" + (slot + 1)), "0")) : 0;
        bool bought = role.m_DanStage > 0 && slot < supplies.Length && slot < 3 && !role.m_DanBought[slot] && role.m_DanSupply >= cost;
        Log.Line(conn.m_Name + " <- " + s_DanSupply + " SendDanGuardSupplyMsg slot " + slot + (bought ? ", supply " + supplies[slot] + " bought for " + cost + " points" : ", refused"));
        if (bought)
        {
            role.m_DanSupply -= cost;
            role.m_DanBought[slot] = true;
        }
        SendDanPrepare(conn, role);
    }

    // SendBuyShopGoodsMsg.FomatMsg: the shop table's row, the goods id, the number. A row of the
    // yuanqi shop (tag 8) is bought with the role's yuanqi: the goods go into the bag
    // (RecvItemChangeMsg), the yuanqi is told (RecvChangeMoneyMsg). RecvBuyShopGoodsMsg.UnFomatMsg:
    // err (0 bought, 14 the bag is full, 1 not enough yuanqi or no such goods).
    void BuyYuanqiGoods(Connection conn, int index, int goods, int num)
    {
        Role role = conn.m_Role;
        GCGame.Table.Table shop = m_Settings.ReadTable("shop");
        string row = index.ToString();
        int price = int.Parse(Or(shop.GetIniData(row, "price"), "0"));
        bool yuanqiShop = shop.GetIniData(row, "tag") == ((int)EMSHOPTAGTYPE.SHOPTAG_YUANQI).ToString() && shop.GetIniData(row, "goodsid") == goods.ToString();
        bool inBag = role.m_Bag.Exists(i => i.m_Id == goods);
        byte err = (byte)(!yuanqiShop || num < 1 || (long)price * num > role.m_YuanQi ? 1
            : !inBag && role.m_Bag.Count >= m_Settings.GetInt("role", "bag", 36) ? 14 : 0);
        Log.Line(conn.m_Name + " <- " + s_BuyGoods + " SendBuyShopGoodsMsg row " + index + " goods " + goods + " x" + num
            + (!yuanqiShop ? ", not goods of the yuanqi shop" : err == 1 ? ", " + price * num + " yuanqi, the role has " + role.m_YuanQi : string.Empty));
        if (err == 0)
        {
            role.m_YuanQi -= price * num;
            RoleItem item = role.m_Bag.Find(i => i.m_Id == goods) ?? State.AddItem(role.m_Bag, goods, 0);
            item.m_Count += num;
            SendItem(conn, eBroadType.WHERE_CARRY, item);
            SendMoney(conn, role, 1);
        }
        ushort id = new RecvBuyShopGoodsMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvBuyShopGoodsMsg err " + err + ", yuanqi " + role.m_YuanQi);
    }
}
