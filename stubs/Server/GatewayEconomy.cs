// Stand-in for the game's gateway, the requests of the economy (the partial class Gateway of
// Gateway.cs): SendBuyShopGoodsMsg buys goods of the shop table for their yuanbao (the bag's new
// item, RecvChangeMoneyMsg and RecvBuyShopGoodsMsg); NM_SPC_PURCHASEMsg opens a purchase order
// (its id and the server's, which the channel's payment SDK is handed; the money comes only with a
// paid order, which no stand-in reports); RechargeLogMsg is logged.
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
}
