// Stand-in for the game's gateway, its social requests: chat (ChatMsg, GMMsg), relayed as the
// client's RecvChatMsg (32: sendid, receiveid, channel, fromuser, touser, context, vip). A line of
// the general channel (0) goes to every role in the game, a private one (4) to its sender and the
// role it names, or back to the sender alone with no receiver when that role is not in the game;
// a GM command, which the stand-in does not know, is answered on the system channel (5) to its
// sender.
// Friends: FriendMsg (2004: rolename, type, errcode) type 0 asks the role named, who is told
// (FriendMsg type 0 with the asker's sex, profession and level) while the asker is told the request
// went (type 9); a name of no role in the game, or the asker's own or a friend's, is refused (type
// 6, errcode 2 or 0). Type 4 accepts the request of the role named: both become friends
// (RecvFriendListMsg 448 type 0 to the asker, 5 to the one who accepted, and FriendMsg type 4 to
// the asker); type 5 turns it down (FriendMsg type 5 to the asker); an answer to no request is not
// served. Type 1 removes a friend on both sides (RecvFriendListMsg type 1). The list request
// (RecvFriendListMsg: roleid) is answered with a RecvFriendListMsg type 5 for each friend. A line
// of the one-to-one chat window (ChatWindowMsg 2003: rolename, context) goes to that friend, as a
// ChatWindowMsg from its sender, who is told of the friend (RecvChatWindowInfoMsg 112: name, level,
// camp, guild). The quick add (FriendFastAddMsg 2005) is told the roles in the game that are not yet
// friends (RecvFriendFastAddMsg 110).
// Mail: on entering, the mails of the role's box (RecvMailListMsg 3200; a new role's first entry
// puts [role] mails there); SendNM_READ_MAIL marks one read, SendNM_GET_MAIL_FIlES gives its
// attachments (items into the bag, RecvItemChangeMsg; gold, RecvChangeMoneyMsg; experience,
// RecvSPCExpMsg) and answers RecvGetMailFilesMsg 3201, SeReNM_DELETE_MAIL removes it and is sent
// back.
// Broadcasts: on entering, the role is told the texts of [affiche] texts (RecvDynamicAfficheMsg
// 370: priority, text), the higher priority first, which its main screen scrolls, and the notice of the day, [affiche] notice
// (RecvAnnouncementMsg 3202), which it shows once in the game.
// Rankings: SendHonourListMsg (3203) is answered with the three leaderboards of the server's roles
// (RecvHonourListMsg 3204), each with the seconds left to its award, the next midnight: power, the
// attack power that the player data gives every role ([role] power), the higher level first;
// partners, how many the role has; wealth, its gold.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Gateway
{
    // ChatMsg.FomatMsg: sendid, channel, fromuser, touser, context, vip
    void Chat(Connection conn)
    {
        NetMsg.UnFormatInt64();
        short channel = NetMsg.UnFormatShort();
        NetMsg.UnFormatString();
        string touser = NetMsg.UnFormatString();
        string context = NetMsg.UnFormatString();
        NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Log.Line(conn.m_Name + " <- " + (ushort)MSG_ID.MSG_ID_CHAT + " ChatMsg channel " + channel + (touser != string.Empty ? " to " + touser : string.Empty) + ": " + context);
        List<Role> to;
        Role receiver = null;
        if (channel == (short)ChatChannel.PRIVATE)
        {
            receiver = State.m_Roles.Find(r => r.m_Gateway != null && r.m_Name == touser);
            to = new List<Role> { role };
            if (receiver != null)
            {
                to.Add(receiver);
            }
        }
        else if (channel == (short)ChatChannel.GENERAL)
        {
            to = State.m_Roles.FindAll(r => r.m_Gateway != null);
        }
        else
        {
            to = Others(conn.m_InViewMap, role);
            to.Add(role);
        }
        foreach (Role r in to)
        {
            SendChat(r.m_Gateway, role.m_Id, receiver != null ? receiver.m_Id : 0, channel, role.m_Name, receiver != null ? receiver.m_Name : string.Empty, context, role.m_Vip);
        }
    }

    // GMMsg.FomatMsg: the command line
    void Gm(Connection conn)
    {
        string command = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- " + (ushort)MSG_ID.MSG_ID_GM + " GMMsg " + command);
        SendChat(conn, 0, conn.m_Role.m_Id, (short)ChatChannel.SYSTEM, string.Empty, conn.m_Role.m_Name, "no such command: " + command, 0);
    }

    // FriendMsg.FomatMsg: rolename, type, errcode
    void Friend(Connection conn)
    {
        string name = NetMsg.UnFormatString();
        short type = NetMsg.UnFormatShort();
        NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        Role other = State.m_Roles.Find(r => r.m_Name == name && r.m_ServerId == role.m_ServerId);
        Log.Line(conn.m_Name + " <- " + (ushort)MSG_ID.MSG_ID_FRIEND + " FriendMsg type " + type + " " + name + (other == null ? ", no such role" : string.Empty));
        if (type == 0 || type == 8 || type == 10)
        {
            if (other == null || other.m_Gateway == null || other == role || role.m_Friends.Contains(other.m_Id))
            {
                SendFriend(conn, name, 6, (short)(other == null || other.m_Gateway == null ? 2 : 0), null);
                return;
            }
            if (!other.m_FriendAskers.Contains(role.m_Id))
            {
                other.m_FriendAskers.Add(role.m_Id);
            }
            SendFriend(other.m_Gateway, role.m_Name, 0, 0, role);
            SendFriend(conn, name, 9, 0, null);
        }
        else if (type == 4 && other != null && role.m_FriendAskers.Remove(other.m_Id))
        {
            role.m_Friends.Add(other.m_Id);
            other.m_Friends.Add(role.m_Id);
            SendFriendEntry(conn, 5, other);
            if (other.m_Gateway != null)
            {
                SendFriendEntry(other.m_Gateway, 0, role);
                SendFriend(other.m_Gateway, role.m_Name, 4, 0, null);
            }
        }
        else if (type == 5 && other != null && role.m_FriendAskers.Remove(other.m_Id) && other.m_Gateway != null)
        {
            SendFriend(other.m_Gateway, role.m_Name, 5, 0, null);
        }
        else if (type == 1 && other != null && role.m_Friends.Remove(other.m_Id))
        {
            other.m_Friends.Remove(role.m_Id);
            SendFriendEntry(conn, 1, other);
            if (other.m_Gateway != null)
            {
                SendFriendEntry(other.m_Gateway, 1, role);
            }
        }
    }

    // FriendFastAddMsg.FomatMsg: a byte. Each role of the server in the game that is not the asker
    // nor its friend is told (RecvFriendFastAddMsg 110: rolename, sex, prof, level, fight); with
    // none, one with no name.
    void FriendFastAdd(Connection conn)
    {
        NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        List<Role> others = State.m_Roles.FindAll(r => r.m_Gateway != null && r != role && r.m_ServerId == role.m_ServerId && !role.m_Friends.Contains(r.m_Id));
        Log.Line(conn.m_Name + " <- " + (ushort)MSG_ID.MSG_ID_FRIEND_FAST_ADD + " FriendFastAddMsg, " + others.Count + " to add");
        if (others.Count == 0)
        {
            others.Add(null);
        }
        foreach (Role other in others)
        {
            Ids.Head(110);
            NetMsg.FormatString(other != null ? other.m_Name : string.Empty);
            NetMsg.FormatShort(other != null ? other.m_Sex : (short)0);
            NetMsg.FormatShort(other != null ? other.m_Prof : (short)0);
            NetMsg.FormatShort(other != null ? (short)other.m_Level : (short)0);
            NetMsg.FormatInt(other != null ? m_Settings.GetInt("role", "power", 0) : 0);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> 110 RecvFriendFastAddMsg " + (other != null ? other.m_Name + " level " + other.m_Level : "none"));
        }
    }

    // ChatWindowMsg.FomatMsg: rolename, context
    void ChatWindow(Connection conn)
    {
        string name = NetMsg.UnFormatString();
        string context = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        Role friend = State.m_Roles.Find(r => r.m_Name == name && conn.m_Role.m_Friends.Contains(r.m_Id));
        Log.Line(conn.m_Name + " <- " + (ushort)MSG_ID.MSG_ID_CHATWINDOW + " ChatWindowMsg to " + name + ": " + context + (friend == null ? ", not a friend, not served" : string.Empty));
        if (friend == null)
        {
            return;
        }
        if (friend.m_Gateway != null)
        {
            Ids.Head((ushort)MSG_ID.MSG_ID_CHATWINDOW);
            NetMsg.FormatString(conn.m_Role.m_Name);
            NetMsg.FormatString(context);
            friend.m_Gateway.Send(NetMsg.EndFormat());
            Log.Line(friend.m_Gateway.m_Name + " -> " + (ushort)MSG_ID.MSG_ID_CHATWINDOW + " ChatWindowMsg from " + conn.m_Role.m_Name + ": " + context);
        }
        Ids.Head(112);
        NetMsg.FormatString(friend.m_Name);
        NetMsg.FormatShort((short)friend.m_Level);
        NetMsg.FormatShort(0);
        NetMsg.FormatString(string.Empty);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> 112 RecvChatWindowInfoMsg " + friend.m_Name + " level " + friend.m_Level);
    }

    // RecvFriendListMsg.FomatMsg: roleid
    void FriendList(Connection conn)
    {
        NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- 448 RecvFriendListMsg friends of " + conn.m_Role.m_Name + ": " + conn.m_Role.m_Friends.Count);
        foreach (long id in conn.m_Role.m_Friends)
        {
            SendFriendEntry(conn, 5, State.FindRole(id));
        }
    }

    // FriendMsg.UnFomatMsg: rolename, type, then for type 6 the errcode, for type 0 a short, sex,
    // profession and level of the asker.
    static void SendFriend(Connection to, string name, short type, short errcode, Role asker)
    {
        Ids.Head((ushort)MSG_ID.MSG_ID_FRIEND);
        NetMsg.FormatString(name);
        NetMsg.FormatShort(type);
        if (type == 6)
        {
            NetMsg.FormatShort(errcode);
        }
        else if (type == 0)
        {
            NetMsg.FormatShort(0);
            NetMsg.FormatShort(asker.m_Sex);
            NetMsg.FormatShort(asker.m_Prof);
            NetMsg.FormatShort((short)asker.m_Level);
        }
        to.Send(NetMsg.EndFormat());
        Log.Line(to.m_Name + " -> " + (ushort)MSG_ID.MSG_ID_FRIEND + " FriendMsg type " + type + " " + name + (type == 6 ? " errcode " + errcode : string.Empty));
    }

    // RecvFriendListMsg.UnFomatMsg: type, guid, head, name, level, last logout (empty while in the
    // game), server time.
    static void SendFriendEntry(Connection to, short type, Role friend)
    {
        Ids.Head(448);
        NetMsg.FormatShort(type);
        NetMsg.FormatInt64(friend.m_Id);
        NetMsg.FormatShort(friend.m_Model);
        NetMsg.FormatString(friend.m_Name);
        NetMsg.FormatShort((short)friend.m_Level);
        NetMsg.FormatString(friend.m_Gateway != null ? string.Empty : friend.m_LastLogin);
        NetMsg.FormatString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        to.Send(NetMsg.EndFormat());
        Log.Line(to.m_Name + " -> 448 RecvFriendListMsg type " + type + " " + friend.m_Name);
    }

    // What a role is told of its social side on entering: its mails and the broadcasts.
    void EnterSocial(Connection conn, Role role)
    {
        SendMails(conn, role);
        if (m_Settings.Get("affiche", "notice") != string.Empty)
        {
            Ids.Head(3202);
            NetMsg.FormatString(m_Settings.Get("affiche", "notice"));
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> 3202 RecvAnnouncementMsg " + m_Settings.Get("affiche", "notice"));
        }
        // [affiche] texts: priority:text ;-list, sent the higher priority first (the client plays
        // the first come first), equal ones in list order
        foreach (string entry in m_Settings.Get("affiche", "texts").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).OrderByDescending(e => byte.Parse(e.Substring(0, e.IndexOf(':')))))
        {
            int colon = entry.IndexOf(':');
            Ids.Head(370);
            NetMsg.FormatByte(byte.Parse(entry.Substring(0, colon)));
            NetMsg.FormatString(entry.Substring(colon + 1));
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> 370 RecvDynamicAfficheMsg " + entry);
        }
    }

    // RecvHonourListMsg.UnFomatMsg: per leaderboard (power, partner, wealth) the seconds left,
    // the row count, then rank, guid, name and value each.
    void Honour(Connection conn)
    {
        NetMsg.EndUnFormat();
        Log.Line(conn.m_Name + " <- 3203 SendHonourListMsg");
        List<Role> roles = State.m_Roles.FindAll(r => r.m_ServerId == conn.m_Role.m_ServerId);
        int power = m_Settings.GetInt("role", "power", 0);
        int remain = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
        Ids.Head(3204);
        string log = string.Empty;
        for (int board = 0; board < 3; board++)
        {
            Func<Role, long> value = board == 0 ? (Func<Role, long>)(r => power) : board == 1 ? (Func<Role, long>)(r => r.m_Partners.Count) : r => r.m_Gold;
            List<Role> ranked = new List<Role>(roles);
            ranked.Sort((a, b) => value(b) != value(a) ? value(b).CompareTo(value(a)) : b.m_Level != a.m_Level ? b.m_Level.CompareTo(a.m_Level) : a.m_Id.CompareTo(b.m_Id));
            NetMsg.FormatInt(remain);
            NetMsg.FormatInt(ranked.Count);
            log += (board == 0 ? " power" : board == 1 ? ", partners" : ", wealth");
            for (int i = 0; i < ranked.Count; i++)
            {
                NetMsg.FormatInt(i + 1);
                NetMsg.FormatInt64(ranked[i].m_Id);
                NetMsg.FormatString(ranked[i].m_Name);
                NetMsg.FormatInt64(value(ranked[i]));
                log += " " + ranked[i].m_Name + ":" + value(ranked[i]);
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> 3204 RecvHonourListMsg" + log);
    }

    // [role] mails: sender|subject|content|exp|gold|id:count/id:count ;-list. A mail is kept
    // [role] mailkeep seconds from its arrival.
    void SendMails(Connection conn, Role role)
    {
        if (!role.m_Dispatched)
        {
            foreach (string entry in m_Settings.Get("role", "mails").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = entry.Split('|');
                RoleMail mail = new RoleMail();
                mail.m_Id = role.m_Mails.Count == 0 ? 1 : role.m_Mails[role.m_Mails.Count - 1].m_Id + 1;
                mail.m_Sender = f[0];
                mail.m_Subject = f[1];
                mail.m_Content = f[2];
                mail.m_Exp = int.Parse(Or(f[3], "0"));
                mail.m_Gold = int.Parse(Or(f[4], "0"));
                foreach (string item in f[5].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    mail.m_Items.Add(int.Parse(item.Split(':')[0]));
                    mail.m_Items.Add(int.Parse(item.Split(':')[1]));
                }
                mail.m_Sent = DateTime.UtcNow.Ticks;
                role.m_Mails.Add(mail);
            }
        }
        // RecvMailListMsg.UnFomatMsg: count, then id, read, sender, subject, content, exp, gold,
        // seconds kept, attachment count, id and count each
        Ids.Head(3200);
        NetMsg.FormatInt(role.m_Mails.Count);
        foreach (RoleMail mail in role.m_Mails)
        {
            NetMsg.FormatInt64(mail.m_Id);
            NetMsg.FormatByte((byte)(mail.m_Read ? 1 : 0));
            NetMsg.FormatString(mail.m_Sender);
            NetMsg.FormatString(mail.m_Subject);
            NetMsg.FormatString(mail.m_Content);
            NetMsg.FormatInt(mail.m_Exp);
            NetMsg.FormatInt(mail.m_Gold);
            NetMsg.FormatInt(Math.Max(0, m_Settings.GetInt("role", "mailkeep", 604800) - (int)((DateTime.UtcNow.Ticks - mail.m_Sent) / TimeSpan.TicksPerSecond)));
            NetMsg.FormatByte((byte)(mail.m_Items.Count / 2));
            foreach (int value in mail.m_Items)
            {
                NetMsg.FormatInt(value);
            }
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> 3200 RecvMailListMsg " + role.m_Mails.Count + " mails");
    }

    // SendNM_READ_MAIL, SendNM_GET_MAIL_FIlES, SeReNM_DELETE_MAIL.FomatMsg: the mail id
    void Mail(Connection conn, ushort id)
    {
        long mailId = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
        Role role = conn.m_Role;
        RoleMail mail = role.m_Mails.Find(m => m.m_Id == mailId);
        string what = id == new SendNM_READ_MAIL().m_ID ? "SendNM_READ_MAIL" : id == new SeReNM_DELETE_MAIL().m_ID ? "SeReNM_DELETE_MAIL" : "SendNM_GET_MAIL_FIlES";
        Log.Line(conn.m_Name + " <- " + id + " " + what + " mail " + mailId + (mail == null ? ", not a mail of the role, not served" : string.Empty));
        if (mail == null)
        {
            return;
        }
        if (id == new SendNM_READ_MAIL().m_ID)
        {
            mail.m_Read = true;
        }
        else if (id == new SeReNM_DELETE_MAIL().m_ID)
        {
            role.m_Mails.Remove(mail);
            Ids.Head(id);
            NetMsg.FormatInt64(mailId);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + id + " SeReNM_DELETE_MAIL mail " + mailId);
        }
        else
        {
            for (int i = 0; i < mail.m_Items.Count; i += 2)
            {
                SendItem(conn, eBroadType.WHERE_CARRY, State.AddItem(role.m_Bag, mail.m_Items[i], mail.m_Items[i + 1]));
            }
            if (mail.m_Gold > 0)
            {
                // RecvChangeMoneyMsg.UnFomatMsg: gold, yuanbao, credits, two materials, the money
                // paid in, yuanqi, notice (1), fame
                role.m_Gold += mail.m_Gold;
                Ids.Head(new RecvChangeMoneyMsg().m_ID);
                NetMsg.FormatInt(role.m_Gold);
                NetMsg.FormatInt(role.m_YuanBao);
                for (int i = 0; i < 5; i++)
                {
                    NetMsg.FormatInt(0);
                }
                NetMsg.FormatByte(1);
                NetMsg.FormatInt(role.m_Fame);
                conn.Send(NetMsg.EndFormat());
                Log.Line(conn.m_Name + " -> " + new RecvChangeMoneyMsg().m_ID + " RecvChangeMoneyMsg gold " + role.m_Gold);
            }
            if (mail.m_Exp > 0)
            {
                role.m_Exp += mail.m_Exp;
                Ids.Head(Ids.RecvSPCExp);
                NetMsg.FormatInt(mail.m_Exp);
                NetMsg.FormatByte(0);
                conn.Send(NetMsg.EndFormat());
                Log.Line(conn.m_Name + " -> " + Ids.RecvSPCExp + " RecvSPCExpMsg exp " + mail.m_Exp);
            }
            mail.m_Items.Clear();
            mail.m_Gold = 0;
            mail.m_Exp = 0;
            Ids.Head(3201);
            NetMsg.FormatInt64(mailId);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> 3201 RecvGetMailFilesMsg mail " + mailId);
        }
    }

    static void SendChat(Connection to, long sendid, long receiveid, short channel, string fromuser, string touser, string context, int vip)
    {
        ushort id = new RecvChatMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt64(sendid);
        NetMsg.FormatInt64(receiveid);
        NetMsg.FormatShort(channel);
        NetMsg.FormatString(fromuser);
        NetMsg.FormatString(touser);
        NetMsg.FormatString(context);
        NetMsg.FormatInt(vip);
        to.Send(NetMsg.EndFormat());
        Log.Line(to.m_Name + " -> " + id + " RecvChatMsg channel " + channel + " from " + (fromuser != string.Empty ? fromuser : "the server") + (touser != string.Empty ? " to " + touser : string.Empty) + ": " + context);
    }
}
