// Stand-in for the game's gateway, the character jobs. Soul training: the login reward's
// query (SeReNM_LOGIN_REWARD, code 0) is answered with the day's reward ([role] loginreward), which
// opens its board, and code 1 (the board's take button, the money tree) puts it into the bag once
// a day; SeReNM_SOUL_COUNT with the training level and lingqi ([role] lingqi): code 1
// raises the level for [soul] tisheng of lingqi, code 2 at level 7 gives [soul] gives of
// souls (RecvUpdateSoulMsg) and starts again at 0. The barracks: on entering, a role of [role]
// barracksopen's level or more that has joined none is asked to choose (RecvOpenBarracksMsg);
// SendJoinBarracksMsg joins the race asked for, or for 0 the race with the fewest roles
// (RecvJoinBarracksMsg), and is refused to a role that has joined one. Helper partners: the list
// (SendApplyHelpfulPartnerListMsg) is the other roles of the server that have partners, each with
// its lineup (RecvHelpfulPartnerListMsg); the choice (SendChooseHelpfulPartnerMsg) is kept for the
// next dungeon (RecvHelpfulPartnerChooseResMsg), and a hell joined (GatewayEvents.cs) brings it
// along (RecvHelpfulPartnerInfoMsg). The seven stars: on entering
// (RecvBeiDouQiXingInfoMsg); a star unlocked (SeReBeiDouQiXingUnlockMsg) or its exclusive partner
// refreshed (SeReBeiDouQiXingRefreshPartnerMsg) for its price (StarPrice) is answered with the
// star's exclusive partner, one of the role's partners in turn; a partner of the role put on an unlocked star, or taken off it
// (SeReBeiDouQiXingChangePartnerMsg), with the partner now on it.
using System;
using GCGame.Table;

public partial class Gateway
{
    static readonly ushort s_StarInfo = new RecvBeiDouQiXingInfoMsg().m_ID;
    static readonly ushort s_StarChange = new SeReBeiDouQiXingChangePartnerMsg().m_ID;
    static readonly ushort s_StarRefresh = new SeReBeiDouQiXingRefreshPartnerMsg().m_ID;
    static readonly ushort s_StarUnlock = new SeReBeiDouQiXingUnlockMsg().m_ID;
    static readonly ushort s_LoginReward = new SeReNM_LOGIN_REWARD().m_ID;
    static readonly ushort s_SoulCount = new SeReNM_SOUL_COUNT().m_ID;
    static readonly ushort s_UpdateSoul = new RecvUpdateSoulMsg().m_ID;
    static readonly ushort s_OpenBarracks = new RecvOpenBarracksMsg().m_ID;
    static readonly ushort s_JoinBarracks = new SendJoinBarracksMsg().m_ID;
    static readonly ushort s_JoinedBarracks = new RecvJoinBarracksMsg().m_ID;
    static readonly ushort s_HelperList = new SendApplyHelpfulPartnerListMsg().m_ID;
    static readonly ushort s_HelperChoose = new SendChooseHelpfulPartnerMsg().m_ID;

    // What the gateway sends of these jobs on entering.
    void EnterCharacterHelper(Connection conn, Role role)
    {
        SendStars(conn, role);
        int open = m_Settings.GetInt("role", "barracksopen", 0);
        if (role.m_Barracks == 0 && open > 0 && role.m_Level >= open)
        {
            // RecvOpenBarracksMsg.UnFomatMsg: the role's barracks (0 none)
            Ids.Head(s_OpenBarracks);
            NetMsg.FormatByte(0);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + s_OpenBarracks + " RecvOpenBarracksMsg barracks 0");
        }
    }

    // RecvBeiDouQiXingInfoMsg.UnFomatMsg: seven stars, each its exclusive partner (0 locked), the
    // partner on it (0 none) and its attribute value (none yet).
    static void SendStars(Connection conn, Role role)
    {
        Ids.Head(s_StarInfo);
        for (int i = 0; i < 7; i++)
        {
            NetMsg.FormatInt(role.m_StarExclusive[i]);
            NetMsg.FormatInt(role.m_StarPartner[i]);
            NetMsg.FormatInt(0);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_StarInfo + " RecvBeiDouQiXingInfoMsg exclusive " + string.Join(",", role.m_StarExclusive) + " on " + string.Join(",", role.m_StarPartner));
    }

    // SeReBeiDouQiXingUnlockMsg / SeReBeiDouQiXingRefreshPartnerMsg.FomatMsg: posid. A locked star
    // is unlocked (a star opens only after the ones before it), an unlocked one refreshed: its
    // exclusive partner is the next of the role's partners, from the star's own place in the list.
    // The reply: posid, the exclusive partner.
    void StarExclusive(Connection conn, ushort id)
    {
        int pos = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        bool unlock = id == s_StarUnlock;
        string name = unlock ? "SeReBeiDouQiXingUnlockMsg" : "SeReBeiDouQiXingRefreshPartnerMsg";
        string refused = pos < 0 || pos >= 7 ? "no such star"
            : role.m_Partners.Count == 0 ? "the role has no partners"
            : unlock && role.m_StarExclusive[pos] != 0 ? "the star is unlocked"
            : unlock && pos > 0 && role.m_StarExclusive[pos - 1] == 0 ? "the star before it is locked"
            : !unlock && role.m_StarExclusive[pos] == 0 ? "the star is locked" : null;
        Log.Line(conn.m_Name + " <- " + id + " " + name + " star " + pos + (refused != null ? ", " + refused + ", not served" : string.Empty));
        if (refused != null)
        {
            return;
        }
        if (!StarPrice(conn, role, unlock, pos))
        {
            Log.Line(conn.m_Name + " -> " + id + " " + name + " star " + pos + ": too few items and yuanbao, not served");
            return;
        }
        int next = unlock ? pos : role.m_Partners.IndexOf(role.m_StarExclusive[pos]) + 1;
        role.m_StarExclusive[pos] = role.m_Partners[next % role.m_Partners.Count];
        Ids.Head(id);
        NetMsg.FormatInt(pos);
        NetMsg.FormatInt(role.m_StarExclusive[pos]);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " " + name + " star " + pos + " exclusive partner " + role.m_StarExclusive[pos]);
    }

    // Takes the price of a star, as BeiDouQiXingManager checks it: unlocked, position_info's open_item
    // of globalconf beidoukaiqi's item, or else the items held and the rest of open_cost in yuanbao
    // (an item held counts the globalconf row of its id's yuanbao); refreshed, one of beidoushuaxin's
    // item, or else the yuanbao of its id's globalconf row. The items go from the bag
    // (RecvItemChangeMsg), the yuanbao are told (RecvChangeMoneyMsg); false, and nothing taken, when
    // the role has too little.
    bool StarPrice(Connection conn, Role role, bool unlock, int pos)
    {
        Table stars = m_Settings.ReadTable("position_info");
        int item = Convert.ToInt32(GlobalValue(unlock ? "beidoukaiqi" : "beidoushuaxin"));
        int need = unlock ? Convert.ToInt32(stars.GetIniData(pos.ToString(), "open_item")) : 1;
        int cost = Convert.ToInt32(unlock ? stars.GetIniData(pos.ToString(), "open_cost") : GlobalValue(item.ToString()));
        int worth = unlock ? Convert.ToInt32(GlobalValue(item.ToString())) : 0;
        int held = 0;
        role.m_Bag.FindAll(i => i.m_Id == item).ForEach(i => held += i.m_Count);
        if (held >= need)
        {
            return TakeItems(conn, role, item, need);
        }
        int yuanbao = Math.Max(0, cost - worth * held);
        if (role.m_YuanBao < yuanbao)
        {
            return false;
        }
        TakeItems(conn, role, item, held);
        role.m_YuanBao -= yuanbao;
        SendMoney(conn, role);
        return true;
    }

    // SeReBeiDouQiXingChangePartnerMsg.FomatMsg: posid, partnerid (0 takes the partner off). A
    // partner of the role that is on no star goes on an unlocked star. The reply:
    // posid, the partner on it.
    void StarChange(Connection conn)
    {
        int pos = NetMsg.UnFormatInt();
        int partner = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string refused = pos < 0 || pos >= 7 ? "no such star"
            : role.m_StarExclusive[pos] == 0 ? "the star is locked"
            : partner != 0 && !role.m_Partners.Contains(partner) ? "not a partner of the role"
            : partner != 0 && Array.IndexOf(role.m_StarPartner, partner) >= 0 ? "the partner is on a star" : null;
        Log.Line(conn.m_Name + " <- " + s_StarChange + " SeReBeiDouQiXingChangePartnerMsg star " + pos + " partner " + partner + (refused != null ? ", " + refused + ", not served" : string.Empty));
        if (refused != null)
        {
            return;
        }
        role.m_StarPartner[pos] = partner;
        Ids.Head(s_StarChange);
        NetMsg.FormatInt(pos);
        NetMsg.FormatInt(partner);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_StarChange + " SeReBeiDouQiXingChangePartnerMsg star " + pos + " partner " + partner);
    }

    // SeReNM_LOGIN_REWARD.FomatMsg: errcode (0 asks for the day's reward, 1 takes it: the reward
    // board's take button, the money tree). The reply: errcode (0 a reward waiting, 1 just taken,
    // into the bag, 2 taken already today), the VIP level, then for 0 and 1 four items of [role]
    // loginreward (id, count; 0 none).
    void LoginReward(Connection conn)
    {
        byte code = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Log.Line(conn.m_Name + " <- " + s_LoginReward + " SeReNM_LOGIN_REWARD code " + code + (code > 1 ? ", not served" : string.Empty));
        if (code > 1)
        {
            return;
        }
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        byte reply = role.m_LoginRewardDate == today ? (byte)2 : code;
        string[] items = m_Settings.Get("role", "loginreward").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        if (reply == 1)
        {
            role.m_LoginRewardDate = today;
            foreach (string entry in items)
            {
                string[] idCount = entry.Split(':');
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1])));
            }
        }
        Ids.Head(s_LoginReward);
        NetMsg.FormatByte(reply);
        NetMsg.FormatByte((byte)role.m_Vip);
        for (int i = 0; i < 4 && reply != 2; i++)
        {
            string[] idCount = i < items.Length ? items[i].Split(':') : new string[] { "0", "0" };
            NetMsg.FormatInt(int.Parse(idCount[0]));
            NetMsg.FormatInt(int.Parse(idCount[1]));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_LoginReward + " SeReNM_LOGIN_REWARD code " + reply + (reply != 2 ? " items " + string.Join(";", items) : string.Empty));
    }

    // SeReNM_SOUL_COUNT.FomatMsg: errcode, 0 asks, 1 raises the training level, 2 takes the
    // trained general at level 7. The reply: errcode (1 raised, 0 otherwise), the level and the
    // lingqi left. Raising takes [soul] tisheng's lingqi of the level (refused when short); taking
    // gives [soul] gives of souls (RecvUpdateSoulMsg: guid, the souls now), and the level starts at
    // 0 again.
    void SoulCount(Connection conn)
    {
        byte code = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string[] costs = m_Settings.Get("soul", "tisheng").Split(',');
        byte reply = 0;
        string done = "asked";
        if (code == 1 && role.m_SoulLevel < 7 && role.m_Lingqi >= int.Parse(costs[role.m_SoulLevel]))
        {
            role.m_Lingqi -= int.Parse(costs[role.m_SoulLevel]);
            role.m_SoulLevel++;
            reply = 1;
            done = "raised";
        }
        else if (code == 2 && role.m_SoulLevel == 7)
        {
            role.m_SoulLevel = 0;
            role.m_Soul += m_Settings.GetInt("soul", "gives", 0);
            done = "taken";
        }
        else if (code != 0)
        {
            done = "refused";
        }
        Log.Line(conn.m_Name + " <- " + s_SoulCount + " SeReNM_SOUL_COUNT code " + code + ", " + done);
        Ids.Head(s_SoulCount);
        NetMsg.FormatByte(reply);
        NetMsg.FormatByte((byte)role.m_SoulLevel);
        NetMsg.FormatByte((byte)Math.Min(255, role.m_Lingqi));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_SoulCount + " SeReNM_SOUL_COUNT code " + reply + " level " + role.m_SoulLevel + " lingqi " + role.m_Lingqi);
        if (done == "taken")
        {
            Ids.Head(s_UpdateSoul);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(role.m_Soul);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + s_UpdateSoul + " RecvUpdateSoulMsg souls " + role.m_Soul);
        }
    }

    // SendJoinBarracksMsg.FomatMsg: the race (1..3, 0 a random one: the race with the fewest
    // roles). RecvJoinBarracksMsg.UnFomatMsg: the barracks, the result (0 joined, 1 refused: the
    // role has joined one, or no such race) and the role's yuanbao.
    void JoinBarracks(Connection conn)
    {
        byte race = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        if (race == 0)
        {
            race = 1;
            for (byte r = 2; r <= 3; r++)
            {
                if (State.m_Roles.FindAll(x => x.m_Barracks == r).Count < State.m_Roles.FindAll(x => x.m_Barracks == race).Count)
                {
                    race = r;
                }
            }
        }
        byte res = (byte)(role.m_Barracks != 0 || race > 3 ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + s_JoinBarracks + " SendJoinBarracksMsg race " + race + (res != 0 ? ", refused: the role is in barracks " + role.m_Barracks : string.Empty));
        if (res == 0)
        {
            role.m_Barracks = race;
        }
        Ids.Head(s_JoinedBarracks);
        NetMsg.FormatByte((byte)role.m_Barracks);
        NetMsg.FormatByte(res);
        NetMsg.FormatInt(role.m_YuanBao);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + s_JoinedBarracks + " RecvJoinBarracksMsg barracks " + role.m_Barracks + " result " + res);
    }

    // The roles that may lend a partner: the other roles of this role's server that have partners,
    // seven at most (HelpfulPartnerData.m_defaultSpcCount rows).
    static System.Collections.Generic.List<Role> Helpers(Role role)
    {
        System.Collections.Generic.List<Role> helpers = State.m_Roles.FindAll(r => r != role && r.m_ServerId == role.m_ServerId && r.m_Partners.Count > 0);
        return helpers.GetRange(0, Math.Min(7, helpers.Count));
    }

    // RecvHelpfulPartnerListMsg.UnFomatMsg: the count of roles; each its guid, name, the count of
    // its lineup's partners (its first four) and each one's general id and level (the role's).
    void HelperList(Connection conn)
    {
        NetMsg.EndUnFormat();
        System.Collections.Generic.List<Role> helpers = Helpers(conn.m_Role);
        Log.Line(conn.m_Name + " <- " + s_HelperList + " SendApplyHelpfulPartnerListMsg");
        Ids.Head(new RecvHelpfulPartnerListMsg().m_ID);
        NetMsg.FormatByte((byte)helpers.Count);
        foreach (Role helper in helpers)
        {
            NetMsg.FormatInt64(helper.m_Id);
            NetMsg.FormatString(helper.m_Name);
            int count = Math.Min(4, helper.m_Partners.Count);
            NetMsg.FormatByte((byte)count);
            for (int i = 0; i < count; i++)
            {
                NetMsg.FormatInt(helper.m_Partners[i]);
                NetMsg.FormatInt(helper.m_Level);
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvHelpfulPartnerListMsg().m_ID + " RecvHelpfulPartnerListMsg " + string.Join(", ", helpers.ConvertAll(h => h.m_Name + " " + string.Join(";", h.m_Partners.GetRange(0, Math.Min(4, h.m_Partners.Count))))));
    }

    // SendChooseHelpfulPartnerMsg.FomatMsg: the master's guid, the partner's general id, the
    // dungeon's map type. RecvHelpfulPartnerChooseResMsg.UnFomatMsg: 0 chosen, 3 no such partner
    // in that role's lineup.
    void HelperChoose(Connection conn)
    {
        long master = NetMsg.UnFormatInt64();
        int partner = NetMsg.UnFormatInt();
        int type = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role helper = Helpers(conn.m_Role).Find(r => r.m_Id == master);
        byte err = (byte)(helper != null && helper.m_Partners.IndexOf(partner) >= 0 && helper.m_Partners.IndexOf(partner) < 4 ? 0 : 3);
        conn.m_Role.m_HelperMaster = err == 0 ? master : 0;
        conn.m_Role.m_HelperPartner = err == 0 ? partner : 0;
        Log.Line(conn.m_Name + " <- " + s_HelperChoose + " SendChooseHelpfulPartnerMsg master " + master + " partner " + partner + " map type " + type);
        ushort id = new RecvHelpfulPartnerChooseResMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvHelpfulPartnerChooseResMsg " + err);
    }

    // A hell joined (GatewayEvents.cs: HellJoin) or the dan house entered (GatewayArena.cs:
    // DanChallenge) has the helper partner the role chose before
    // (RecvHelpfulPartnerInfoMsg: the master's guid, the partner's guid, its general id; 0 none, as
    // -1 keeps the partner bar waiting for a helper).
    void SendHelperPartner(Connection conn, Role role)
    {
        Role helper = State.FindRole(role.m_HelperMaster);
        int index = helper != null ? helper.m_Partners.IndexOf(role.m_HelperPartner) : -1;
        ushort id = new RecvHelpfulPartnerInfoMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt64(index >= 0 ? helper.m_Id : 0);
        NetMsg.FormatInt64(index >= 0 ? helper.m_Id * 1000 + index + 1 : 0);
        NetMsg.FormatInt(index >= 0 ? role.m_HelperPartner : 0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvHelpfulPartnerInfoMsg " + (index >= 0 ? "partner " + role.m_HelperPartner + " of " + helper.m_Name : "none"));
        role.m_HelperMaster = 0;
        role.m_HelperPartner = 0;
    }
}
