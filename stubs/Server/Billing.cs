// Stand-in for the game's billing server: JSON messages, each frame one string (a ushort byte count
// and the UTF-8 text) with "_msg_id" inside, answered on the same connection: device check 241
// (SeReNM_CHACK_DEVICE_BILLING), connect 1 (SeReNM_CONNECT_BILLING), server list 19
// (SeReNM_SERVER_LIST), login 2 (SeReNM_LOGINBilling), register 6 (SeReNM_REGISTER), last server
// 245 (SeReNM_BL_SERVER_ID) and the channel login 300 (SeReNM_BL_LOGIN_WITHOUT_ACCOUNT). Accounts live
// in State. A channel account is known by its channel's login: the session (or account) that the SDK
// stand-in issues (stubs/Sdk/sdk.ini), which a real billing server would check with the channel's server.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LitJson;

public class Billing : TcpService
{
    Settings m_Settings;

    // The channel accounts that a login 300 checked, as "<login_type> <account>", with the access token.
    Dictionary<string, string> m_ChannelLogins = new Dictionary<string, string>();

    public Billing(Settings settings)
        : base("billing", settings.m_BillingPort)
    {
        m_Settings = settings;
    }

    protected override byte[] ReadFrame(Stream stream)
    {
        return ReadBillingFrame(stream);
    }

    protected override void Handle(Connection conn, byte[] frame)
    {
        NetMsg.BeginUnFormat(frame, 0, frame.Length);
        string json = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
        string id = JsonForIOS.GetValue(json, "_msg_id");

        JsonData reply = new JsonData();
        reply["_msg_id"] = id;
        string request, answer;
        switch (id)
        {
            case "241":
                request = "device check, device_uid=" + JsonForIOS.GetValue(json, "device_uid");
                reply["code"] = "0";
                answer = "code=0";
                break;
            case "1":
                request = "connect, client_type=" + JsonForIOS.GetValue(json, "client_type") + " version=" + JsonForIOS.GetValue(json, "version");
                // The client takes the fourth piece of the version object's text split on quotes.
                JsonData version = new JsonData();
                version["v"] = m_Settings.Get("server", "version");
                reply["login_code"] = "0";
                reply["version"] = version;
                answer = "version=" + version.ToJson();
                break;
            case "19":
                request = "server list";
                answer = ServerList(reply);
                break;
            case "2":
                request = "login, account=" + JsonForIOS.GetValue(json, "account");
                answer = Login(reply, json, JsonForIOS.GetValue(json, "account"), JsonForIOS.GetValue(json, "pwd"));
                break;
            case "300":
                request = "channel login, login_type=" + JsonForIOS.GetValue(json, "login_type");
                answer = ChannelLogin(reply, JsonForIOS.GetValue(json, "login_type"), JsonForIOS.GetValue(json, "code"));
                break;
            case "6":
                request = "register, account=" + JsonForIOS.GetValue(json, "account") + " mail=" + JsonForIOS.GetValue(json, "mail");
                answer = Register(reply, JsonForIOS.GetValue(json, "account"), JsonForIOS.GetValue(json, "pwd"), JsonForIOS.GetValue(json, "mail"));
                break;
            case "245":
                request = "last server, account=" + JsonForIOS.GetValue(json, "account");
                Account account = State.FindAccount(JsonForIOS.GetValue(json, "account"));
                reply["cur_sid"] = account != null ? account.m_LastServerId : "0";
                answer = "cur_sid=" + (string)reply["cur_sid"];
                break;
            default:
                Log.Line(conn.m_Name + " <- " + id + " not served: " + json);
                return;
        }
        Log.Line(conn.m_Name + " <- " + id + " " + request);
        NetMsg.BeginFormat();
        NetMsg.FormatString(reply.ToJson());
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " " + answer);
    }

    // The game servers of the settings, [gameserver] then each [gameserverN], all at this server's
    // login port (FuwuqiXuanzeBroad reads the fields), which logs in to [gameserver] alone.
    string ServerList(JsonData reply)
    {
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        string answer = string.Empty;
        foreach (string name in m_Settings.SectionNames())
        {
            if (!name.StartsWith("gameserver"))
            {
                continue;
            }
            JsonData server = new JsonData();
            server["server_id"] = m_Settings.GetInt(name, "server_id", 1);
            server["server_name"] = m_Settings.Get(name, "server_name");
            server["server_ip"] = "127.0.0.1";
            server["server_port"] = m_Settings.m_LoginPort;
            foreach (string key in new string[] { "open", "state", "max_user", "test", "is_new", "reconnect" })
            {
                server[key] = m_Settings.GetInt(name, key, 0);
            }
            // Read by the QY channels only: name "0" keeps server_name, state 1 keeps the state.
            server["gw_server_name"] = "0";
            server["gw_server_number"] = (int)server["server_id"];
            server["gw_server_state"] = 1;
            list.Add(server);
            answer += ", " + (int)server["server_id"] + " " + (string)server["server_name"] + " state " + (int)server["state"];
        }
        reply["count"] = list.Count.ToString();
        reply["s_ls"] = list;
        return "count=" + list.Count + ":" + answer.TrimStart(',') + " at 127.0.0.1:" + m_Settings.m_LoginPort;
    }

    // login_code 0 logs in (with gid and call_back_url, the settings' paynotify address); 1 is an unknown account, 3 a wrong
    // password (SeReNM_LOGINBilling shows a refusal for 1, 3, 10, 11 and 13). A channel's login
    // (any login_type but PC___BP's) is known by what its SDK issued, not registered: the SDK's
    // account (pwd) with the session that the channel hands (SdkLogin), or an account that a
    // login 300 checked.
    string Login(JsonData reply, string json, string name, string pwd)
    {
        Account account = State.FindAccount(name);
        string type = JsonForIOS.GetValue(json, "login_type");
        if (type != ((int)Login_Type.PC___BP).ToString())
        {
            bool session = pwd == SdkStandIn.Account && SdkLogin(json, (Login_Type)int.Parse(type));
            if (!session && !m_ChannelLogins.ContainsKey(type + " " + pwd))
            {
                reply["login_code"] = "1";
                return "login_code=1 (channel session not known)";
            }
            account = account ?? State.AddAccount(name, pwd, string.Empty);
            account.m_Token = m_ChannelLogins.GetValueOrDefault(type + " " + pwd, string.Empty);
        }
        if (account == null)
        {
            reply["login_code"] = "1";
            return "login_code=1 (no such account)";
        }
        if (account.m_Password != pwd)
        {
            reply["login_code"] = "3";
            return "login_code=3 (wrong password)";
        }
        reply["login_code"] = "0";
        reply["gid"] = account.m_Gid;
        reply["call_back_url"] = m_Settings.PayNotifyUrl();
        return "login_code=0 gid=" + account.m_Gid + " call_back_url=" + (string)reply["call_back_url"];
    }

    // The session as each channel hands it (SeReNM_LOGINBilling.FomatMsg): Baidu pay its sign for
    // its uid, Oppo "<token>&&<secret>", most others as condition; the channels that hand none
    // there are known by the SDK's account alone, which a real billing server asks their SDK's server.
    static bool SdkLogin(string json, Login_Type type)
    {
        string condition = JsonForIOS.GetValue(json, "condition");
        switch (type)
        {
            case Login_Type.a_sbdzf:
                return JsonForIOS.GetValue(json, "Sign") == SdkStandIn.Session && JsonForIOS.GetValue(json, "Uid") == SdkStandIn.Account;
            case Login_Type.a_skeke:
                return condition == SdkStandIn.Session + "&&" + SdkStandIn.Session;
            case Login_Type.IOS__PP:
            case Login_Type.IOS__QY:
            case Login_Type.IOS__Q9:
            case Login_Type.a_s__xm:
            case Login_Type.a_sbdyx:
            case Login_Type.a_sipay:
            case Login_Type.a_sip00:
            case Login_Type.a_s0086:
                return true;
            default:
                return !string.IsNullOrEmpty(condition) && condition == SdkStandIn.Session;
        }
    }

    // code "0" with the channel's account (account_original), its access token (360) and nick name
    // (UC) for the code or sid that the SDK issued, here its session; any other code makes the client
    // log in to the SDK again.
    string ChannelLogin(JsonData reply, string type, string code)
    {
        if (string.IsNullOrEmpty(code) || code != SdkStandIn.Session)
        {
            reply["code"] = "1";
            return "code=1 (not the channel's session)";
        }
        m_ChannelLogins[type + " " + SdkStandIn.Account] = code;
        reply["code"] = "0";
        reply["account_original"] = SdkStandIn.Account;
        reply["access_token"] = code;
        reply["nick_name"] = SdkStandIn.Account;
        return "code=0 account_original=" + SdkStandIn.Account;
    }

    // login_code 8 registers (with md5_str and gid); 4 is a taken account, 10 an empty account,
    // 11 an empty password (SeReNM_REGISTER shows a refusal for 4, 10 and 11).
    string Register(JsonData reply, string name, string pwd, string mail)
    {
        if (string.IsNullOrEmpty(name))
        {
            reply["login_code"] = "10";
            return "login_code=10 (no account)";
        }
        if (string.IsNullOrEmpty(pwd))
        {
            reply["login_code"] = "11";
            return "login_code=11 (no password)";
        }
        if (State.FindAccount(name) != null)
        {
            reply["login_code"] = "4";
            return "login_code=4 (account taken)";
        }
        Account account = State.AddAccount(name, pwd, mail);
        reply["login_code"] = "8";
        reply["md5_str"] = Md5(name + ":" + pwd);
        reply["gid"] = account.m_Gid;
        return "login_code=8 gid=" + account.m_Gid;
    }

    static string Md5(string text)
    {
        StringBuilder sb = new StringBuilder();
        foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(text)))
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
