// Stand-in for the game's gateway, another player's detail: SendSeeOtherMsg (the role view asked
// for from his detail popup) is answered from that role's state with RecvSeeOtherMsg: his guid,
// name, level, head and partners.
using System;

public partial class Gateway
{
    // SendSeeOtherMsg.FomatMsg: the player's guid, from the arena (1) or not (0). RecvSeeOtherMsg:
    // guid, name, level, head, the count of partners (a byte) and their general_main ids.
    void SeeOther(Connection conn, ushort id)
    {
        long guid = NetMsg.UnFormatInt64();
        byte athletic = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
        Role other = State.FindRole(guid);
        Log.Line(conn.m_Name + " <- " + id + " SendSeeOtherMsg " + guid + " arena " + athletic + (other != null ? string.Empty : ", no such role, not served"));
        if (other == null)
        {
            return;
        }
        ushort reply = new RecvSeeOtherMsg().m_ID;
        Ids.Head(reply);
        NetMsg.FormatInt64(other.m_Id);
        NetMsg.FormatString(other.m_Name);
        NetMsg.FormatInt(other.m_Level);
        NetMsg.FormatInt(other.m_Model);
        NetMsg.FormatByte((byte)other.m_Partners.Count);
        foreach (int partner in other.m_Partners)
        {
            NetMsg.FormatInt(partner);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + reply + " RecvSeeOtherMsg role " + other.m_Id + " " + other.m_Name + " level " + other.m_Level + " partners " + string.Join(",", other.m_Partners));
    }
}
