// Stand-in for the game's login server (binary frames): LoginMsg is answered with RecvLoginOKMsg
// (the account's role on the server, or none, and the gateway's address) or RecvLoginFailMsg;
// CreateRoleMsg, on the same connection, with RecvCreateRoleMsg; RandomNameMsg with RecvRandomNameMsg, a
// name from the name tables of the table bundle. Accounts are the billing server's (State), so a
// registered account logs in with its password.
using System;
using System.IO;
using GCGame.Table;

public class GameLogin : TcpService
{
    Settings m_Settings;

    public GameLogin(Settings settings)
        : base("login", settings.m_LoginPort)
    {
        m_Settings = settings;
    }

    protected override void Handle(Connection conn, byte[] frame)
    {
        NetMsg head = new NetMsg();
        NetMsg.BeginUnFormat(frame, 0, frame.Length);
        head.UnFormatHead();
        if (head.m_ID == Ids.Login)
        {
            // LoginMsg.FomatMsg: account, pwd, ostype, deviceGeneration, serverid
            string account = NetMsg.UnFormatString();
            string pwd = NetMsg.UnFormatString();
            byte ostype = NetMsg.UnFormatByte();
            string device = NetMsg.UnFormatString();
            int serverId = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " LoginMsg account=" + account + " ostype=" + ostype + " serverid=" + serverId);
            Login(conn, account, pwd, serverId);
        }
        else if (head.m_ID == Ids.CreateRole)
        {
            // CreateRoleMsg.FomatMsg: rolename, sex, prof, model
            string name = NetMsg.UnFormatString();
            short sex = NetMsg.UnFormatShort();
            short prof = NetMsg.UnFormatShort();
            short model = NetMsg.UnFormatShort();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " CreateRoleMsg name=" + name + " sex=" + sex + " prof=" + prof + " model=" + model);
            CreateRole(conn, name, sex, prof, model);
        }
        else if (head.m_ID == Ids.RandomName)
        {
            // RandomNameMsg.FomatMsg: sex, firstnameIndex, lastnameIndex (the last name given, -1 before)
            short sex = NetMsg.UnFormatShort();
            short first = NetMsg.UnFormatShort();
            short last = NetMsg.UnFormatShort();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " RandomNameMsg sex=" + sex + " first=" + first + " last=" + last);
            RandomName(conn, sex, first, last);
        }
        else
        {
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " " + Ids.NameOf(head.m_ID) + ", " + frame.Length + " bytes, not served");
        }
    }

    // RecvLoginFailMsg errcode (LoginManager.DealLoginFailMsg): 0 the account or password is wrong,
    // 1 the server is not this one.
    void Login(Connection conn, string name, string pwd, int serverId)
    {
        Account account = State.FindAccount(name);
        short errcode = -1;
        if (account == null || account.m_Password != pwd)
        {
            errcode = 0;
        }
        else if (serverId != m_Settings.GetInt("gameserver", "server_id", 1))
        {
            errcode = 1;
        }
        if (errcode >= 0)
        {
            // RecvLoginFailMsg.UnFomatMsg: account, errcode
            Ids.Head(Ids.RecvLoginFail);
            NetMsg.FormatString(name);
            NetMsg.FormatShort(errcode);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvLoginFail + " RecvLoginFailMsg errcode=" + errcode + (errcode == 0 ? " (account or password)" : " (server id)"));
            return;
        }
        conn.m_Account = account;
        account.m_LastServerId = serverId.ToString();
        Role role = State.FindRole(name, serverId);
        // RecvLoginOKMsg.UnFomatMsg: account, roleid, rolename, prof, model, level, gwsip, gwsport,
        // lastlogin, head/body/hand/foot/weapon ids, mapId, isonline, serverId. No role: an empty
        // name, which sends the client to role creation.
        Ids.Head(Ids.RecvLoginOK);
        NetMsg.FormatString(name);
        NetMsg.FormatInt64(role != null ? role.m_Id : 0);
        NetMsg.FormatString(role != null ? role.m_Name : string.Empty);
        NetMsg.FormatShort(role != null ? role.m_Prof : (short)0);
        NetMsg.FormatShort(role != null ? role.m_Model : (short)0);
        NetMsg.FormatInt(role != null ? role.m_Level : 0);
        NetMsg.FormatString("127.0.0.1");
        NetMsg.FormatShort((short)m_Settings.m_GatewayPort);
        NetMsg.FormatString(role != null ? role.m_LastLogin : string.Empty);
        for (int i = 0; i < 5; i++)
        {
            NetMsg.FormatInt(0);
        }
        NetMsg.FormatInt(role != null ? role.m_MapId : 0);
        NetMsg.FormatByte((byte)(role != null && role.m_Gateway != null ? 1 : 0));
        NetMsg.FormatInt(serverId);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvLoginOK + " RecvLoginOKMsg " + (role != null ? "role " + role.m_Id + " " + role.m_Name + " map " + role.m_MapId + (role.m_Gateway != null ? " online" : string.Empty) : "no role") + ", gateway 127.0.0.1:" + m_Settings.m_GatewayPort);
    }

    // RecvCreateRoleMsg errorcode (CreateRoleManager.CreateRoleResult): 0 created, 1 the name is
    // taken, 2 the account has a role on this server, 3 an empty name, 4 not logged in here.
    void CreateRole(Connection conn, string name, short sex, short prof, short model)
    {
        int serverId = m_Settings.GetInt("gameserver", "server_id", 1);
        short errcode = 0;
        Role role = null;
        if (conn.m_Account == null)
        {
            errcode = 4;
        }
        else if (name.Trim() == string.Empty)
        {
            errcode = 3;
        }
        else if (State.FindRole(conn.m_Account.m_Name, serverId) != null)
        {
            errcode = 2;
        }
        else if (State.NameTaken(name, serverId))
        {
            errcode = 1;
        }
        else
        {
            role = State.AddRole(conn.m_Account.m_Name, serverId, name, sex, prof, model, m_Settings.GetInt("server", "firstmap", 1001));
            role.m_Gold = m_Settings.GetInt("role", "gold", 0);
            role.m_YuanBao = m_Settings.GetInt("role", "yuanbao", 0);
            // items: id:count, ;-list
            foreach (string entry in m_Settings.Get("role", "items").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(':');
                State.AddItem(role.m_Bag, int.Parse(idCount[0]), int.Parse(idCount[1]));
            }
            role.m_Level = m_Settings.GetInt("role", "level", 1);
            role.m_Exp = m_Settings.GetInt("role", "exp", 0);
            role.m_Vip = m_Settings.GetInt("role", "vip", 0);
            role.m_Fame = m_Settings.GetInt("role", "fame", 0);
            role.m_Stamina = m_Settings.GetInt("role", "stamina", 0);
            role.m_Guide = (byte)m_Settings.GetInt("role", "guide", 0);
            // equip: equipbase ids, slot by slot; partners: general_main ids; wing: id:level
            foreach (string id in m_Settings.Get("role", "equip").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                State.AddItem(role.m_Equip, int.Parse(id), 1);
            }
            foreach (string id in m_Settings.Get("role", "partners").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                role.m_Partners.Add(int.Parse(id));
            }
            // partnerequip: general_main id:equipbase ids slot by slot (/-list), ;-list
            foreach (string entry in m_Settings.Get("role", "partnerequip").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                role.m_PartnerEquip[int.Parse(entry.Split(':')[0])] = new System.Collections.Generic.List<RoleItem>();
                foreach (string id in entry.Split(':')[1].Split('/'))
                {
                    State.AddItem(role.m_PartnerEquip[int.Parse(entry.Split(':')[0])], int.Parse(id), 1);
                }
            }
            role.m_Title = m_Settings.GetInt("role", "title", -1);
            // souls: general_main id:count, ;-list
            foreach (string entry in m_Settings.Get("role", "souls").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                role.m_Souls[int.Parse(entry.Split(':')[0])] = int.Parse(entry.Split(':')[1]);
            }
            string[] wing = m_Settings.Get("role", "wing").Split(':');
            if (wing.Length == 2)
            {
                role.m_WingId = int.Parse(wing[0]);
                role.m_WingLevel = int.Parse(wing[1]);
            }
            role.m_WingLowCnt = m_Settings.GetInt("role", "winglowcnt", 0);
            // rides: their descriptions, ;-list
            role.m_Rides.AddRange(m_Settings.Get("role", "rides").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            role.m_CultiTimes = m_Settings.GetInt("role", "cultivate", 0);
            // skills: skill_main row (spell * 100 + level):combo slot (-1 none), ;-list; skillsN those
            // of profession N besides
            foreach (string entry in (m_Settings.Get("role", "skills") + ";" + m_Settings.Get("role", "skills" + prof)).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] rowSlot = entry.Split(':');
                int row = int.Parse(rowSlot[0]);
                role.m_Skills[row / 100] = row % 100;
                if (rowSlot[1] != "-1")
                {
                    role.m_ComboSlots[row / 100] = int.Parse(rowSlot[1]);
                }
            }
            // tasks: id:type, ;-list
            foreach (string entry in m_Settings.Get("role", "tasks").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idType = entry.Split(':');
                role.m_Tasks[int.Parse(idType[0])] = byte.Parse(idType[1]);
            }
            role.m_Lingqi = m_Settings.GetInt("role", "lingqi", 0);
            role.m_Recharge = m_Settings.GetInt("role", "recharge", 0);
            role.m_LoginDays = m_Settings.GetInt("role", "logindays", 0);
            role.m_YuanQi = m_Settings.GetInt("role", "yuanqi", 0);
            role.m_DanPass = m_Settings.GetInt("role", "danpass", 0);
        }
        // RecvCreateRoleMsg.UnFomatMsg: errorcode, roleid, mapId, rolename
        Ids.Head(Ids.RecvCreateRole);
        NetMsg.FormatShort(errcode);
        NetMsg.FormatInt64(role != null ? role.m_Id : 0);
        NetMsg.FormatInt(role != null ? role.m_MapId : 0);
        NetMsg.FormatString(name);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvCreateRole + " RecvCreateRoleMsg errorcode=" + errcode + (role != null ? " role " + role.m_Id + " map " + role.m_MapId : string.Empty));
    }

    static Random s_Random = new Random();

    // RecvRandomNameMsg errcode (CreateRoleManager.SetRandomName): 0 a name, 1 none. The indexes
    // count the names of the table firstname and of nanname (sex 0) or nvname, as
    // CreateRoleNewBoard splits them; the name differs from the one asked with.
    void RandomName(Connection conn, short sex, short lastFirst, short lastLast)
    {
        int firsts = NameCount("firstname");
        int lasts = NameCount(sex == 0 ? "nanname" : "nvname");
        int errcode = firsts * lasts > 1 ? 0 : 1;
        short first = -1;
        short last = -1;
        while (errcode == 0 && (first < 0 || (first == lastFirst && last == lastLast)))
        {
            first = (short)s_Random.Next(firsts);
            last = (short)s_Random.Next(lasts);
        }
        // RecvRandomNameMsg.UnFomatMsg: errcode, sex, firstnameIndex, lastnameIndex
        Ids.Head(Ids.RecvRandomName);
        NetMsg.FormatInt(errcode);
        NetMsg.FormatShort(sex);
        NetMsg.FormatShort(first);
        NetMsg.FormatShort(last);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvRandomName + " RecvRandomNameMsg errcode=" + errcode + " first=" + first + " last=" + last);
    }

    // The names of a name table: its row named as the table, column string, '&'-separated.
    int NameCount(string name)
    {
        return m_Settings.ReadTable(name).GetIniData(name, "string").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Length;
    }
}
