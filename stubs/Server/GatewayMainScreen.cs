// Stand-in for the game's gateway, the main screen's requests (issue 17, W14): the online award
// (OnlineAwardStateMsg, sent on entering and answered; OnLineAwardResultMsg claims a due award: the
// gold of [role] onlinegold as a money change, RecvChangeMoneyMsg, then the new state; the awards
// of a day are [role] onlinecount, each due [role] onlinetime seconds after the last or after
// entering the game).
using System;

public partial class Gateway
{
    // OnlineAwardStateMsg / OnLineAwardResultMsg as the client reads them: the seconds until the
    // next award, the awards left today.
    void SendOnlineState(Connection conn, Role role, ushort id)
    {
        StartOnlineDay(role);
        int remain = (int)Math.Ceiling(Math.Max(0, (role.m_OnlineDue - DateTime.Now).TotalSeconds));
        Ids.Head(id);
        NetMsg.FormatInt(role.m_OnlineLeft > 0 ? remain : 0);
        NetMsg.FormatByte((byte)role.m_OnlineLeft);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + (id == Ids.OnlineAwardState ? " OnlineAwardStateMsg" : " OnLineAwardResultMsg") + " next in " + remain + "s, " + role.m_OnlineLeft + " left");
    }

    // On entering the game the next award is due after [role] onlinetime seconds.
    void EnterOnlineAward(Connection conn, Role role)
    {
        role.m_OnlineDue = DateTime.Now.AddSeconds(m_Settings.GetInt("role", "onlinetime", 600));
        SendOnlineState(conn, role, Ids.OnlineAwardState);
    }

    // A claim gives the award if one is due and left today, and starts the wait for the next.
    void ClaimOnlineAward(Connection conn, Role role)
    {
        StartOnlineDay(role);
        bool due = role.m_OnlineLeft > 0 && DateTime.Now >= role.m_OnlineDue;
        Log.Line(conn.m_Name + " <- " + Ids.OnLineAwardResult + " OnLineAwardResultMsg" + (due ? string.Empty : ", no award due"));
        if (due)
        {
            role.m_OnlineLeft--;
            role.m_OnlineDue = DateTime.Now.AddSeconds(m_Settings.GetInt("role", "onlinetime", 600));
            role.m_Gold += m_Settings.GetInt("role", "onlinegold", 100);
            SendAwardMoney(conn, role);
        }
        SendOnlineState(conn, role, Ids.OnLineAwardResult);
    }

    // A new day starts with [role] onlinecount awards.
    void StartOnlineDay(Role role)
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (role.m_OnlineDay != today)
        {
            role.m_OnlineDay = today;
            role.m_OnlineLeft = m_Settings.GetInt("role", "onlinecount", 8);
        }
    }

    // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, two materials, the recharged sum,
    // yuanqi, show the change (1), fame.
    static void SendAwardMoney(Connection conn, Role role)
    {
        Ids.Head(Ids.RecvChangeMoney);
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        for (int i = 0; i < 5; i++)
        {
            NetMsg.FormatInt(0);
        }
        NetMsg.FormatByte(1);
        NetMsg.FormatInt(role.m_Fame);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvChangeMoney + " RecvChangeMoneyMsg gold " + role.m_Gold + " yuanbao " + role.m_YuanBao);
    }
}
