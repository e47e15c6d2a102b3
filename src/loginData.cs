/*
 * Holds login state. Static settings shared across the client include the login channel, config
 * and update addresses, version strings and channel ids; the instance fields hold account, session
 * and channel sign-in data. The constructor and ResetData both read the remembered account and the
 * remember-password flag from PlayerPrefs, and the constructor also maps the static login type to
 * a server-type string. ResetData clears the per-session fields and the static reconnect flag but
 * leaves m_ServerType, m_SessionID and the selected server as they are.
 */
using UnityEngine;
using System.Collections;

public class LoginData
{
    public static Login_Type[] m_AccountWithoutLoginType;

    /// <summary>
    /// Static and read in the constructor, so it has to be set before a LoginData is created for
    /// m_ServerType to match.
    /// </summary>
    public static Login_Type m_LoginType = Login_Type.a_s__uc;
    public static string clientcfgip = "config.example";
    public static string clientVersionString = "";
    public static string billingip = "";
    public static string billingport = "";
    public static string clientcfgsegpath = "";

    public static string tableupdateurl = "";
    public static string resupdateurl = "";
    public static string largeresupdateurl = "";
    public static string modelupdateurl = "";
    public static string remoteResVersion = "";
    public static string clientResVersion = "";

    public static string universalcfgurl = "";

    public static string m_GameID = "YOUR_GAME_ID";
    public static string m_ChannelType = "";
    public static string m_updateChannel = "";
    public static string m_updateUrl = "";

    public static string m_ChannelID = "";
    public string m_ServerType = "";

    public string m_SessionID = "";
    public string account = "";
    public string password = "";
    public bool m_bRemberPW;
    public string uc_roleName = "";
    public string retcode = "";
    public string notifyUrl;

    public string username = "";//91独有的。
    public string uid = "";//91&&xyq 独有
    public string sign = "";//91&&xyq 独有
    public string time = "";//91&& xyq sessionid 独有

    public string uin = "";//特定渠道独有

    public static string lastserverid = "";
    public int m_lastLoginServerId = 0;

    public ServerInfo m_sSelect;
    public static bool checkedversion;
    public static bool m_reconnect = false;
    public static bool m_firstLogin;
    public System.Collections.ArrayList serverlist = new System.Collections.ArrayList();

    public LoginData()
    {
        // Only the PC login type restores account and password here, and the stored password
        // string passes through LoginNewBroad.Encryption with false. Other types keep the empty
        // initial values.
        if (m_LoginType == Login_Type.PC___BP)
        {
            account = PlayerPrefs.GetString("user");
            password = LoginNewBroad.Encryption(PlayerPrefs.GetString("PW"),false) ;
        }
        // True only when the stored int is exactly 1; a missing key defaults to 0, which gives
        // false.
        int remberpw = PlayerPrefs.GetInt("RemPW", 0);
        m_bRemberPW = remberpw == 1 ? true : false;

        #region PlatformOption
        // IOS__91 maps to "91server", and every other listed type maps to its own enum name as
        // text. A type that is not listed, such as PC___BP, leaves m_ServerType empty.
        if (LoginData.m_LoginType == Login_Type.a_s__uc)
            m_ServerType = "a_s__uc";
        else if (LoginData.m_LoginType == Login_Type.IOS__91)
            m_ServerType = "91server";
        else if (LoginData.m_LoginType == Login_Type.a_s__qy)
            m_ServerType = "a_s__qy";
        else if (LoginData.m_LoginType == Login_Type.a_sqytw)
            m_ServerType = "a_sqytw";
        else if (LoginData.m_LoginType == Login_Type.ias__qy)
            m_ServerType = "ias__qy";
        else if (LoginData.m_LoginType == Login_Type.iasqytw)
            m_ServerType = "iasqytw";
        else if (LoginData.m_LoginType == Login_Type.a_sdown)
            m_ServerType = "a_sdown";
        else if (LoginData.m_LoginType == Login_Type.a_s__dj)
            m_ServerType = "a_s__dj";
        else if (LoginData.m_LoginType == Login_Type.ios__dj)
            m_ServerType = "ios__dj";
        else if (LoginData.m_LoginType == Login_Type.agsqytw)
            m_ServerType = "agsqytw";
        else if (LoginData.m_LoginType == Login_Type.a_s_mzw)
            m_ServerType = "a_s_mzw";
        else if (LoginData.m_LoginType == Login_Type.a_sduok)
            m_ServerType = "a_sduok";
        else if (LoginData.m_LoginType == Login_Type.a_skeke)
            m_ServerType = "a_skeke";
        else if (LoginData.m_LoginType == Login_Type.a_sipay)
            m_ServerType = "a_sipay";
        else if (LoginData.m_LoginType == Login_Type.a_sip00)
            m_ServerType = "a_sip00";
        else if (LoginData.m_LoginType == Login_Type.a_svivo)
            m_ServerType = "a_svivo";
        else if (LoginData.m_LoginType == Login_Type.a_s0086)
            m_ServerType = "a_s0086";

        #endregion
    }

    public void ResetData()
    {
        // Unlike the constructor, non-PC types explicitly blank account and password here.
        if (m_LoginType == Login_Type.PC___BP)
        {
            account = PlayerPrefs.GetString("user");
            password = LoginNewBroad.Encryption(PlayerPrefs.GetString("PW"),false) ;
        }
        else
        {
            account = "";
            password = "";
        }
        int remberpw = PlayerPrefs.GetInt("RemPW", 0);
        m_bRemberPW = remberpw == 1 ? true : false;
        uc_roleName = "";
        retcode = "";

        username = "";
        uid = "";
        sign = "";
        time = "";

        // m_reconnect is static, so this reset is seen by every instance; the static lastserverid
        // is not touched, only the instance's m_lastLoginServerId.
        m_reconnect = false;
        m_lastLoginServerId = 0;

        uin = "";
    }
}
