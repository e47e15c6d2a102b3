// Stand-in for the game's gateway, the requests of the economy (the partial class Gateway of
// Gateway.cs): SendBuyShopGoodsMsg buys goods of the shop table for their yuanbao (the bag's new
// item, RecvChangeMoneyMsg and RecvBuyShopGoodsMsg); NM_SPC_PURCHASEMsg opens a purchase order
// (its id and the server's, which the channel's payment SDK is handed; the money comes only with a
// paid order, which no stand-in reports); SeReNM_CL_CHECK_TOKEN hands the 360 recharge the
// account's access token, the paynotify address and globalconf yuanBaoBiLi; RechargeLogMsg is logged. On entering, the sum recharged
// (RecvChangeMoneyMsg); SendGetVipAwardMsg and SendGetTotalPayAward give a reached level's award of
// the vip and total_pay tables once (RecvGetVipAwardMsg, RecvGetTotalPayAwardMsg with the flags; a
// level taken or not reached is refused with the flags).
// The sign-in calendar: SendApplyQianDaoInfoMsg, SendQianDaoAndBuQianMsg (today's sign-in with
// sign_everyday's item, a missed day's for globalconf PatchSignInCost yuanbao) and
// SendGetLianQianAwardMsg (a streak tier of sign_ordinary, RecvGetLianQianAwardMsg) are answered
// with the month's state (RecvQianDaoInfoMsg). On entering, the seven-day login's days and awards
// taken (RecvLeiJiLoginPushMsg); SendLeiJiLoginGetAwardMsg gives a day's accumulateaward items
// once the role has entered on that many days (RecvLeiJiLoginGetAwardMsg).
using System;
using System.Collections.Generic;

public partial class Gateway
{
    static readonly ushort BuyShopGoodsId = new SendBuyShopGoodsMsg().m_ID;
    static readonly ushort RecvBuyShopGoodsId = new RecvBuyShopGoodsMsg().m_ID;
    static readonly ushort PurchaseId = new NM_SPC_PURCHASEMsg().m_ID;
    static readonly ushort RechargeLogId = new RechargeLogMsg().m_ID;
    static readonly ushort CheckTokenId = new SeReNM_CL_CHECK_TOKEN().m_ID;
    // The channels whose purchase reply carries the order (NM_SPC_PURCHASEMsg.UnFomat).
    static readonly Login_Type[] s_OrderChannels = { Login_Type.IOS__PP, Login_Type.a_sbdzf, Login_Type.a_s__xm, Login_Type.ios__dj,
        Login_Type.a_sduok, Login_Type.a_s0086, Login_Type.a_skeke, Login_Type.a_sipay, Login_Type.a_svivo, Login_Type.a_sip00, Login_Type.a_s__dj };
    static long s_NextOrder = 1;
    static readonly ushort VipAwardId = new SendGetVipAwardMsg().m_ID;
    static readonly ushort RecvVipAwardId = new RecvGetVipAwardMsg().m_ID;
    static readonly ushort TotalPayAwardId = new SendGetTotalPayAward().m_ID;
    static readonly ushort RecvTotalPayAwardId = new RecvGetTotalPayAwardMsg().m_ID;
    static readonly ushort QianDaoInfoId = new SendApplyQianDaoInfoMsg().m_ID;
    static readonly ushort QianDaoId = new SendQianDaoAndBuQianMsg().m_ID;
    static readonly ushort LianQianAwardId = new SendGetLianQianAwardMsg().m_ID;
    static readonly ushort RecvLianQianAwardId = new RecvGetLianQianAwardMsg().m_ID;
    static readonly ushort RecvQianDaoInfoId = new RecvQianDaoInfoMsg().m_ID;
    static readonly ushort LeiJiPushId = new RecvLeiJiLoginPushMsg().m_ID;
    static readonly ushort LeiJiAwardId = new SendLeiJiLoginGetAwardMsg().m_ID;
    static readonly ushort RecvLeiJiAwardId = new RecvLeiJiLoginGetAwardMsg().m_ID;

    // SendBuyShopGoodsMsg.FomatMsg: the shop table's row, the goods' item id, the number. The goods
    // cost price * n + priceadd * n(n-1)/2 yuanbao (ShopBroad.TotalMoney); a role that cannot pay
    // is not served. RecvBuyShopGoodsMsg: err (0 bought, 14 the bag is full). A row of the yuanqi
    // shop (tag 8) is bought with yuanqi (GatewayArena.cs).
    void BuyShopGoods(Connection conn)
    {
        int index = NetMsg.UnFormatInt();
        int id = NetMsg.UnFormatInt();
        int num = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        GCGame.Table.Table shop = m_Settings.ReadTable("shop");
        string row = index.ToString();
        if (shop.GetIniData(row, "tag") == ((int)EMSHOPTAGTYPE.SHOPTAG_YUANQI).ToString())
        {
            BuyYuanqiGoods(conn, index, id, num);
            return;
        }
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

    // SeReNM_CL_CHECK_TOKEN.FomatMsg: the login type. The reply: the access token of the role's
    // account from its channel login, where the channel tells of a paid order (the settings'
    // paynotify) and the yuanbao of one yuan (globalconf yuanBaoBiLi).
    void CheckToken(Connection conn)
    {
        Login_Type type = (Login_Type)NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        string token = State.FindAccount(conn.m_Role.m_Account).m_Token;
        string notify = m_Settings.PayNotifyUrl();
        int rate = int.Parse(m_Settings.ReadTable("globalconf").GetIniData("yuanBaoBiLi", "Value"));
        Log.Line(conn.m_Name + " <- " + CheckTokenId + " SeReNM_CL_CHECK_TOKEN " + type);
        Ids.Head(CheckTokenId);
        NetMsg.FormatString(token);
        NetMsg.FormatString(notify);
        NetMsg.FormatInt(rate);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + CheckTokenId + " SeReNM_CL_CHECK_TOKEN token " + token + " notify " + notify + " rate " + rate);
    }

    // RechargeLogMsg: no body and no reply.
    void RechargeLog(Connection conn)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + RechargeLogId + " RechargeLogMsg, logged");
    }

    // What the economy tells on entering: the money with the sum recharged and the yuanqi, untold
    // (show-tip 0).
    // A day's first entry counts one more login day; RecvLeiJiLoginPushMsg: the days left of
    // globalconf huodongchixushijian, the login days, the awards taken.
    void EnterEconomy(Connection conn, Role role)
    {
        SendMoney(conn, role, 0);
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        if (role.m_LoginDate != today)
        {
            role.m_LoginDate = today;
            role.m_LoginDays++;
        }
        int left = Math.Max(0, int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("huodongchixushijian", "Value"), "7")) - role.m_LoginDays);
        Ids.Head(LeiJiPushId);
        NetMsg.FormatInt(left);
        NetMsg.FormatInt(role.m_LoginDays);
        NetMsg.FormatInt(role.m_LoginAwards);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + LeiJiPushId + " RecvLeiJiLoginPushMsg days " + role.m_LoginDays + " left " + left + " taken " + role.m_LoginAwards);
    }

    // SendGetVipAwardMsg.FomatMsg: the VIP level. A level up to the role's VIP whose award is not
    // taken gives the vip table's onceItem1..5 and onceEquipe1 (id;count, 0 none).
    void VipAward(Connection conn)
    {
        int level = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        byte err = (byte)(level < 1 || level > role.m_Vip ? 2 : (role.m_VipFlag & (1 << (level - 1))) != 0 ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + VipAwardId + " SendGetVipAwardMsg level " + level + (err == 2 ? ", above the role's VIP" : err == 1 ? ", taken already" : string.Empty));
        role.m_VipFlag = Award(conn, "vip", level, new string[] { "onceItem1", "onceItem2", "onceItem3", "onceItem4", "onceItem5", "onceEquipe1" }, role.m_VipFlag, RecvVipAwardId, err);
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
        byte err = (byte)(level < 1 || pay == string.Empty || int.Parse(pay) > paid ? 2 : (role.m_TotalPayFlag & (1 << (level - 1))) != 0 ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + TotalPayAwardId + " SendGetTotalPayAward level " + level + (err == 2 ? ", not reached" : err == 1 ? ", taken already" : string.Empty));
        role.m_TotalPayFlag = Award(conn, "total_pay", level, new string[] { "item1", "item2", "item3", "item4", "item5", "equipe" }, role.m_TotalPayFlag, RecvTotalPayAwardId, err);
    }

    // The award of a table's level into the bag, unless it is refused (err 1 taken, 2 not reached)
    // or the bag has too few free grids (err 14); the reply: err, the flag with the level's bit once
    // given. Returns the flag.
    int Award(Connection conn, string table, int level, string[] columns, int flag, ushort replyId, byte err)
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
        if (err == 0 && role.m_Bag.Count + items.Count > m_Settings.GetInt("role", "bag", 36))
        {
            err = 14;
        }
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

    // The calendar's today ([role] signdate, else the machine's date); a new month starts the
    // role's calendar over.
    DateTime SignToday(Role role)
    {
        string date = m_Settings.Get("role", "signdate");
        DateTime today = date == string.Empty ? DateTime.Today : DateTime.ParseExact(date, "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        if (role.m_SignMonth != today.Year * 100 + today.Month)
        {
            role.m_SignMonth = today.Year * 100 + today.Month;
            role.m_SignFlag = 0;
            role.m_SignAwards = 0;
        }
        return today;
    }

    // The signed days up to today without a gap (EverydayQianDaoBoard.SignCnt).
    static int SignStreak(Role role, int today)
    {
        int count = 0;
        for (int day = today; day > 0 && (role.m_SignFlag & (1L << day)) != 0; day--)
        {
            count++;
        }
        return count;
    }

    // RecvQianDaoInfoMsg: the server time, the signed days, the five tiers' states (1 taken, 2 the
    // streak reaches sign_ordinary's ContDay, 0 not).
    void SendQianDaoInfo(Connection conn, Role role)
    {
        DateTime today = SignToday(role);
        GCGame.Table.Table tiers = m_Settings.ReadTable("sign_ordinary");
        int streak = SignStreak(role, today.Day);
        Ids.Head(RecvQianDaoInfoId);
        NetMsg.FormatString(today.ToString("M/d/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
        NetMsg.FormatInt64(role.m_SignFlag);
        string states = string.Empty;
        for (int tier = 1; tier <= 5; tier++)
        {
            byte state = (byte)((role.m_SignAwards & (1 << tier)) != 0 ? 1 : streak >= int.Parse(Or(tiers.GetIniData((today.Month * 100 + tier).ToString(), "ContDay"), "99")) ? 2 : 0);
            NetMsg.FormatByte(state);
            states += state;
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvQianDaoInfoId + " RecvQianDaoInfoMsg " + today.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " signed " + role.m_SignFlag + " streak " + streak + " tiers " + states);
    }

    // SendApplyQianDaoInfoMsg: no body.
    void QianDaoInfo(Connection conn)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + QianDaoInfoId + " SendApplyQianDaoInfoMsg");
        SendQianDaoInfo(conn, conn.m_Role);
    }

    // SendQianDaoAndBuQianMsg.FomatMsg: the day. Today signs for sign_everyday's ShowID item
    // (id;count) of the day; an earlier unsigned day of the month for PatchSignInCost yuanbao; any
    // other day is refused with the month's state alone.
    void QianDao(Connection conn)
    {
        int day = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        DateTime today = SignToday(role);
        int cost = day < today.Day ? int.Parse(m_Settings.ReadTable("globalconf").GetIniData("PatchSignInCost", "Value")) : 0;
        bool signs = day >= 1 && day <= today.Day && (role.m_SignFlag & (1L << day)) == 0 && cost <= role.m_YuanBao;
        Log.Line(conn.m_Name + " <- " + QianDaoId + " SendQianDaoAndBuQianMsg day " + day + (signs ? cost > 0 ? ", made up for " + cost : string.Empty : ", signed, not this month's past or too little yuanbao, refused"));
        if (!signs)
        {
            SendQianDaoInfo(conn, role);
            return;
        }
        role.m_SignFlag |= 1L << day;
        string show = m_Settings.ReadTable("sign_everyday").GetIniData((today.Month * 100 + day).ToString(), "ShowID");
        if (show != string.Empty && show != "0")
        {
            string[] idCount = show.Split(';');
            SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1])));
        }
        if (cost > 0)
        {
            role.m_YuanBao -= cost;
            SendMoney(conn, role);
        }
        SendQianDaoInfo(conn, role);
    }

    // SendGetLianQianAwardMsg.FomatMsg: the tier 1..5. A tier the streak reaches and not taken gives
    // sign_ordinary's AwardItem1..5 (id;count); RecvGetLianQianAwardMsg: result 0.
    void LianQianAward(Connection conn)
    {
        int tier = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        DateTime today = SignToday(role);
        GCGame.Table.Table tiers = m_Settings.ReadTable("sign_ordinary");
        string row = (today.Month * 100 + tier).ToString();
        bool gives = tier >= 1 && tier <= 5 && (role.m_SignAwards & (1 << tier)) == 0
            && SignStreak(role, today.Day) >= int.Parse(Or(tiers.GetIniData(row, "ContDay"), "99"));
        Log.Line(conn.m_Name + " <- " + LianQianAwardId + " SendGetLianQianAwardMsg tier " + tier + (gives ? string.Empty : ", not reached or taken, not served"));
        if (!gives)
        {
            return;
        }
        role.m_SignAwards |= 1 << tier;
        for (int i = 1; i <= 5; i++)
        {
            string cell = Or(tiers.GetIniData(row, "AwardItem" + i), "0");
            if (cell != "0")
            {
                string[] idCount = cell.Split(';');
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1])));
            }
        }
        Ids.Head(RecvLianQianAwardId);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvLianQianAwardId + " RecvGetLianQianAwardMsg result 0");
        SendQianDaoInfo(conn, role);
    }

    // SendLeiJiLoginGetAwardMsg.FomatMsg: the day 1..7. RecvLeiJiLoginGetAwardMsg: result (0 given:
    // accumulateaward's AwardItem1..4 with AwardNum1..4; 1 taken already; 2 too few login days),
    // the awards taken.
    void LeiJiAward(Connection conn)
    {
        int day = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        byte res = (byte)(day < 1 || day > 7 || day > role.m_LoginDays ? 2 : (role.m_LoginAwards & (1 << (day - 1))) != 0 ? 1 : 0);
        Log.Line(conn.m_Name + " <- " + LeiJiAwardId + " SendLeiJiLoginGetAwardMsg day " + day);
        if (res == 0)
        {
            GCGame.Table.Table awards = m_Settings.ReadTable("accumulateaward");
            for (int i = 1; i <= 4; i++)
            {
                string id = Or(awards.GetIniData(day.ToString(), "AwardItem" + i), "0");
                if (id != "0")
                {
                    SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, int.Parse(id), int.Parse(Or(awards.GetIniData(day.ToString(), "AwardNum" + i), "1"))));
                }
            }
            role.m_LoginAwards |= 1 << (day - 1);
        }
        Ids.Head(RecvLeiJiAwardId);
        NetMsg.FormatByte(res);
        NetMsg.FormatInt(role.m_LoginAwards);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + RecvLeiJiAwardId + " RecvLeiJiLoginGetAwardMsg result " + res + " taken " + role.m_LoginAwards);
    }
}
