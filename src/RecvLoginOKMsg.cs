/*
 * Handles a successful login reply, decoding the account, role, gateway and equipment fields plus
 * a map id and a server id. Execute records the map being entered and queues TickLoad through a
 * LoadCommond to hand the login data to LoginManager. It then syncs the selected server from the
 * reply and reports the role to a platform SDK according to the login type. The server sync runs
 * before the SDK report, so zoneId and zoneName reflect the server named in this message.
 */
using System;
using LitJson;
using UnityEngine;

/// <summary>
///登录请求OK应答
/// </summary>
public class RecvLoginOKMsg : NetMsg
{
    string account = string.Empty;
    long roleid;
    string rolename = string.Empty;
    short prof;
    short model;
    int level;
    string gwsip = string.Empty;
    short gwsport;
    string lastlogin = string.Empty;
    int headid;
    int bodyid;
    int handid;
    int footid;
    int weaponid;
    int m_MapId;
    bool isonline;

    /// <summary>
    /// Last field of the reply; DealServerId copies it into the login selection and into
    /// PlayerPrefs.
    /// </summary>
    int m_ServerId;
    public RecvLoginOKMsg()
    {
        m_ID = 3;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new RecvLoginOKMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        GameMain.m_sGameMain.m_iCurEnteringMapId = m_MapId;
        new LoadCommond(TickLoad);
        DealServerId();
        if (LoginData.m_LoginType == Login_Type.IOS__91)
        {
            Connect91.Deal91();
        }
        else if (LoginData.m_LoginType == Login_Type.a_s__uc)
        {
            string data = JsonForIOS.AddValueToJson("roleId", LoginManager.Get().loginData.password, JsonType.String);
            data += JsonForIOS.AddValueToJson("roleName", rolename, JsonType.String);
            data += JsonForIOS.AddValueToJson("roleLevel", level.ToString(), JsonType.String);
            // zoneId is added as an int-typed JSON value while the other fields are strings, and
            // the pieces are joined and then wrapped by GetJsonData.
            data += JsonForIOS.AddValueToJson("zoneId", LoginManager.Get().loginData.m_sSelect.serverid.ToString(), JsonType.Int);
            data += JsonForIOS.AddValueToJson("zoneName", LoginManager.Get().loginData.m_sSelect.name, JsonType.String);
            data = JsonForIOS.GetJsonData(data);
            UCGameSdk.submitExtendData("loginGameRole", data);
            Debug.Log("a_s__uc submitExtendData loginGameRole");
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        account = UnFormatString();
        roleid = UnFormatInt64();
        rolename = UnFormatString();
        prof = UnFormatShort();
        model = UnFormatShort();
        level = UnFormatInt();
        gwsip = UnFormatString();
        gwsport = UnFormatShort();
        lastlogin = UnFormatString();
        headid = UnFormatInt();
        bodyid = UnFormatInt();
        handid = UnFormatInt();
        footid = UnFormatInt();
        weaponid = UnFormatInt();
        m_MapId = UnFormatInt();
        byte isOnlineUnformat = UnFormatByte();
        // Only a byte of exactly 1 counts as online, so 0, 2 or any other value gives false.
        isonline = (isOnlineUnformat == (byte)1);
        m_ServerId = UnFormatInt();
        EndUnFormat();
    }

    /// <summary>
    /// Forwards the decoded fields only when LoginManager.m_Manager exists; otherwise it returns
    /// false without forwarding.
    /// </summary>
    bool TickLoad()
    {
        if (LoginManager.m_Manager != null)
        {
            LoginManager.Get().DealLoginOKMsg(account, roleid, rolename, prof, model, level, gwsip, gwsport, lastlogin, isonline);
            return true;
        }
        else
        {
            return false;
        }
    }

    private void DealServerId()
    {
        LoginManager.Get().loginData.m_sSelect.serverid = m_ServerId;
        // Saving under the key "serverid" keeps the chosen server stored in PlayerPrefs beyond
        // this session.
        PlayerPrefs.SetInt("serverid", m_ServerId);
        // Scans the known server list and replaces the selection with the first entry whose id
        // matches. With no match, the selection keeps its old fields but carries the new id.
        for (int i = 0; i < LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg.Count; i++)
        {
            if (((ServerInfo)LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg[i]).serverid == m_ServerId)
            {
                LoginManager.Get().loginData.m_sSelect = (ServerInfo)LoginManager.Get().loginBroad.m_fwqxzb.m_alServerMsg[i];
                break;
            }
        }
    }
}
