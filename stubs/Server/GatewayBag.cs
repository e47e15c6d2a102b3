// Stand-in for the game's gateway, the requests of the bag and its items (the partial class
// Gateway of Gateway.cs): SendNM_GS_CL_DEPOSIT_ITEM moves an item between the bag, the storehouse
// and the worn equipment (RecvItemChangeMsg for both containers); SendSaleGoodsMsg sells an item of
// the bag for item_main's price (RecvItemChangeMsg, RecvChangeMoneyMsg and the shop's
// RecvBuybackGoodsMsg); SendChangeNameMsg renames the role for one rename card of the bag
// (globalconf ChangeNameItemID) and answers RecvChangeNameMsg.
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort DepositId = new SendNM_GS_CL_DEPOSIT_ITEM().m_ID;
    static readonly ushort SaleId = new SendSaleGoodsMsg().m_ID;
    static readonly ushort ChangeNameId = new SendChangeNameMsg().m_ID;
    static readonly ushort RecvChangeMoneyId = new RecvChangeMoneyMsg().m_ID;
    static readonly ushort RecvChangeNameId = new RecvChangeNameMsg().m_ID;
    static readonly ushort RecvBuybackId = new RecvBuybackGoodsMsg().m_ID;

    // A container of the deposit request (eBroadType): 1 the worn equipment, 2 the bag, 3 the
    // storehouse; null for another (a partner's equipment).
    static List<RoleItem> Container(Role role, short type)
    {
        return type == (short)eBroadType.WHERE_EQUIP ? role.m_Equip : type == (short)eBroadType.WHERE_CARRY ? role.m_Bag
            : type == (short)eBroadType.WHERE_STORE ? role.m_Store : null;
    }

    // The grid of a deposit index: the worn equipment's are numbered from 1 (the slot's item type
    // less 7, BagItemBroad.shiyong, AutoDressManager.DressUp; a worn slot's m_index + 1,
    // BagItemBroad.sendNM_GS_CL_DEPOSIT_ITEM), the bag's and the storehouse's from 0 (their grids,
    // BagItemBroad.cunru).
    static short Grid(short type, short index)
    {
        return (short)(type == (short)eBroadType.WHERE_EQUIP ? index - 1 : index);
    }

    // SendNM_GS_CL_DEPOSIT_ITEM.FomatMsg: totype, toindex, fromtype, fromindex. The item of the
    // source grid goes to the target grid; an item there goes to the source grid. Each change is
    // told as the item out of its old container (count 0) and in the new one at its grid.
    void Deposit(Connection conn)
    {
        short toType = NetMsg.UnFormatShort();
        short toIndex = NetMsg.UnFormatShort();
        short fromType = NetMsg.UnFormatShort();
        short fromIndex = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        List<RoleItem> from = Container(role, fromType), to = Container(role, toType);
        short fromGrid = Grid(fromType, fromIndex), toGrid = Grid(toType, toIndex);
        RoleItem item = from != null ? from.Find(i => i.m_Grid == fromGrid) : null;
        Log.Line(conn.m_Name + " <- " + DepositId + " SendNM_GS_CL_DEPOSIT_ITEM from " + fromType + ":" + fromIndex + " to " + toType + ":" + toIndex
            + (to == null || item == null ? ", no item there or no such container, not served" : string.Empty));
        if (to == null || item == null)
        {
            return;
        }
        RoleItem other = to.Find(i => i.m_Grid == toGrid);
        Move(conn, item, from, fromType, to, toType, toGrid);
        if (other != null && other != item)
        {
            Move(conn, other, to, toType, from, fromType, fromGrid);
        }
    }

    void Move(Connection conn, RoleItem item, List<RoleItem> from, short fromType, List<RoleItem> to, short toType, short grid)
    {
        from.Remove(item);
        int count = item.m_Count;
        item.m_Count = 0;
        SendItem(conn, (eBroadType)fromType, item);
        item.m_Count = count;
        item.m_Grid = grid;
        to.Add(item);
        SendItem(conn, (eBroadType)toType, item);
    }

    // SendSaleGoodsMsg.FomatMsg: shop index, item id, the item's guid as text, number. An item of
    // the bag that item_main lets sell (cansell 1) goes for its price each: the bag's count less
    // the number (RecvItemChangeMsg) and the money (RecvChangeMoneyMsg: gold, yuanbao, credits,
    // two materials, recharge, yuanqi, show-tip 1, fame).
    void Sale(Connection conn)
    {
        NetMsg.UnFormatInt();
        int id = NetMsg.UnFormatInt();
        string guid = NetMsg.UnFormatString();
        int num = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        RoleItem item = role.m_Bag.Find(i => i.m_Guid.ToString() == guid && i.m_Id == id);
        GCGame.Table.Table items = m_Settings.ReadTable("item_main");
        bool sells = item != null && items.GetIniData(id.ToString(), "cansell") == "1" && num >= 1 && num <= item.m_Count;
        Log.Line(conn.m_Name + " <- " + SaleId + " SendSaleGoodsMsg item " + guid + " id " + id + " x" + num + (sells ? string.Empty : ", not in the bag, not to sell or not that many, not served"));
        if (!sells)
        {
            return;
        }
        int gold = (int)(double.Parse(Or(items.GetIniData(id.ToString(), "price"), "0"), System.Globalization.CultureInfo.InvariantCulture) * num);
        item.m_Count -= num;
        if (item.m_Count == 0)
        {
            role.m_Bag.Remove(item);
        }
        SendItem(conn, eBroadType.WHERE_CARRY, item);
        role.m_Gold += gold;
        SendMoney(conn, role);
        // RecvBuybackGoodsMsg: err (0 the shop took the goods), the goods' guid.
        Ids.Head(RecvBuybackId);
        NetMsg.FormatByte(0);
        NetMsg.FormatInt64(item.m_Guid);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvBuybackId + " RecvBuybackGoodsMsg err 0 item " + item.m_Guid);
    }

    // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, two materials, the sum recharged,
    // yuanqi, the show-tip byte (1: the change is told), fame.
    static void SendMoney(Connection conn, Role role, byte showTip = 1)
    {
        Ids.Head(RecvChangeMoneyId);
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(role.m_Recharge);
        NetMsg.FormatInt(role.m_YuanQi);
        NetMsg.FormatByte(showTip);
        NetMsg.FormatInt(role.m_Fame);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvChangeMoneyId + " RecvChangeMoneyMsg gold " + role.m_Gold + " yuanbao " + role.m_YuanBao + " recharged " + role.m_Recharge + " yuanqi " + role.m_YuanQi);
    }

    // SendChangeNameMsg.FomatMsg: the new name. RecvChangeNameMsg: result (ChangeNameRes: 0 done, 2
    // no rename card in the bag, 3 the name is taken), the name. A rename takes one card
    // (RecvItemChangeMsg).
    void ChangeName(Connection conn)
    {
        string name = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        string card = m_Settings.ReadTable("globalconf").GetIniData("ChangeNameItemID", "Value");
        RoleItem item = role.m_Bag.Find(i => i.m_Id.ToString() == card);
        byte result = (byte)(item == null ? 2 : State.NameTaken(name, role.m_ServerId) ? 3 : 0);
        Log.Line(conn.m_Name + " <- " + ChangeNameId + " SendChangeNameMsg " + name + (item == null ? ", no rename card " + card + " in the bag" : result == 3 ? ", the name is taken" : string.Empty));
        if (result == 0)
        {
            role.m_Name = name;
            item.m_Count--;
            if (item.m_Count == 0)
            {
                role.m_Bag.Remove(item);
            }
            SendItem(conn, eBroadType.WHERE_CARRY, item);
        }
        Ids.Head(RecvChangeNameId);
        NetMsg.FormatByte(result);
        NetMsg.FormatString(name);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvChangeNameId + " RecvChangeNameMsg result " + result + " " + name);
    }
}
