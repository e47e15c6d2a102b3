// Stand-in for the game's gateway, the activities and dungeons (the partial class Gateway of
// Gateway.cs): on the last kill of a dungeon (maptype 2) with reward cards it sends its grade award
// (RecvNM_MAPGRADEAWARD: the grade from the life the role lost, [mapN] money, the role's level and
// the four reward cards of [mapN] cards); SendNM_CHOSECARDOK picks one card for globalconf
// choosecardN yuanbao (N the cards picked so far plus one): the prize into the bag
// (RecvItemChangeMsg), the money (RecvChangeMoneyMsg) and the card (RecvNM_CHOSECARDOK).
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort GradeAwardId = new RecvNM_MAPGRADEAWARD().m_ID;
    static readonly ushort ChoseCardId = new SendNM_CHOSECARDOK().m_ID;
    static readonly ushort RecvChoseCardId = new RecvNM_CHOSECARDOK().m_ID;

    // A monster of a dungeon is killed: when no monster of the map lives and the map has reward
    // cards ([mapN] cards), RecvNM_MAPGRADEAWARD:
    // monster guid, grade (0 four stars .. 3 one star), money, exp, repeats done, repeat cost (as
    // CountEntry counts the entries of the map's mode: those used while free ones remain, else 0
    // and the mode's [map] entercost); five fixed rewards (partner id, old level, new level; the
    // first the role's); four cards (kind: 1 equipment, 2 an item_main item; id; count).
    void GradeAward(Connection conn, long npc, int exp)
    {
        Role role = conn.m_Role;
        int map = (int)(npc / 1000);
        string[] npcs = Npcs(map);
        for (int i = 0; i < npcs.Length; i++)
        {
            int hp;
            if (npcs[i].Split(',')[1] == "1" && State.m_NpcHp.TryGetValue(NpcGuid(map, i), out hp) && hp > 0)
            {
                return;
            }
        }
        if (MapInt(map, "maptype") != 2 || Map(map, "cards") == string.Empty)
        {
            return;
        }
        int maxHp = m_Settings.GetInt("role", "hp", 100);
        byte grade = (byte)Math.Min(3, (maxHp - role.m_Hp) * 4 / Math.Max(1, maxHp));
        int money = MapInt(map, "money");
        int need = m_Settings.GetInt("role", "needexp", 100);
        role.m_Cards = new List<RoleItem>();
        role.m_CardsPicked = new List<int>();
        foreach (string card in Map(map, "cards").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] f = card.Split(':');
            role.m_Cards.Add(new RoleItem { m_Id = int.Parse(f[0]), m_Count = int.Parse(f[1]) });
        }
        Ids.Head(GradeAwardId);
        NetMsg.FormatInt64(npc);
        NetMsg.FormatByte(grade);
        NetMsg.FormatInt(money);
        NetMsg.FormatInt(exp);
        int left = EntriesLeft(role, map, conn.m_Mode);
        int used = left > 0 ? MapInt(map, "entertimes") - left : 0;
        int cost = left > 0 ? 0 : EnterCost(conn.m_Mode);
        NetMsg.FormatByte((byte)used);
        NetMsg.FormatInt(cost);
        for (int i = 0; i < 5; i++)
        {
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(i == 0 ? role.m_Level : 0);
            NetMsg.FormatInt(i == 0 ? Math.Min(Convert.ToInt32(GlobalValue("MaxHeroLv")), role.m_Level + (role.m_Exp + exp) / need) : 0);
        }
        for (int i = 0; i < 4; i++)
        {
            RoleItem card = i < role.m_Cards.Count ? role.m_Cards[i] : new RoleItem();
            NetMsg.FormatByte((byte)(card.m_Id > 10000000 ? 1 : 2));
            NetMsg.FormatInt(card.m_Id);
            NetMsg.FormatInt(card.m_Count);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + GradeAwardId + " RecvNM_MAPGRADEAWARD map " + map + " grade " + grade + " money " + money + " exp " + exp + " replays " + used + " cost " + cost + " cards " + Map(map, "cards"));
        if (money != 0)
        {
            role.m_Gold += money;
            SendMoney(conn, role);
        }
    }

    // SendNM_CHOSECARDOK.FomatMsg: the card's slot 0 to 3. A card of the last award not picked yet,
    // for globalconf choosecardN yuanbao: the prize goes into the bag. RecvNM_CHOSECARDOK: slot,
    // kind, id, count.
    void ChoseCard(Connection conn)
    {
        byte index = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string cost = role.m_CardsPicked != null ? m_Settings.ReadTable("globalconf").GetIniData("choosecard" + (role.m_CardsPicked.Count + 1), "Value") : string.Empty;
        bool picks = role.m_Cards != null && index < role.m_Cards.Count && !role.m_CardsPicked.Contains(index) && cost != string.Empty
            && int.Parse(cost) <= role.m_YuanBao;
        Log.Line(conn.m_Name + " <- " + ChoseCardId + " SendNM_CHOSECARDOK card " + index + " cost " + cost
            + (picks ? string.Empty : ", no award card there, picked already or too little yuanbao, not served"));
        if (!picks)
        {
            return;
        }
        RoleItem prize = role.m_Cards[index];
        role.m_CardsPicked.Add(index);
        role.m_YuanBao -= int.Parse(cost);
        SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, prize.m_Id, prize.m_Count));
        SendMoney(conn, role);
        Ids.Head(RecvChoseCardId);
        NetMsg.FormatByte(index);
        NetMsg.FormatByte((byte)(prize.m_Id > 10000000 ? 1 : 2));
        NetMsg.FormatInt(prize.m_Id);
        NetMsg.FormatInt(prize.m_Count);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvChoseCardId + " RecvNM_CHOSECARDOK card " + index + " prize " + prize.m_Id + " x" + prize.m_Count);
    }
}
