// Stand-in for the game's gateway, the equipment's requests: strengthening an item
// (SendNM_SPC_INTENSIFYITEM) is answered with the money left (RecvChangeMoneyMsg) and the result
// with the item's new level (RecvIntensifyItemMsg), refining one (SendNM_QUERY_REFINE_EQUIP) with
// the materials used (RecvItemChangeMsg each), the money left and the result with the item's star
// and progress (RecvRefineEquipMsg). The costs come from the data root's tables (equipupgrade by
// level and quality; equiprefine's points of each material, globalconf lianHuaJinBi gold a point),
// and an item strengthened or refined keeps its levels in the role's state, which are told again on
// entering.
using System;
using System.Linq;
using GCGame.Table;

public partial class Gateway
{
    // SendNM_SPC_INTENSIFYITEM.FomatMsg: item guid, paytype (0 gold, 1 yuanbao), return-money and
    // fast options. The item, worn or carried, goes up a level for equipupgrade's cost of its level
    // in the column of its quality (rank<quality>Cost); RecvIntensifyItemMsg: result
    // (IntensifyItemRes), guid, level. Refused: no such item or not equipment (3), at the role's
    // level (5), too little money (1 gold, 2 yuanbao).
    void Intensify(Connection conn, ushort id)
    {
        long guid = NetMsg.UnFormatInt64();
        byte payType = NetMsg.UnFormatByte();
        byte returnMoney = NetMsg.UnFormatByte();
        byte fast = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        RoleItem item = FindItem(role, guid);
        Table equip = m_Settings.ReadTable("equipbase");
        int cost = 0;
        IntensifyItemRes result = IntensifyItemRes.INTENSIFYITEM_SUCCESS;
        if (item == null || equip.GetIniData(item.m_Id.ToString(), "quality") == string.Empty)
        {
            result = IntensifyItemRes.INTENSIFYITEM_ITEMERR;
        }
        else if (item.m_Intensify >= role.m_Level)
        {
            result = IntensifyItemRes.INTENSIFYITEM_MAXLV;
        }
        else
        {
            string quality = equip.GetIniData(item.m_Id.ToString(), "quality");
            cost = int.Parse(Or(m_Settings.ReadTable("equipupgrade").GetIniData(item.m_Intensify.ToString(), "rank" + quality + "Cost"), "0"));
            if ((payType == 0 ? role.m_Gold : role.m_YuanBao) < cost)
            {
                result = payType == 0 ? IntensifyItemRes.INTENSIFYITEM_NOTENOUGHGOLD : IntensifyItemRes.INTENSIFYITEM_NOTENOUGHMALLMONEY;
            }
        }
        Log.Line(conn.m_Name + " <- " + id + " SendNM_SPC_INTENSIFYITEM item " + guid + " paytype " + payType + " return " + returnMoney + " fast " + fast
            + (item != null ? " level " + item.m_Intensify + " cost " + cost + ", gold " + role.m_Gold + " yuanbao " + role.m_YuanBao : ", not the role's"));
        if (result == IntensifyItemRes.INTENSIFYITEM_SUCCESS)
        {
            if (payType == 0)
            {
                role.m_Gold -= cost;
            }
            else
            {
                role.m_YuanBao -= cost;
            }
            item.m_Intensify++;
            SendMoney(conn, role);
        }
        Ids.Head(new RecvIntensifyItemMsg().m_ID);
        NetMsg.FormatByte((byte)result);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatShort((short)(item != null ? item.m_Intensify : 0));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvIntensifyItemMsg().m_ID + " RecvIntensifyItemMsg " + result + " item " + guid + " level " + (item != null ? item.m_Intensify : 0));
    }

    // SendNM_QUERY_REFINE_EQUIP.FomatMsg: item guid, the materials' counts and their ids. Each
    // material (equipbase upItemID's ten, plus 0..5) adds equiprefine's Rank<n>Exp points of the
    // item's quality, for lianHuaJinBi gold a point; once the points reach Exp<star> the item gains
    // a star, and past five stars, below upMaxLv, it becomes the next quality's item (id + 1) at
    // star 1. RecvRefineEquipMsg: result (0 done, 1 too little gold, 2 too few materials, 3 no such
// item or one that is not refined), guid,
    // item id, star, points.
    void Refine(Connection conn, ushort id)
    {
        long guid = NetMsg.UnFormatInt64();
        int[] counts = new int[NetMsg.UnFormatShort()];
        for (int i = 0; i < counts.Length; i++)
        {
            counts[i] = NetMsg.UnFormatInt();
        }
        int[] ids = new int[NetMsg.UnFormatShort()];
        for (int i = 0; i < ids.Length; i++)
        {
            ids[i] = NetMsg.UnFormatInt();
        }
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        RoleItem item = FindItem(role, guid);
        Table equip = m_Settings.ReadTable("equipbase");
        Table refine = m_Settings.ReadTable("equiprefine");
        byte result = 0;
        int points = 0;
        string row = item != null ? item.m_Id.ToString() : string.Empty;
        string quality = equip.GetIniData(row, "quality");
        int first = int.Parse(Or(equip.GetIniData(row, "upItemID"), "0")) / 10 * 10;
        if (quality == string.Empty || first == 0)
        {
            result = 3;
        }
        for (int i = 0; i < ids.Length && i < counts.Length && result == 0; i++)
        {
            RoleItem material = role.m_Bag.Find(b => b.m_Id == ids[i]);
            if (item == null || material == null || material.m_Count < counts[i] || ids[i] < first || ids[i] > first + 5)
            {
                result = 2;
                break;
            }
            points += counts[i] * int.Parse(Or(refine.GetIniData(quality, "Rank" + (ids[i] - first) + "Exp"), "0"));
        }
        int cost = points * int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("lianHuaJinBi", "Value"), "0"));
        if (result == 0 && role.m_Gold < cost)
        {
            result = 1;
        }
        Log.Line(conn.m_Name + " <- " + id + " SendNM_QUERY_REFINE_EQUIP item " + guid + " materials " + string.Join(",", ids) + " x" + string.Join(",", counts)
            + " points " + points + " cost " + cost + ", gold " + role.m_Gold);
        if (result == 0)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                RoleItem material = role.m_Bag.Find(b => b.m_Id == ids[i]);
                material.m_Count -= counts[i];
                if (material.m_Count == 0)
                {
                    role.m_Bag.Remove(material);
                }
                SendItem(conn, eBroadType.WHERE_CARRY, material);
            }
            role.m_Gold -= cost;
            SendMoney(conn, role);
            item.m_Progress += points;
            int need = int.Parse(Or(refine.GetIniData(quality, "Exp" + item.m_Star), "0"));
            if (item.m_Progress >= need)
            {
                if (item.m_Star < 5)
                {
                    item.m_Progress -= need;
                    item.m_Star++;
                }
                else if (int.Parse(quality) < int.Parse(Or(equip.GetIniData(row, "upMaxLv"), "0")))
                {
                    item.m_Progress -= need;
                    item.m_Id++;
                    item.m_Star = 1;
                }
            }
        }
        Ids.Head(new RecvRefineEquipMsg().m_ID);
        NetMsg.FormatByte(result);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatInt(item != null ? item.m_Id : 0);
        NetMsg.FormatInt(item != null ? item.m_Star : 0);
        NetMsg.FormatInt(item != null ? item.m_Progress : 0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + new RecvRefineEquipMsg().m_ID + " RecvRefineEquipMsg result " + result + " item " + guid
            + (item != null ? " id " + item.m_Id + " star " + item.m_Star + " points " + item.m_Progress : string.Empty));
    }

    // On entering, each worn or carried item strengthened or refined before is told with its
    // levels, as the answers to those requests tell them.
    void SendEquipLevels(Connection conn, Role role)
    {
        foreach (RoleItem item in role.m_Equip.FindAll(i => i.m_Intensify > 0 || i.m_Star > 0 || i.m_Progress > 0).Concat(role.m_Bag.FindAll(i => i.m_Intensify > 0 || i.m_Star > 0 || i.m_Progress > 0)))
        {
            Ids.Head(new RecvIntensifyItemMsg().m_ID);
            NetMsg.FormatByte((byte)IntensifyItemRes.INTENSIFYITEM_SUCCESS);
            NetMsg.FormatInt64(item.m_Guid);
            NetMsg.FormatShort((short)item.m_Intensify);
            conn.Send(NetMsg.EndFormat());
            Ids.Head(new RecvRefineEquipMsg().m_ID);
            NetMsg.FormatByte(0);
            NetMsg.FormatInt64(item.m_Guid);
            NetMsg.FormatInt(item.m_Id);
            NetMsg.FormatInt(item.m_Star);
            NetMsg.FormatInt(item.m_Progress);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> RecvIntensifyItemMsg, RecvRefineEquipMsg item " + item.m_Guid + " level " + item.m_Intensify + " star " + item.m_Star + " points " + item.m_Progress);
        }
    }

    // The role's item of this guid, worn or carried, or worn by one of its partners (told in
    // SeReNM_EQUIP_INFO, with its levels), or null.
    static RoleItem FindItem(Role role, long guid)
    {
        RoleItem item = role.m_Equip.Find(i => i.m_Guid == guid) ?? role.m_Bag.Find(i => i.m_Guid == guid);
        return item ?? role.m_PartnerEquip.Values.SelectMany(l => l).FirstOrDefault(i => i.m_Guid == guid);
    }
}
