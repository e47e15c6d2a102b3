// Stand-in for the game's gateway, the title and the partner side of the role: the title worn,
// partner souls, recruiting, the lineup, transmission, training. The title ([role] title) is told
// (RecvChenghaoMsg) to the role's client once its scene is loaded and to the players who see it. On entering, the role's partner souls ([role] souls) come as
// RecvPartnerOpenCntMsg of type 0. A recruit (SendPartnerZhaoMuMsg) with general_main lv2cost of
// the partner's souls takes them and answers with the souls left and the new partner (type 1), one
// short of them (or of a partner recruited) with the souls the role holds; a
// partner put into the lineup or taken out (SendDispatchSoldiersMsg) is answered with the lineup
// (RecvDispatchSoldiersMsg) and a partner put in with its worn equipment (SeReNM_EQUIP_INFO, which
// each lineup partner's comes in on entering too); SendPartnerInfoMsg with the partner's details (RecvPartnerInfoMsg,
// the values of [role] at the partner's level over the role's). A recruited partner starts at
// level 1, the others at the role's; a transmission passes a partner's level to one of a lower
// level (see Transmit). A training try
// (SendNM_SPC_NEWTRAINTRY) of the role uses up one training pill of the bag (globalconf
// PeiYangDanPrice Description; RecvItemChangeMsg) and rolls a change of life, attack, defence and
// roar (RecvNM_SPC_NEWTRAINTRYRESULT); SendNM_SPC_NEWTRAINSAVE keeps the roll (the role's values
// with it, RecvNM_SPC_NEWTRAINSAVERESULT, and in its data from then on) or drops it.
using System;

public partial class Gateway
{
    static Random s_TrainRandom = new Random();

    // The title a role wears ([role] title), told to its client once its scene is loaded and to the
    // players who see it (RecvChenghaoMsg: IsSetOk, 0 worn, 1 no such title of the chenghao
    // table; the role's guid; the title).
    void SendTitle(Connection conn, Role role)
    {
        if (role.m_Title < 0)
        {
            return;
        }
        byte err = (byte)(m_Settings.ReadTable("chenghao").GetIniData(role.m_Title.ToString(), "name") != string.Empty ? 0 : 1);
        Ids.Head(Ids.RecvChenghao);
        NetMsg.FormatByte(err);
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatInt(role.m_Title);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvChenghao + " RecvChenghaoMsg role " + role.m_Id + " title " + role.m_Title + (err == 0 ? string.Empty : ", no such title"));
    }

    void Train(Connection conn, ushort id)
    {
        Role role = conn.m_Role;
        if (id == Ids.NewTrainTry)
        {
            // SendNM_SPC_NEWTRAINTRY.FomatMsg: iDestRoleId (-1 the role), iDestRoleType, iOperateType
            int dest = NetMsg.UnFormatInt();
            int type = NetMsg.UnFormatInt();
            byte operate = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            int pill = int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("PeiYangDanPrice", "Description"), "0"));
            RoleItem item = role.m_Bag.Find(i => i.m_Id == pill);
            Log.Line(conn.m_Name + " <- " + id + " SendNM_SPC_NEWTRAINTRY dest " + dest + " type " + type + " operate " + operate
                + (dest != -1 ? ", a partner's training, not served" : item == null ? ", no training pill " + pill + " in the bag, not served" : string.Empty));
            if (dest != -1 || item == null)
            {
                return;
            }
            item.m_Count--;
            if (item.m_Count == 0)
            {
                role.m_Bag.Remove(item);
            }
            SendItem(conn, eBroadType.WHERE_CARRY, item);
            role.m_TrainRoll = new int[4];
            for (int i = 0; i < 4; i++)
            {
                role.m_TrainRoll[i] = s_TrainRandom.Next(-5, 11);
            }
            // RecvNM_SPC_NEWTRAINTRYRESULT.UnFomatMsg: dest, the change of life, attack, defence, roar
            Ids.Head(Ids.RecvNewTrainTryResult);
            NetMsg.FormatInt(dest);
            foreach (int add in role.m_TrainRoll)
            {
                NetMsg.FormatInt(add);
            }
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvNewTrainTryResult + " RecvNM_SPC_NEWTRAINTRYRESULT dest " + dest + " roll " + string.Join(",", role.m_TrainRoll));
        }
        else
        {
            // SendNM_SPC_NEWTRAINSAVE.FomatMsg: iDestRoleID, isSave (1 keep, 0 drop)
            int dest = NetMsg.UnFormatInt();
            byte save = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            int[] roll = role.m_TrainRoll;
            role.m_TrainRoll = null;
            Log.Line(conn.m_Name + " <- " + id + " SendNM_SPC_NEWTRAINSAVE dest " + dest + (save == 1 ? " keep" : " drop")
                + (roll == null ? ", no roll to keep, not served" : string.Empty));
            if (roll == null || save != 1)
            {
                return;
            }
            string[] keys = new string[] { "hp", "attack", "defense", "roar" };
            // RecvNM_SPC_NEWTRAINSAVERESULT.UnFomatMsg: dest, life, attack, defence, roar now
            Ids.Head(Ids.RecvNewTrainSaveResult);
            NetMsg.FormatInt(dest);
            for (int i = 0; i < 4; i++)
            {
                role.m_Trained[i] += roll[i];
                NetMsg.FormatInt(m_Settings.GetInt("role", keys[i], i == 0 ? 100 : 0) + role.m_Trained[i]);
            }
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvNewTrainSaveResult + " RecvNM_SPC_NEWTRAINSAVERESULT dest " + dest + " trained " + string.Join(",", role.m_Trained));
        }
    }

    // The lineup's four slots: the first four partners until one is put in or taken out.
    static System.Collections.Generic.List<int> Lineup(Role role)
    {
        if (role.m_Lineup == null)
        {
            role.m_Lineup = role.m_Partners.GetRange(0, Math.Min(4, role.m_Partners.Count));
            while (role.m_Lineup.Count < 4)
            {
                role.m_Lineup.Add(0);
            }
        }
        return role.m_Lineup;
    }

    static void SendSouls(Connection conn, Role role)
    {
        foreach (int id in role.m_Souls.Keys)
        {
            SendGeneral(conn, role, 0, id);
        }
    }

    // A partner's level: 1 recruited, then what a transmission gives it; the role's otherwise.
    static int PartnerLevel(Role role, int id)
    {
        int level;
        return role.m_PartnerLevels.TryGetValue(id, out level) ? level : role.m_Level;
    }

    // A partner's value of [role] (life, attack, ...) at a level: the role's at the role's level.
    int PartnerValue(Role role, int level, string key, int missing)
    {
        return m_Settings.GetInt("role", key, missing) * level / Math.Max(1, role.m_Level);
    }

    // RecvPartnerInfoMsg.UnFomatMsg: type, id, profession (general_main type), life, attack,
    // defence, roar, experience, the next level's, potential. Souls are at level 1.
    void SendPartnerInfo(Connection conn, Role role, byte type, int partner)
    {
        int level = type == 1 ? PartnerLevel(role, partner) : 1;
        Ids.Head(Ids.RecvPartnerInfo);
        NetMsg.FormatByte(type);
        NetMsg.FormatInt(partner);
        NetMsg.FormatInt(int.Parse(Or(m_Settings.ReadTable("general_main").GetIniData(partner.ToString(), "type"), "0")));
        NetMsg.FormatInt(PartnerValue(role, level, "hp", 100));
        foreach (string key in new string[] { "attack", "defense", "roar" })
        {
            NetMsg.FormatInt(PartnerValue(role, level, key, 0));
        }
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(m_Settings.GetInt("role", "needexp", 100));
        NetMsg.FormatInt(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvPartnerInfo + " RecvPartnerInfoMsg partner " + partner + " type " + type + " level " + level);
    }

    // A transmission (SendNM_PARTNER_TRANSMISSIONTRY, SendNM_PARTNER_TRANSMISSION: source, target):
    // the target, a partner of a lower level than the source, takes the source's level and the
    // source goes back to level 1. The try tells what the target's attack, life and defence would
    // be (RecvNM_PARTNER_TRANSMISSIONTRYRESULT: result, attack, life, physique); the transmission
    // sends both partners again (RecvPartnerOpenCntMsg, RecvPartnerInfoMsg) and its result
    // (RecvNM_PARTNER_TRANSMISSIONRESULT). Result 0 done, 2 no such pair.
    void Transmit(Connection conn, ushort id)
    {
        Role role = conn.m_Role;
        int src = NetMsg.UnFormatInt();
        int target = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        bool can = role.m_Partners.Contains(src) && role.m_Partners.Contains(target) && PartnerLevel(role, target) < PartnerLevel(role, src);
        byte result = (byte)(can ? 0 : 2);
        int level = PartnerLevel(role, src);
        Log.Line(conn.m_Name + " <- " + id + (id == Ids.TransmissionTry ? " SendNM_PARTNER_TRANSMISSIONTRY " : " SendNM_PARTNER_TRANSMISSION ") + src + " to " + target
            + (can ? string.Empty : ", not two partners, the target of a lower level"));
        if (id == Ids.TransmissionTry)
        {
            Ids.Head(Ids.RecvTransmissionTryResult);
            NetMsg.FormatByte(result);
            NetMsg.FormatInt(can ? PartnerValue(role, level, "attack", 0) : 0);
            NetMsg.FormatInt(can ? PartnerValue(role, level, "hp", 100) : 0);
            NetMsg.FormatInt(can ? PartnerValue(role, level, "defense", 0) : 0);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvTransmissionTryResult + " RecvNM_PARTNER_TRANSMISSIONTRYRESULT result " + result + (can ? " at level " + level : string.Empty));
            return;
        }
        if (can)
        {
            role.m_PartnerLevels[target] = level;
            role.m_PartnerLevels[src] = 1;
            foreach (int partner in new int[] { src, target })
            {
                SendGeneral(conn, role, 1, partner);
                SendPartnerInfo(conn, role, 1, partner);
            }
        }
        Ids.Head(Ids.RecvTransmissionResult);
        NetMsg.FormatByte(result);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvTransmissionResult + " RecvNM_PARTNER_TRANSMISSIONRESULT result " + result);
    }

    // RecvPartnerOpenCntMsg.UnFomatMsg: type (1 a partner, 0 its souls), guid, master guid, general
    // id, arranged, recruited, souls, attack power, break-through level, guard (1 a fabao's
    // guardian), level. A partner is at the role's level; souls are at level 1.
    static void SendGeneral(Connection conn, Role role, byte type, int id)
    {
        int souls;
        role.m_Souls.TryGetValue(id, out souls);
        Ids.Head(Ids.RecvPartnerOpenCnt);
        NetMsg.FormatByte(type);
        NetMsg.FormatInt64(type == 1 ? role.m_Id * 1000 + role.m_Partners.IndexOf(id) + 1 : 0);
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatInt(id);
        NetMsg.FormatByte((byte)(type == 1 && Lineup(role).Contains(id) ? 1 : 0));
        NetMsg.FormatByte((byte)(role.m_Partners.Contains(id) ? 1 : 0));
        NetMsg.FormatInt(souls);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatByte((byte)(type == 1 && Guards(role, id) ? 1 : 0));
        NetMsg.FormatInt(type == 1 ? PartnerLevel(role, id) : 1);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvPartnerOpenCnt + " RecvPartnerOpenCntMsg " + (type == 1 ? "partner " : "souls of ") + id + (type == 1 ? string.Empty : ": " + souls));
    }

    void Recruit(Connection conn, ushort id)
    {
        Role role = conn.m_Role;
        if (id == Ids.PartnerInfo)
        {
            // SendPartnerInfoMsg.FomatMsg: the partner's general_main id, type (1 a partner, 0 its
            // souls)
            int partner = NetMsg.UnFormatInt();
            byte type = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            bool held = type == 1 ? role.m_Partners.Contains(partner) : role.m_Souls.ContainsKey(partner);
            Log.Line(conn.m_Name + " <- " + id + " SendPartnerInfoMsg partner " + partner + " type " + type + (held ? string.Empty : ", not the role's, not served"));
            if (!held)
            {
                return;
            }
            SendPartnerInfo(conn, role, type, partner);
        }
        else if (id == Ids.PartnerZhaoMu)
        {
            // SendPartnerZhaoMuMsg.FomatMsg: the partner's general_main id
            int partner = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            int souls;
            role.m_Souls.TryGetValue(partner, out souls);
            int cost = int.Parse(Or(m_Settings.ReadTable("general_main").GetIniData(partner.ToString(), "lv2cost"), "0"));
            bool can = cost > 0 && souls >= cost && !role.m_Partners.Contains(partner);
            Log.Line(conn.m_Name + " <- " + id + " SendPartnerZhaoMuMsg partner " + partner + " souls " + souls + " of " + cost
                + (can ? string.Empty : ", not enough souls or recruited"));
            if (!can)
            {
                // Refused: the souls the role holds, from which the board tells how many more the
                // recruit needs.
                SendGeneral(conn, role, 0, partner);
                return;
            }
            role.m_Souls[partner] = souls - cost;
            role.m_Partners.Add(partner);
            role.m_PartnerLevels[partner] = 1;
            SendGeneral(conn, role, 0, partner);
            SendGeneral(conn, role, 1, partner);
        }
        else
        {
            // SendDispatchSoldiersMsg.FomatMsg: the partner (0: take the slot's out), the slot (-1:
            // the first empty one)
            int partner = NetMsg.UnFormatInt();
            int slot = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            System.Collections.Generic.List<int> lineup = Lineup(role);
            if (partner != 0 && slot == -1)
            {
                slot = lineup.IndexOf(0);
            }
            bool can = slot >= 0 && slot < 4 && (partner == 0 || (role.m_Partners.Contains(partner) && !lineup.Contains(partner)));
            Log.Line(conn.m_Name + " <- " + id + " SendDispatchSoldiersMsg partner " + partner + " slot " + slot
                + (can ? string.Empty : ", not a partner out of the lineup or no free slot, not served"));
            if (!can)
            {
                return;
            }
            lineup[slot] = partner;
            SendArrange(conn, role);
            if (partner != 0)
            {
                SendPartnerEquip(conn, role, partner);
            }
        }
    }

    static readonly ushort PartnerEquipId = new SeReNM_EQUIP_INFO().m_ID;

    // A lineup partner's worn equipment, sent on entering and when it joins the lineup
    // (SeReNM_EQUIP_INFO.UnFomatMsg: the role's guid, the partner's general_main equipId, then
    // five slots of guid, equipbase id, strengthening level (short), refining points, stars; an
    // empty slot all 0), from its kept equipment ([role] partnerequip).
    void SendPartnerEquip(Connection conn, Role role, int partner)
    {
        System.Collections.Generic.List<RoleItem> equip;
        role.m_PartnerEquip.TryGetValue(partner, out equip);
        Ids.Head(PartnerEquipId);
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatShort(short.Parse(Or(m_Settings.ReadTable("general_main").GetIniData(partner.ToString(), "equipId"), "0")));
        for (int slot = 0; slot < 5; slot++)
        {
            RoleItem item = equip == null ? null : equip.Find(i => i.m_Grid == slot);
            NetMsg.FormatInt64(item == null ? 0 : item.m_Guid);
            NetMsg.FormatInt(item == null ? 0 : item.m_Id);
            NetMsg.FormatShort((short)(item == null ? 0 : item.m_Intensify));
            NetMsg.FormatInt(item == null ? 0 : item.m_Progress);
            NetMsg.FormatInt(item == null ? 0 : item.m_Star);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + PartnerEquipId + " SeReNM_EQUIP_INFO partner " + partner + " items "
            + (equip == null || equip.Count == 0 ? "none" : string.Join(",", equip.ConvertAll(i => i.m_Id + " level " + i.m_Intensify))));
    }
}
