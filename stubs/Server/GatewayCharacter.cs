// Stand-in for the game's gateway, the character jobs: the wing's rank-up
// (SendWingRankUpMsg: RecvWingRankUpMsg, with RecvChangeMoneyMsg for yuanbao spent), its level-up,
// the infusion (SendWingLevelUpMsg: RecvWingLevelUpMsg) and the partners given to it
// (SendWingYuHuaMsg: RecvWingYuHuaMsg); the dans used leave the bag (RecvItemChangeMsg).
using System;
using System.Collections.Generic;
using GCGame.Table;

public partial class Gateway
{
    // SendWingRankUpMsg.FomatMsg: type (0 one rank dan, 2 ten, 1 yuanbao), item, count.
    // RecvWingRankUpMsg.UnFomatMsg: err (RefineWingResult: 0 the next wing of wing_main reached,
    // 1 blessing gained, 2 not enough yuanbao, 3 not enough dans, 4 the last wing, 5 the wing's level
    // below NeedWingLv), blessing, wing id. Each dan (or the yuanbao of YuanbaoNum) adds
    // [role] wingbless; at BlessingMax the wing is the next row.
    void WingRankUp(Connection conn, Role role, byte type, int itemId, int count)
    {
        Table wings = m_Settings.ReadTable("wing_main");
        string wing = role.m_WingId.ToString();
        int uses = type == 2 ? 10 : 1;
        byte err = 1;
        if (wings.GetIniData(wing, "Name") == string.Empty || wings.GetIniData((role.m_WingId + 1).ToString(), "Name") == string.Empty)
        {
            err = 4;
        }
        else if (role.m_WingLevel < Convert.ToInt32(wings.GetIniData(wing, "NeedWingLv")))
        {
            err = 5;
        }
        else if (type == 1)
        {
            int cost = Convert.ToInt32(wings.GetIniData(wing, "YuanbaoNum"));
            if (role.m_YuanBao < cost)
            {
                err = 2;
            }
            else
            {
                role.m_YuanBao -= cost;
                SendMoney(conn, role);
            }
        }
        else if (!TakeItems(conn, role, Convert.ToInt32(wings.GetIniData(wing, "Item2")), uses * Convert.ToInt32(wings.GetIniData(wing, "ItemNum2"))))
        {
            err = 3;
        }
        if (err == 1)
        {
            role.m_WingBless += uses * m_Settings.GetInt("role", "wingbless", 0);
            if (role.m_WingBless >= Convert.ToInt32(wings.GetIniData(wing, "BlessingMax")))
            {
                role.m_WingId++;
                role.m_WingBless = 0;
                err = 0;
            }
        }
        Ids.Head(new RecvWingRankUpMsg().m_ID);
        NetMsg.FormatByte(err);
        NetMsg.FormatInt(role.m_WingBless);
        NetMsg.FormatInt(role.m_WingId);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvWingRankUpMsg().m_ID + " RecvWingRankUpMsg err " + err + " blessing " + role.m_WingBless + " wing " + role.m_WingId);
    }

    // SendWingLevelUpMsg.FomatMsg: type (0, 1 one use of the dan; 2, 3 ten), item (2700101, the
    // low dan that the wing's partners make, counted apart from the bag, or the bag's dans of
    // globalconf WingUpgradeItemM and WingUpgradeItemH; another item counts as none), count.
    // RecvWingLevelUpMsg.UnFomatMsg: err (0 a level gained, 1 progress only, 3 not enough dans, 4
    // the top level, globalconf WingUpgradeMax), progress, the wing level (as the login push tells
    // it), and what the infusion board reads as the crit multiplier (1: none). Each dan adds
    // [role] wingjindu progress; at wing_upgrade's NextGradeNeeds of the level, the level goes up,
    // as far as the table has rows.
    void WingLevelUp(Connection conn, Role role, byte type, int itemId, int count)
    {
        Table levels = m_Settings.ReadTable("wing_upgrade");
        int max = Convert.ToInt32(GlobalValue("WingUpgradeMax"));
        int uses = (type >= 2 ? 10 : 1) * Math.Max(1, count);
        byte err = 1;
        if (role.m_WingLevel >= max || levels.GetIniData((role.m_WingLevel + 1).ToString(), "NextGradeNeeds") == string.Empty)
        {
            err = 4;
        }
        else if (itemId == 2700101 ? role.m_WingLowCnt < uses
            : (itemId.ToString() != GlobalValue("WingUpgradeItemM") && itemId.ToString() != GlobalValue("WingUpgradeItemH")) || !TakeItems(conn, role, itemId, uses))
        {
            err = 3;
        }
        else
        {
            if (itemId == 2700101)
            {
                role.m_WingLowCnt -= uses;
            }
            role.m_WingProgress += uses * m_Settings.GetInt("role", "wingjindu", 0);
            int need;
            while (role.m_WingLevel < max && int.TryParse(levels.GetIniData(role.m_WingLevel.ToString(), "NextGradeNeeds"), out need) && role.m_WingProgress >= need
                && levels.GetIniData((role.m_WingLevel + 1).ToString(), "NextGradeNeeds") != string.Empty)
            {
                role.m_WingProgress -= need;
                role.m_WingLevel++;
                err = 0;
            }
        }
        Ids.Head(new RecvWingLevelUpMsg().m_ID);
        NetMsg.FormatByte(err);
        NetMsg.FormatInt(role.m_WingProgress);
        NetMsg.FormatInt(role.m_WingLevel);
        NetMsg.FormatInt(1);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvWingLevelUpMsg().m_ID + " RecvWingLevelUpMsg err " + err + " progress " + role.m_WingProgress + " wing level " + role.m_WingLevel);
    }

    // SendWingYuHuaMsg.FomatMsg: slot (1..4), partner (general id, 0 takes the slot's out).
    // RecvWingYuHuaMsg.UnFomatMsg: err (0 done, 1 a slot other than 1..4, 2 not a partner of the
    // role, 3 already given), the four slots' partners, total time (no dan-making timer: 0).
    void WingYuHua(Connection conn, Role role, int index, int partner)
    {
        byte err = 0;
        if (index < 1 || index > 4)
        {
            err = 1;
        }
        else if (partner != 0 && !role.m_Partners.Contains(partner))
        {
            err = 2;
        }
        else if (partner != 0 && Array.IndexOf(role.m_WingYuHua, partner) >= 0)
        {
            err = 3;
        }
        else
        {
            role.m_WingYuHua[index - 1] = partner;
        }
        Ids.Head(new RecvWingYuHuaMsg().m_ID);
        NetMsg.FormatByte(err);
        foreach (int id in role.m_WingYuHua)
        {
            NetMsg.FormatInt(id);
        }
        NetMsg.FormatInt(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvWingYuHuaMsg().m_ID + " RecvWingYuHuaMsg err " + err + " partners " + string.Join(",", role.m_WingYuHua));
    }

    // Takes count of the item from the bag, stack by stack, each change told (RecvItemChangeMsg);
    // false, and nothing taken, when the bag holds fewer.
    static bool TakeItems(Connection conn, Role role, int id, int count)
    {
        List<RoleItem> stacks = role.m_Bag.FindAll(i => i.m_Id == id);
        int held = 0;
        stacks.ForEach(i => held += i.m_Count);
        if (held < count || count <= 0)
        {
            return false;
        }
        foreach (RoleItem item in stacks)
        {
            int take = Math.Min(count, item.m_Count);
            if (take == 0)
            {
                break;
            }
            item.m_Count -= take;
            count -= take;
            if (item.m_Count == 0)
            {
                role.m_Bag.Remove(item);
            }
            SendItem(conn, eBroadType.WHERE_CARRY, item);
        }
        return true;
    }

    // A value of the data root's globalconf table.
    string GlobalValue(string key)
    {
        return m_Settings.ReadTable("globalconf").GetIniData(key, "Value");
    }

    // RecvRideListMsg.UnFomatMsg: count, then each ride's index (1 up), description, summoned (1).
    static void SendRides(Connection conn, Role role)
    {
        Ids.Head(new RecvRideListMsg().m_ID);
        NetMsg.FormatInt(role.m_Rides.Count);
        for (int i = 0; i < role.m_Rides.Count; i++)
        {
            NetMsg.FormatInt(i + 1);
            NetMsg.FormatString(role.m_Rides[i]);
            NetMsg.FormatByte((byte)(role.m_Riding == i + 1 ? 1 : 0));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvRideListMsg().m_ID + " RecvRideListMsg rides " + string.Join(",", role.m_Rides));
    }

    // SendNM_QUERY_SUMM_RIDE / SendNM_QUERY_DISSUMM_RIDE.FomatMsg: the ride's index. The reply
    // (RecvNM_RECV_SUMM_RIDE / RecvNM_RECV_DISSUMM_RIDE: err, role, index) goes to the players on
    // the map too. A summon while another ride is summoned is refused (err 1,
    // CLIENT_SUMM_FAIL_FORBIDMANYRIDE), and so is dismissing a ride that is not summoned (err 1).
    void Ride(Connection conn, Role role, bool summon, int index)
    {
        if (index < 1 || index > role.m_Rides.Count)
        {
            Log.Line(conn.m_Name + " no ride " + index + " of the role, not served");
            return;
        }
        byte err = (byte)(summon ? (role.m_Riding != 0 ? 1 : 0) : (role.m_Riding != index ? 1 : 0));
        if (err == 0)
        {
            role.m_Riding = summon ? index : 0;
        }
        ushort id = summon ? new RecvNM_RECV_SUMM_RIDE().m_ID : new RecvNM_RECV_DISSUMM_RIDE().m_ID;
        List<Connection> told = new List<Connection> { conn };
        if (err == 0)
        {
            foreach (Role other in Others(conn.m_InViewMap, role))
            {
                told.Add(other.m_Gateway);
            }
        }
        foreach (Connection to in told)
        {
            Ids.Head(id);
            NetMsg.FormatByte(err);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(index);
            to.Send(NetMsg.EndFormat());
        }
        Log.Line(conn.m_Name + " -> " + id + " " + (summon ? "RecvNM_RECV_SUMM_RIDE" : "RecvNM_RECV_DISSUMM_RIDE") + " err " + err + " ride " + index + ", to " + told.Count + " player(s)");
    }

    // CultiBeginMsg.UnFomatMsg: err (CULTIVATE_BEGIN_RETURN: 0 begun, 1 no rounds left); then the
    // rounds left.
    void CultivateBegin(Connection conn, Role role)
    {
        byte err = (byte)(role.m_CultiTimes > 0 ? CULTIVATE_BEGIN_RETURN.CULTIVATR_BEGIN_EFFECT : CULTIVATE_BEGIN_RETURN.CULTIVATR_BEGIN_NO_TIMES);
        if (err == 0)
        {
            role.m_CultiTimes--;
            role.m_CultiPrize = true;
        }
        Ids.Head(new CultiBeginMsg().m_ID);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new CultiBeginMsg().m_ID + " CultiBeginMsg err " + err);
        if (err == 0)
        {
            SendCultivateTimes(conn, role);
        }
    }

    // The reward box of a round begun (SendCultivatePrizeMsg: the partner, cultivateID) gives the
    // exp of the partner's cultivateinfo row (RecvSPCExpMsg), once a round.
    void CultivatePrize(Connection conn, Role role, int partner)
    {
        int exp = Convert.ToInt32(Or(m_Settings.ReadTable("cultivateinfo").GetIniData(partner.ToString(), "exp"), "0"));
        if (!role.m_CultiPrize || exp == 0)
        {
            Log.Line(conn.m_Name + " no round begun or no prize of partner " + partner + ", not served");
            return;
        }
        role.m_CultiPrize = false;
        SendExp(conn, role, exp);
    }

    // RecvCultivateTimesMsg.UnFomatMsg: the rounds left.
    static void SendCultivateTimes(Connection conn, Role role)
    {
        Ids.Head(new RecvCultivateTimesMsg().m_ID);
        NetMsg.FormatInt(role.m_CultiTimes);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvCultivateTimesMsg().m_ID + " RecvCultivateTimesMsg rounds " + role.m_CultiTimes);
    }

    // SeReZazenBeginMsg: an int (0); the reply's byte is BP_ZAZENRESULT (0 begun). The role
    // meditates from now on.
    void ZazenBegin(Connection conn, Role role)
    {
        role.m_ZazenSince = DateTime.Now;
        Ids.Head(new SeReZazenBeginMsg().m_ID);
        NetMsg.FormatByte((byte)BP_ZAZENRESULT.BPZAZEN_SUCC);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new SeReZazenBeginMsg().m_ID + " SeReZazenBeginMsg begun");
    }

    // On entering, a role that was meditating stops, and its reward is offered
    // (RecvZazenOfflineAwardMsg: the amount) and given (the free tier, RecvSPCExpMsg): the exp of the
    // minutes meditated, at the rate that the meditation notice gives (globalconf zazenexponline,
    // times 5 a minute), at least 1.
    void SendZazenAward(Connection conn, Role role)
    {
        if (role.m_ZazenSince == DateTime.MinValue)
        {
            return;
        }
        double minutes = (DateTime.Now - role.m_ZazenSince).TotalMinutes;
        role.m_ZazenSince = DateTime.MinValue;
        int amount = Math.Max(1, (int)(minutes * Convert.ToInt32(GlobalValue("zazenexponline")) * 5));
        Ids.Head(new RecvZazenOfflineAwardMsg().m_ID);
        NetMsg.FormatInt(amount);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvZazenOfflineAwardMsg().m_ID + " RecvZazenOfflineAwardMsg " + amount + " for " + minutes.ToString("0.00") + " minutes");
        role.m_ZazenAward = amount;
        SendExp(conn, role, amount);
    }

    // A paid tier of the rest reward (1, 2) brings the exp to the tier's amount, as the board
    // shows it (globalconf offlineyuanqiNgot times the reward), for its yuanbao (offlineyuanqiNcost
    // a thousand of it, at least 1): RecvChangeMoneyMsg and RecvSPCExpMsg. Once a reward; without
    // the yuanbao refused.
    void ZazenChoose(Connection conn, Role role, byte tier)
    {
        if (role.m_ZazenAward == 0 || tier < 1 || tier > 2)
        {
            Log.Line(conn.m_Name + " no rest reward on offer or no paid tier, not served");
            return;
        }
        int amount = Math.Max(1, (int)(role.m_ZazenAward * float.Parse(GlobalValue("offlineyuanqi" + tier + "got"))));
        int cost = Math.Max(1, (int)(amount * float.Parse(GlobalValue("offlineyuanqi" + tier + "cost")) / 1000));
        if (role.m_YuanBao < cost)
        {
            Log.Line(conn.m_Name + " rest reward tier " + tier + " costs " + cost + " yuanbao, the role has " + role.m_YuanBao + ", refused");
            return;
        }
        role.m_YuanBao -= cost;
        SendMoney(conn, role);
        SendExp(conn, role, amount - role.m_ZazenAward);
        role.m_ZazenAward = 0;
    }

    // RecvSPCExpMsg.UnFomatMsg: the exp gained, its kind (0).
    static void SendExp(Connection conn, Role role, int exp)
    {
        role.m_Exp += exp;
        Ids.Head(Ids.RecvSPCExp);
        NetMsg.FormatInt(exp);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSPCExp + " RecvSPCExpMsg exp " + exp + ", " + role.m_Exp + " in all");
    }
}
