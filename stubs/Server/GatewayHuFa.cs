// Stand-in for the game's gateway, the fabao's guardian partners (the partial class Gateway of
// Gateway.cs). HuFaMsg puts a partner of the role on a guardian slot (1-4) of one of its fabaos (worn
// or carried) or, with partner 0, takes the slot's partner off; it is answered with HuFaMsg: the
// fabao, the slot, the partner and what the guardian gives, the fabao's main attribute (equipbase
// mainAttrType, mainAttrValue). The guardians stay with the fabao: the fabao list on entering
// (GetFaBaoListMsg) carries them, and a guardian partner comes marked as one (RecvPartnerOpenCntMsg).
using System;
using GCGame.Table;

public partial class Gateway
{
    static readonly ushort HuFaId = new HuFaMsg().m_ID;

    // HuFaMsg.FomatMsg: fabao guid, slot (from 1), partner (0 takes the slot's off). Not served: no
    // such fabao of the role, no such slot, a partner the role does not have.
    void HuFa(Connection conn)
    {
        long guid = NetMsg.UnFormatInt64();
        byte slot = NetMsg.UnFormatByte();
        int partner = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        RoleItem fabao = FindItem(role, guid);
        bool can = fabao != null && m_Settings.ReadTable("equipbase").GetIniData(fabao.m_Id.ToString(), "type") == "5"
            && slot >= 1 && slot <= fabao.m_Guards.Length && (partner == 0 || role.m_Partners.Contains(partner));
        Log.Line(conn.m_Name + " <- " + HuFaId + " HuFaMsg fabao " + guid + " slot " + slot + " partner " + partner + (can ? string.Empty : ", not served"));
        if (!can)
        {
            return;
        }
        fabao.m_Guards[slot - 1] = partner;
        Ids.Head(HuFaId);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatByte(slot);
        FormatGuard(fabao, slot - 1);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + HuFaId + " HuFaMsg fabao " + guid + " slot " + slot + " partner " + partner);
    }

    // A guardian slot as HuFaMsg and GetFaBaoListMsg read it: the partner (0 none), the attribute
    // type (short) and value (float) it gives, none for an empty slot.
    void FormatGuard(RoleItem fabao, int index)
    {
        Table equip = m_Settings.ReadTable("equipbase");
        bool guarded = fabao.m_Guards[index] != 0;
        NetMsg.FormatInt(fabao.m_Guards[index]);
        NetMsg.FormatShort(guarded ? short.Parse(Or(equip.GetIniData(fabao.m_Id.ToString(), "mainAttrType"), "0")) : (short)0);
        NetMsg.FormatInt(BitConverter.SingleToInt32Bits(guarded ? float.Parse(Or(equip.GetIniData(fabao.m_Id.ToString(), "mainAttrValue"), "0"), System.Globalization.CultureInfo.InvariantCulture) : 0f));
    }

    // Whether the partner guards a fabao of the role.
    static bool Guards(Role role, int partner)
    {
        return role.m_Bag.Exists(i => Array.IndexOf(i.m_Guards, partner) >= 0) || role.m_Equip.Exists(i => Array.IndexOf(i.m_Guards, partner) >= 0);
    }
}
