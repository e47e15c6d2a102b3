// Stand-in for the game's gateway, its social requests: chat (ChatMsg, GMMsg), relayed as the
// client's RecvChatMsg (32: sendid, receiveid, channel, fromuser, touser, context, vip). A line of
// the general channel (0) goes to every role in the game, a private one (4) to its sender and the
// role it names, or back to the sender alone with no receiver when that role is not in the game;
// a GM command, which the stand-in does not know, is answered on the system channel (5) to its
// sender.
using System;
using System.Collections.Generic;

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
