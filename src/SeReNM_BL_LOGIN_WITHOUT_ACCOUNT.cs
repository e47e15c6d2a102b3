/*
 * Builds and handles a JSON login request for accountless logins on the a_s360_, a_s__uc and
 * a_s_mzw login types. FomatMsg sends _msg_id 300, a code and the numeric login type as one JSON
 * string. The reply is parsed as text, not through the binary head. A reply code of "0" stores
 * account_original as both account and password on LoginManager's loginData, while any other code
 * restarts that login type's SDK login. Other login types get no code on send and no handling on
 * receive.
 */
using System;
using UnityEngine;
public class SeReNM_BL_LOGIN_WITHOUT_ACCOUNT : NetMsg 
{
    public string client_type = ((Byte)0).ToString();//0:ios 1:android
    public string version = ((byte)0).ToString();//客户端的版本号
    /// <summary>
    /// Static, so the last received original account is shared across instances.
    /// </summary>
    public static string account_original;
    public string code;
    public SeReNM_BL_LOGIN_WITHOUT_ACCOUNT()
    {
        m_MsgLen = 0;
        _msg_id = 300.ToString();
        client_type = ((Byte)0).ToString();
    }

    /// <summary>
    /// Filled only for a_s360_, from the reply's access_token.
    /// </summary>
    private string token;

    public override NetMsg Clone()
    {
        return new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        // Disconnects first; the parse below runs after the connection is already closed.
        Net.Get().DisConect();
        UnFomatMsg(Data, Index, Cnt);

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        string strRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);
        Debug.Log("RecvNM_BL_LOGIN_WITHOUT_ACCOUNT " + strRecv);
        code = JsonForIOS.GetValue(strRecv, "code");
        // Codes compare as strings, so only exactly "0" counts as success.
        if (code == "0")
        {
            if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                AndroidConnectQiHoo.isHidLoading = true;
                account_original = JsonForIOS.GetValue(strRecv, "account_original");
                token = JsonForIOS.GetValue(strRecv, "access_token");
                LoginManager.Get().loginData.account = account_original;
                LoginManager.Get().loginData.password = account_original;
            }
            else if (LoginData.m_LoginType == Login_Type.a_s__uc)
            {
                UCCallbackMessage.isHidLoading = true;
                account_original = JsonForIOS.GetValue(strRecv, "account_original");
                LoginManager.Get().loginData.account = account_original;
                LoginManager.Get().loginData.password = account_original;
                // Only a_s__uc also reads nick_name, stored as uc_roleName.
                LoginManager.Get().loginData.uc_roleName = JsonForIOS.GetValue(strRecv, "nick_name");
            }
            else if (LoginData.m_LoginType == Login_Type.a_s_mzw)
            {
                AndroidConnectMuZhiWan.isHidLoading = true;
                account_original = JsonForIOS.GetValue(strRecv, "account_original");
                LoginManager.Get().loginData.account = account_original;
                LoginManager.Get().loginData.password = account_original;
            }
        }
        else
        {
            // On failure the same login type's SDK login starts again; the loading flags and
            // account fields are left unchanged.
            if (LoginData.m_LoginType == Login_Type.a_s__uc)
            {
                UCGameSdk.login(false, string.Empty);
            }
            else if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                QHSDK.login(true, true);
            }
            else if (LoginData.m_LoginType == Login_Type.a_s_mzw)
            {
                MuZhiWanSdk.login();
            }
        }
        EndUnFormat();
    }

    public override Byte[] FomatMsg()
    {
        BeginFormat();
        String _msg = string.Empty;
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        if (LoginData.m_LoginType == Login_Type.a_s360_)
        {
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("code", code, false);
        }
        else if (LoginData.m_LoginType == Login_Type.a_s__uc)
        {
            // For a_s__uc the code comes from UCGameSdk.getSid() at send time, and the code field
            // is ignored.
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("code", UCGameSdk.getSid(), false);
        }
        else if (LoginData.m_LoginType == Login_Type.a_s_mzw)
        {
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("code", code, false);
        }
        // Enum.Format with "d" writes the enum's underlying integer rather than its name.
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("login_type", Enum.Format(typeof(Login_Type), LoginData.m_LoginType, "d"), false);
        _msg = JsonForIOS.GetJsonData(_msg);
        Debug.Log("Send billing msg " + _msg);
        FormatString(_msg);
        return EndFormat();
    }
}
