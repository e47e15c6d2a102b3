// Stand-in for the game's gateway, the arena jobs A6-A9. Duels: a challenge (SendApplyChallengeMsg)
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
// refuses challenges for the rest of the day.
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
    public List<long> m_Summoned = new List<long>();
    public System.Threading.Timer m_Timer;
}

public partial class Gateway
{
    static readonly ushort s_ApplyChallenge = new SendApplyChallengeMsg().m_ID;
    static readonly ushort s_AcceptChallenge = new SendAcceptChallengeMsg().m_ID;
    static readonly ushort s_RejectToday = new SendRejectTodayChallengeMsg().m_ID;
    static readonly ushort s_ChallengeExit = new SendChallengeExitMsg().m_ID;

    // The challenges asked and not yet answered: the challenger's role id to the challenge.
    static Dictionary<long, Duel> s_Challenges = new Dictionary<long, Duel>();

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
        int fightersA = 1 + duel.m_Summoned.FindAll(g => g / 1000 == a.m_Id).Count;
        int fightersB = 1 + duel.m_Summoned.FindAll(g => g / 1000 == b.m_Id).Count;
        Role winner = fightersA > fightersB || (fightersA == fightersB && a.m_Level > b.m_Level) ? a : b;
        int money = m_Settings.GetInt("duel", "money", 100);
        winner.m_Gold += money;
        foreach (Role fighter in new Role[] { a, b })
        {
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
        if (winner.m_Gateway != null)
        {
            SendMoney(winner.m_Gateway, winner);
        }
        ChallengeNotice(b, (byte)(winner == a ? 1 : 2), duel);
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

    // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, zhengqi, cense, the recharged money,
    // yuanqi, show the change (1), fame.
    static void SendMoney(Connection conn, Role role)
    {
        ushort id = new RecvChangeMoneyMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(role.m_YuanQi);
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(role.m_Fame);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvChangeMoneyMsg gold " + role.m_Gold + " yuanbao " + role.m_YuanBao + " yuanqi " + role.m_YuanQi);
    }
}
