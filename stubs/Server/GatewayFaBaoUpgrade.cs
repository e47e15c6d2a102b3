// Stand-in for the game's gateway, the fabao board's level-up and compose (the partial class Gateway
// of Gateway.cs). LevelUpFaBaoMsg uses blessing items of the bag ([role] fabaoupitems: the item of
// each of the board's three slots and the luck one adds) on a fabao: its luck grows, and at
// fabaoupgrade maxZhufu of its quality the fabao becomes the target named in its equipbase
// upDirection, with no luck (RecvItemChangeMsg for the items and the changed fabao, then the reply).
// FaBaoComposeMsg takes the two fabaos A and B (of one quality, from the bag or the storehouse) and
// puts one of A's kind into the bag (RecvItemChangeMsg each), replies 2012 and lists the fabaos again
// (GetFaBaoListMsg); the compose items picked ([role] fabaocomposeitems: the item of each of the
// board's three slots) are taken from the bag, and with too few of one nothing is served.
using System;
using GCGame.Table;

public partial class Gateway
{
    static readonly ushort LevelUpFaBaoId = new LevelUpFaBaoMsg().m_ID;
    static readonly ushort ComposeFaBaoId = new FaBaoComposeMsg().m_ID;

    // LevelUpFaBaoMsg.FomatMsg: fabao guid, target item, the slot used (1-3), 1 once or 2 ten times.
    // Ten times stops at the use that levels the fabao up. The reply, as LevelUpFaBaoMsg.UnFomatMsg
    // reads it: result (0 levelled up, 1 luck gained, 2 too few blessing items, 3 no such fabao, slot
    // or target), guid, luck, the fabao's item.
    void LevelUpFaBao(Connection conn)
    {
        long guid = NetMsg.UnFormatInt64();
        int dest = NetMsg.UnFormatInt();
        byte slot = NetMsg.UnFormatByte();
        byte times = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + LevelUpFaBaoId + " LevelUpFaBaoMsg fabao " + guid + " to " + dest + " slot " + slot + (times == 2 ? " ten times" : " once"));
        Role role = conn.m_Role;
        RoleItem fabao = FindItem(role, guid);
        Table equip = m_Settings.ReadTable("equipbase");
        string[] slots = m_Settings.Get("role", "fabaoupitems").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        string[] blessing = slot >= 1 && slot <= slots.Length ? slots[slot - 1].Split(':') : new string[] { "0", "0" };
        int item = int.Parse(blessing[0]), luck = int.Parse(blessing[1]);
        int uses = times == 2 ? 10 : 1;
        byte result = 1;
        if (fabao == null || item == 0 || Array.IndexOf(equip.GetIniData(fabao.m_Id.ToString(), "upDirection").Split(';'), dest.ToString()) < 0)
        {
            result = 3;
        }
        else
        {
            string quality = equip.GetIniData(fabao.m_Id.ToString(), "quality");
            int max = int.Parse(Or(m_Settings.ReadTable("fabaoupgrade").GetIniData(quality, "maxZhufu"), "0"));
            if (luck > 0)
            {
                uses = Math.Min(uses, Math.Max(1, (max - fabao.m_Luck + luck - 1) / luck));
            }
            if (!TakeItems(conn, role, item, uses))
            {
                result = 2;
            }
            else
            {
                fabao.m_Luck += uses * luck;
                if (fabao.m_Luck >= max)
                {
                    fabao.m_Id = dest;
                    fabao.m_Luck = 0;
                    result = 0;
                    SendItem(conn, role.m_Equip.Contains(fabao) ? eBroadType.WHERE_EQUIP : eBroadType.WHERE_CARRY, fabao);
                }
            }
        }
        Ids.Head(LevelUpFaBaoId);
        NetMsg.FormatByte(result);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatInt(fabao != null ? fabao.m_Luck : 0);
        NetMsg.FormatInt(fabao != null ? fabao.m_Id : 0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + LevelUpFaBaoId + " LevelUpFaBaoMsg result " + result + " fabao " + guid + " luck " + (fabao != null ? fabao.m_Luck : 0)
            + " item " + (fabao != null ? fabao.m_Id : 0) + (result < 2 ? ", blessing " + item + " x" + uses : string.Empty));
    }

    // FaBaoComposeMsg.FomatMsg: fabao A, fabao B, the three compose items picked (1 each), the
    // helping friend (-1 none). Two fabaos of one quality, not the same, and the items picked in the
    // bag are needed; otherwise nothing is sent back (the reply has no result).
    void ComposeFaBao(Connection conn)
    {
        long guidA = NetMsg.UnFormatInt64();
        long guidB = NetMsg.UnFormatInt64();
        int item1 = NetMsg.UnFormatInt();
        int item2 = NetMsg.UnFormatInt();
        int item3 = NetMsg.UnFormatInt();
        long friend = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Table equip = m_Settings.ReadTable("equipbase");
        RoleItem a = role.m_Bag.Find(i => i.m_Guid == guidA) ?? role.m_Store.Find(i => i.m_Guid == guidA);
        RoleItem b = role.m_Bag.Find(i => i.m_Guid == guidB) ?? role.m_Store.Find(i => i.m_Guid == guidB);
        bool done = a != null && b != null && a != b && equip.GetIniData(a.m_Id.ToString(), "type") == "5"
            && equip.GetIniData(b.m_Id.ToString(), "type") == "5" && equip.GetIniData(a.m_Id.ToString(), "quality") == equip.GetIniData(b.m_Id.ToString(), "quality");
        string[] kinds = m_Settings.Get("role", "fabaocomposeitems").Split(';');
        int[] picked = { item1, item2, item3 };
        bool paid = true;
        for (int k = 0; k < picked.Length; k++)
        {
            int held = 0;
            role.m_Bag.FindAll(i => i.m_Id == int.Parse(kinds[k])).ForEach(i => held += i.m_Count);
            paid &= held >= picked[k];
        }
        Log.Line(conn.m_Name + " <- " + ComposeFaBaoId + " FaBaoComposeMsg " + guidA + " + " + guidB + " items " + item1 + "," + item2 + "," + item3 + " friend " + friend
            + (done ? string.Empty : ", not two fabaos of the role of one quality, not served") + (paid ? string.Empty : ", too few compose items, not served"));
        if (!done || !paid)
        {
            return;
        }
        for (int k = 0; k < picked.Length; k++)
        {
            TakeItems(conn, role, int.Parse(kinds[k]), picked[k]);
        }
        foreach (RoleItem used in new RoleItem[] { a, b })
        {
            bool inBag = role.m_Bag.Remove(used);
            role.m_Store.Remove(used);
            used.m_Count = 0;
            SendItem(conn, inBag ? eBroadType.WHERE_CARRY : eBroadType.WHERE_STORE, used);
        }
        SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, a.m_Id, 1));
        Ids.Head(ComposeFaBaoId);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + ComposeFaBaoId + " FaBaoComposeMsg done, " + a.m_Id + " into the bag");
        SendFaBaoList(conn, role);
    }
}
