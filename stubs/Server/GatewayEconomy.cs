// Stand-in for the game's gateway, the requests of the economy (the partial class Gateway of
// Gateway.cs): SendBuyShopGoodsMsg buys goods of the shop table for their yuanbao (the bag's new
// item, RecvChangeMoneyMsg and RecvBuyShopGoodsMsg).
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort BuyShopGoodsId = new SendBuyShopGoodsMsg().m_ID;
    static readonly ushort RecvBuyShopGoodsId = new RecvBuyShopGoodsMsg().m_ID;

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
}
