/*
 * Connects the game to a platform plugin through GamePluginBonjour. Login and rloadLogin make sure
 * a persistent "MyMsgObj" carries this component, then ask the plugin to start or reload login.
 * getUserInfo reads the plugin's '&'-separated key=value reply into the account, password and
 * session id. getServerInfo checks the server-upload result: on success it sets the pay extension
 * info and sends the billing login; otherwise it posts the server info again. The other callbacks
 * only log, apart from loginOut.
 */
using System;
using UnityEngine;

public class ConnectWelnoRia : MonoBehaviour
{
    public static void Login()
    {
        Debug.Log(" connect welnoria login====== ");
        GameObject move = GameObject.Find("MyMsgObj");
        if (move == null)
        {
            move = new GameObject("MyMsgObj");
            DontDestroyOnLoad(move);
        }
        // Unlike ConnectUC, the component is also added to an object that already exists. The
        // GetComponent check keeps it from being added twice.
        if (move.GetComponent<ConnectWelnoRia>() == null)
        {
            move.AddComponent<ConnectWelnoRia>();
        }

        GamePluginBonjour.pushGameWaveWithOrientation();
    }

    public static void rloadLogin()
    {
        GameObject GObject = GameObject.Find("MyMsgObj");
        if (GObject == null)
        {
            GObject = new GameObject("MyMsgObj");
            DontDestroyOnLoad(GObject);
        }
        if (GObject.GetComponent<ConnectWelnoRia>() == null)
        {
            GObject.AddComponent<ConnectWelnoRia>();
        }

        GamePluginBonjour.rloadLogin();
    }
    //获取用户信息,参数无须特别处理
    private void getUserInfo(string param)
    {
        Debug.Log("------------ getUserInfo  run");

        // The fields in param are split on '&' and read by position, and the position depends on
        // the login type.
        string token = string.Empty;
        // For ias__qy, IOS__QY and IOS__Q9, the token is field 0 and the session id is field 2;
        // for iasqytw they are fields 2 and 4. Any other login type leaves the strings empty, and
        // the later Split('=')[1] then throws.
        if (LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.IOS__QY || LoginData.m_LoginType == Login_Type.IOS__Q9)
        {
            token = param.Split('&')[0];
        }
        else if (LoginData.m_LoginType == Login_Type.iasqytw)
        {
            token = param.Split('&')[2];
        }
        // Account and password both get the text after the first '='. For example, a field
        // "uid=123" sets both to "123"; anything after a second '=' is dropped.
        LoginManager.Get().loginData.account = token.Split('=')[1];
        LoginManager.Get().loginData.password = token.Split('=')[1];

        string sessionIDString = string.Empty;
        if (LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.IOS__QY || LoginData.m_LoginType == Login_Type.IOS__Q9)
        {
            sessionIDString = param.Split('&')[2];
        }
        else if (LoginData.m_LoginType == Login_Type.iasqytw)
        {
            sessionIDString = param.Split('&')[4];
        }
        LoginManager.Get().loginData.m_SessionID = sessionIDString.Split('=')[1];
    }
    //上传服务器信息,参数无须特别处理
    private void getServerInfo(string param)
    {
        Debug.Log("------------ getServerInfo  run param = " + param);
        string result = string.Empty;
        // IOS__Q9 is not in this list, so it reads the result from field 1, as every other type
        // not listed does.
        if (LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.IOS__QY || LoginData.m_LoginType == Login_Type.iasqytw)
        {
            result = param.Split('&')[2];
        }
        else
        {
            result = param.Split('&')[1];
        }
        // Success is a field whose value after '=' is exactly "0", such as "key=0".
        if (result.Split('=')[1].Equals("0"))
        {
            Debug.Log("上传服务器成功！");
            if (LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.iasqytw)
            {
                // Only ias__qy and iasqytw send this JSON. It carries the selected server id and
                // the password field, which getUserInfo filled with the token value.
                string extendInfo = "{\"serverNo\":\"" + LoginManager.Get().loginData.m_sSelect.serverid.ToString() + "\",\"userId\":\"" + LoginManager.Get().loginData.password + "\"}";
                Debug.Log("----- extend serverNo=" + LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                GamePluginBonjour.setPayGameExtend(extendInfo);
            }
            LoginManager.Get().loginBroad.SendLoginBillingMsg();
        }
        else
        {
            // On failure, the selected server's platform id, platform name and game server id are
            // posted again.
            GamePluginBonjour.requestPostServerMsgWithServerIdAndServerName(LoginManager.Get().loginData.m_sSelect.qyserverid.ToString(), LoginManager.Get().loginData.m_sSelect.qyservername, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
        }
    }

    //获取订单id
    private void getOrderid(string param) { Debug.Log("------------ getOrderid  run param = " + param); }
    //获取订单状态
    private void getOrderStatus(string param) { Debug.Log("------------ getOrderStatus  run param = " + param); }
    //退出游戏回调
    private void exitAcitonBack() { Debug.Log("------------ exitAcitonBack  run"); }
    //领取金币失败回调
    private void addRewardfail() { Debug.Log("------------ addRewardfail  run"); }
    //领取金币成功回调
    private void addRewardfinish() { Debug.Log("------------ addRewardfinish  run"); }
    //领取金币加货币成功回调
    private void GETRewardfinish() { Debug.Log("------------ GETRewardfinish  run"); }
    //充值成功回调
    private void notificationPurchaseSuccess(string param)
    {
        Debug.Log("------------ notificationPurchaseSuccess  run");
        Debug.Log("------------ param = " + param);
    }
    //充值失败回调
    private void notificationPurchaseFailed(string param)
    {
        Debug.Log("------------ notificationPurchaseFailed  run");
        Debug.Log("------------ param = " + param);
    }
    //注销登录回调
    private void loginOut()
    {
        MainButton.ChangePlayerId(false);
    }
}
