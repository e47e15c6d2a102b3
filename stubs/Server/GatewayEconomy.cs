// Stand-in for the game's gateway, the requests of the economy (the partial class Gateway of
// Gateway.cs): SendBuyShopGoodsMsg buys goods of the shop table for their yuanbao (the bag's new
// item, RecvChangeMoneyMsg and RecvBuyShopGoodsMsg); NM_SPC_PURCHASEMsg opens a purchase order
// (its id and the server's, which the channel's payment SDK is handed; the money comes only with a
// paid order, which no stand-in reports); RechargeLogMsg is logged. On entering, the sum recharged
// (RecvChangeMoneyMsg); SendGetVipAwardMsg and SendGetTotalPayAward give a reached level's award of
// the vip and total_pay tables once (RecvGetVipAwardMsg, RecvGetTotalPayAwardMsg with the flags).
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort BuyShopGoodsId = new SendBuyShopGoodsMsg().m_ID;
    static readonly ushort RecvBuyShopGoodsId = new RecvBuyShopGoodsMsg().m_ID;
    static readonly ushort PurchaseId = new NM_SPC_PURCHASEMsg().m_ID;
    static readonly ushort RechargeLogId = new RechargeLogMsg().m_ID;
    // The channels whose purchase reply carries the order (NM_SPC_PURCHASEMsg.UnFomat).
    static readonly Login_Type[] s_OrderChannels = { Login_Type.IOS__PP, Login_Type.a_sbdzf, Login_Type.a_s__xm, Login_Type.ios__dj,
        Login_Type.a_sduok, Login_Type.a_s0086, Login_Type.a_skeke, Login_Type.a_sipay, Login_Type.a_svivo, Login_Type.a_sip00, Login_Type.a_s__dj };
    static long s_NextOrder = 1;
    static readonly ushort VipAwardId = new SendGetVipAwardMsg().m_ID;
    static readonly ushort RecvVipAwardId = new RecvGetVipAwardMsg().m_ID;
    static readonly ushort TotalPayAwardId = new SendGetTotalPayAward().m_ID;
    static readonly ushort RecvTotalPayAwardId = new RecvGetTotalPayAwardMsg().m_ID;

    // SendBuyShopGoodsMsg.FomatMsg: the shop table's row, the goods' item id, the number. The goods
    // cost price * n + priceadd * n(n-1)/2 yuanbao (ShopBroad.TotalMoney); a role that cannot pay
    // is not served. RecvBuyShopGoodsMsg: err (0 bought, 14 the bag is full).
    void BuyShopGoods(Connection conn)
    {
        int index = NetMsg.UnFormatInt();
        int id = NetMsg.UnFormatInt();
        int num = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        GCGame.Table.Table shop = m_Settings.ReadTable("shop");
        string row = index.ToString();
        long price = long.Parse(Or(shop.GetIniData(row, "price"), "0"));
        long add = long.Parse(Or(shop.GetIniData(row, "priceadd"), "0"));
        long cost = price * num + (long)num * (num - 1) * add / 2;
        bool sells = shop.GetIniData(row, "goodsid") == id.ToString() && num >= 1 && cost <= role.m_YuanBao;
        Log.Line(conn.m_Name + " <- " + BuyShopGoodsId + " SendBuyShopGoodsMsg goods " + index + " id " + id + " x" + num + " cost " + cost
            + (sells ? string.Empty : ", no such goods or too little yuanbao, not served"));
        if (!sells)
        {
            return;
        }
        byte err = 0;
        if (role.m_Bag.Count >= m_Settings.GetInt("role", "bag", 36))
        {
            err = 14;
        }
        else
        {
            role.m_YuanBao -= (int)cost;
            SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, id, num));
            SendMoney(conn, role);
        }
        Ids.Head(RecvBuyShopGoodsId);
        NetMsg.FormatByte(err);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvBuyShopGoodsId + " RecvBuyShopGoodsMsg err " + err);
    }

    // NM_SPC_PURCHASEMsg.FomatMsg: the login type. The reply (the same message): for a channel that
    // pays through its SDK with the game's order, a new order id and the server id; no body for
    // the others.
    void Purchase(Connection conn)
    {
        Login_Type type = (Login_Type)NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        bool order = Array.IndexOf(s_OrderChannels, type) >= 0;
        long id = order ? s_NextOrder++ : 0;
        Log.Line(conn.m_Name + " <- " + PurchaseId + " NM_SPC_PURCHASEMsg " + type);
        Ids.Head(PurchaseId);
        if (order)
        {
            NetMsg.FormatInt64(id);
            NetMsg.FormatInt(conn.m_Role.m_ServerId);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + PurchaseId + " NM_SPC_PURCHASEMsg " + (order ? "order " + id + " server " + conn.m_Role.m_ServerId : "no order"));
    }

    // RechargeLogMsg: no body and no reply.
    void RechargeLog(Connection conn)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + RechargeLogId + " RechargeLogMsg, logged");
    }

    // What the economy tells on entering: the money with the sum recharged, untold (show-tip 0).
    void EnterEconomy(Connection conn, Role role)
    {
        SendMoney(conn, role, 0);
    }

    // SendGetVipAwardMsg.FomatMsg: the VIP level. A level up to the role's VIP whose award is not
    // taken gives the vip table's onceItem1..5 and onceEquipe1 (id;count, 0 none).
    void VipAward(Connection conn)
    {
        int level = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        bool gives = level >= 1 && level <= role.m_Vip && (role.m_VipFlag & (1 << (level - 1))) == 0;
        Log.Line(conn.m_Name + " <- " + VipAwardId + " SendGetVipAwardMsg level " + level + (gives ? string.Empty : ", above the role's VIP or taken, not served"));
        if (gives)
        {
            role.m_VipFlag = Award(conn, "vip", level, new string[] { "onceItem1", "onceItem2", "onceItem3", "onceItem4", "onceItem5", "onceEquipe1" }, role.m_VipFlag, RecvVipAwardId);
        }
    }

    // SendGetTotalPayAward.FomatMsg: the level. A level whose pay the sum recharged (divided by
    // globalconf yuanBaoBiLi) reaches and whose award is not taken gives total_pay's item1..5 and
    // equipe.
    void TotalPayAward(Connection conn)
    {
        int level = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        int paid = role.m_Recharge / int.Parse(m_Settings.ReadTable("globalconf").GetIniData("yuanBaoBiLi", "Value"));
        string pay = m_Settings.ReadTable("total_pay").GetIniData(level.ToString(), "pay");
        bool gives = pay != string.Empty && int.Parse(pay) <= paid && (role.m_TotalPayFlag & (1 << (level - 1))) == 0;
        Log.Line(conn.m_Name + " <- " + TotalPayAwardId + " SendGetTotalPayAward level " + level + (gives ? string.Empty : ", not reached or taken, not served"));
        if (gives)
        {
            role.m_TotalPayFlag = Award(conn, "total_pay", level, new string[] { "item1", "item2", "item3", "item4", "item5", "equipe" }, role.m_TotalPayFlag, RecvTotalPayAwardId);
        }
    }

    // The award of a table's level into the bag, unless the bag has too few free grids (err 14);
    // the reply: err, the flag with the level's bit once given. Returns the flag.
    int Award(Connection conn, string table, int level, string[] columns, int flag, ushort replyId)
    {
        Role role = conn.m_Role;
        GCGame.Table.Table rows = m_Settings.ReadTable(table);
        List<string[]> items = new List<string[]>();
        foreach (string column in columns)
        {
            string cell = Or(rows.GetIniData(level.ToString(), column), "0");
            if (cell != "0")
            {
                items.Add(cell.Split(';'));
            }
        }
        byte err = (byte)(role.m_Bag.Count + items.Count > m_Settings.GetInt("role", "bag", 36) ? 14 : 0);
        if (err == 0)
        {
            foreach (string[] idCount in items)
            {
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1])));
            }
            flag |= 1 << (level - 1);
        }
        Ids.Head(replyId);
        NetMsg.FormatByte(err);
        NetMsg.FormatInt(flag);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + replyId + " " + (replyId == RecvVipAwardId ? "RecvGetVipAwardMsg" : "RecvGetTotalPayAwardMsg") + " err " + err + " flag " + flag);
        return flag;
    }
}
