/*
 * Handles the billing connection step of login and holds helpers that other messages reuse.
 * FomatMsg sends _msg_id 1, client_type and the client version string as JSON. Execute reads the
 * reply's version, chooses between the update path and GameUI.PreInit, then requests the server
 * list. AddValueToJson builds the JSON fragments also used by SeReNM_BL_LOGIN_WITHOUT_ACCOUNT,
 * SeReNM_BL_SERVER_ID and SeReNM_CHACK_DEVICE_BILLING. ThirdPlatformLogin dispatches to a
 * per-login-type login entry.
 */
using System;
using UnityEngine;

public class SeReNM_CONNECT_BILLING : NetMsg{
    public string client_type = ((byte)0).ToString();//0是IOS客户端 1是Android
    public string version = ((Byte)0).ToString(); //游戏客户端的版本
    public SeReNM_CONNECT_BILLING()
    {
        m_MsgLen = 0;
        _msg_id = ((Byte)1).ToString();
        client_type = ((Byte)0).ToString();
    }

    public override NetMsg Clone()
    {
        return new SeReNM_CONNECT_BILLING();
    }
    public override Byte[] FomatMsg()
    {
        BeginFormat();
        String _msg = string.Empty;
        _msg += AddValueToJson("_msg_id", _msg_id,false);
        _msg += AddValueToJson("client_type", client_type, false);
        // The version sent comes from LoginData.clientVersionString, not from the version field.
        _msg += AddValueToJson("version", LoginData.clientVersionString, false);
        _msg = JsonForIOS.GetJsonData(_msg);
        FormatString(_msg);
        return  EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)//收到计费服并切确认没有连接错误
    {
        String _msg = NetHelp.ByteArrayToString(Data, Index, Cnt);
        string strTemp = JsonForIOS.GetValue(_msg, "login_code");
        _msg_id = JsonForIOS.GetValue(_msg, "_msg_id");
        // Kept raw; getServerVersion later pulls the version text out of it.
        version = JsonForIOS.GetValue(_msg, "version");//计费服返回的可登陆版本号
        // When UISwitch.m_checkVersion is true the comparison is skipped and the update path runs.
        // Otherwise, with client "1.2" and server "1.3", versionCmp returns false, so the update
        // path runs too.
        if (UISwitch.m_checkVersion || !versionCmp(LoginData.clientVersionString, getServerVersion(version)))
        {
            CommondManager.Get().Init();
            // The LoadCommond gets TickLoad, which returns false until GameUI reports initok1 and
            // then shows the update popup and returns true.
            new LoadCommond(TickLoad);
            GameClient.bLoading = false;
        }
        else
        {
            GameUI.Get().PreInit();
        }
        
        // Runs on both paths, so the server list is requested even when an update is required.
        SeReNM_SERVER_LIST packet = new SeReNM_SERVER_LIST();
        packet.Send();
        NotificationPush.SendTokenService();
        GameUI.Get().ShowIndicator(false);
        EndUnFormat();
    }

    //游戏开始，加载资源界面，逐帧执行的函数 对应public delegate bool LoadFunc(){} 用于检测
    //资源界面初始化完的时候 弹出更新提示
    private bool TickLoad()
    {
        if (GameUI.Get().initok1)
        {
            ShowUpdateScene();
            return true;
        }

        return false;
    }
    public override void  UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }

    public static string AddValueToJson(string strProperty, string strValue,bool isshuzi)
    {
        if (isshuzi)
        {
            // Each fragment starts with a comma: ("a","5",true) gives ,"a":5 and ("a","5",false)
            // gives ,"a":"5".
            strValue = ",\"" + strProperty + "\":" + strValue;
        }
        else
        {
            strValue = ",\"" + strProperty + "\":\"" + strValue + "\"";
        }

        return strValue;
    }

    public string getServerVersion(string ver)
    {
        // Returns the fourth piece after splitting on double quotes: for {"v":"1.2"} the pieces
        // are {, v, :, 1.2 and }, so the result is 1.2.
        string[] temp = ver.Split('"');
        return temp[3];
    }

    //比较版本号的大小，client < server return false;
    private bool versionCmp(string client, string server)
    {
        // Only the first two dot-separated parts count. "1.10" against "1.9" is true because 10 is
        // at least 9 numerically, and "1.2.1" against "1.2.9" is true because the third part is
        // ignored.
        string[] temp_client = client.Split('.');
        string[] temp_server = server.Split('.');
        // A larger major number passes whatever the minor numbers are, e.g. "2.0" against "1.9".
        if (compareStrInt(temp_client[0], temp_server[0]) > 0)//客户端大版本号大，符合登陆条件
        {
            return true;
        }
        if (compareStrInt(temp_client[0], temp_server[0]) == 0 && compareStrInt(temp_client[1], temp_server[1]) >= 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns 1, 0 or -1 for greater, equal or less. Any string Convert.ToInt32 rejects is logged
    /// and also yields -1, so an unparsable part counts as lower.
    /// </summary>
    private int compareStrInt(string A , string B)
    {
        try
        {
            int i_A = Convert.ToInt32(A);
            int i_B = Convert.ToInt32(B);
            if (i_A > i_B)
            {
                return 1;
            }
            else if (i_A == i_B)
            {
                return 0;
            }
        }
        catch(Exception e){
            Debug.Log(e);
        }
        return -1;
    }

    private void ShowUpdateScene()
    {
        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_bIsShowNotNotice = false;
        deploy.m_needXBtn = false;
        deploy.m_sCenterNotice = StringsinCode.str31;
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sTitle = StringsinCode.str32;
        deploy.m_sButText1 = StringsinCode.str33;
        deploy.m_Function1 = new Func1(CloseUpdateScene);
        Popbox1Manager.Get().Show(deploy, true);
    }

    private void CloseUpdateScene(bool b)
    {
        // The URL is opened only when it is neither "0" nor empty; the game quits either way.
        if (LoginData.m_updateUrl != "0" && LoginData.m_updateUrl != string.Empty)
        {
            Application.OpenURL(LoginData.m_updateUrl);
        }

        GameClient.QuitGame();
    }

    public static void ThirdPlatformLogin()
    {
        // Each listed login type calls its own Login entry; PC___BP and any unlisted type do
        // nothing.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
                ConnectPPApp.Login();
                break;

            case Login_Type.a_s__uc:
                UCCallbackMessage.Login();
                break;

            case Login_Type.PC___BP:    // banpo not support 
                break;
            case Login_Type.IOS__91:
                Connect91.Login();
                break;
            case Login_Type.IOS__QY:
            case Login_Type.ias__qy:
            case Login_Type.iasqytw:
            case Login_Type.IOS__Q9:
                ConnectWelnoRia.Login();
                break;
            case Login_Type.a_s360_:
                AndroidConnectQiHoo.Login();
                break;
            case Login_Type.a_s__xm:
                AndroidConnectXiaoMi.Login();
                break;
            case Login_Type.a_sbdyx:
                AndroidConnectBaidu.Login();
                break;
            case Login_Type.a_sbdzf:
                AndroidConnectBaiduPay.Login();
                break;
            case Login_Type.a_s__qy:
                ConnectWelnoriaAndroid.Login();
                break;
            case Login_Type.a_sqytw:
                ConnectYeapGameAndroid.Login();
                break;
            case Login_Type.a_sdown:
                AndroidConnectDownjoy.Login();
                break;
            case Login_Type.a_s__dj:
                AndroidConnectDJGame.Login();
                break;
            case Login_Type.ios__dj:
                ConnectDJGame.Login();
                break;
            case Login_Type.agsqytw:
                ConnectGWGooglePlayAndroid.Login();
                break;
            case Login_Type.a_s_mzw:
                AndroidConnectMuZhiWan.Login();
                break;
            case Login_Type.a_sduok:
                AndroidConnectDuoku.Login();
                break;
            case Login_Type.a_skeke:
                AndroidConnectOppo.Login();
                break;
            case Login_Type.a_sipay:
                AndroidConnectIpay.Login();
                break;
            case Login_Type.a_sip00:
                AndroidConnectIp00.Login();
                break;
            case Login_Type.a_svivo:
                AndroidConnectVivo.Login();
                break;
            case Login_Type.a_s0086:
                // For a_s0086 the music setting is copied into PlayerPrefs "Music" as 1 or 0
                // before login starts.
                PlayerPrefs.SetInt("Music", CMGameSdk.isMusicEnabled() ? 1 : 0);
                AndroidConnectCMGame.Login();
                break;
            default:
                break;
        }
    }


}
