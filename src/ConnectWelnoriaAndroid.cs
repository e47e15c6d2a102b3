/*
 * Runs an init, login and server-check sequence with WelnoriaSDK. Login attaches this component to
 * the persistent MyMsgObj and calls initSDK; initResult moves on to loginSDK when the code is 0
 * and otherwise calls initSDK again, and loginResult stores uid and session id on 0 or calls login
 * again. checkResult, on code 0, sends the billing login message and otherwise rechecks against
 * the selected server id; rechargeResult only logs. Each failure path calls the same step again at
 * once, with no count or delay.
 */
using UnityEngine;

public class ConnectWelnoriaAndroid : MonoBehaviour {
    /// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log(" connect ConnectWelnoriaAndroid login====== ");
        GameObject WelnoriaAppObj = GameObject.Find("MyMsgObj");
        Debug.Log("WelnoriaAppObj = " + WelnoriaAppObj);
        if (WelnoriaAppObj == null)
        {
            Debug.Log("WelnoriaAppObj is null,new obj");
            WelnoriaAppObj = new GameObject("MyMsgObj");
            DontDestroyOnLoad(WelnoriaAppObj);
        }
        if (WelnoriaAppObj.GetComponent<ConnectWelnoriaAndroid>() == null)
        {
            Debug.Log("WelnoriaAppObj " + " ConnectWelnoriaAndroid is null,new obj");
            WelnoriaAppObj.AddComponent<ConnectWelnoriaAndroid>();
        }
		WelnoriaSDK.initSDK();
	}

    /// <summary>
    /// 初始化结果
    /// </summary>
    /// <param name="apam"></param>
    private void initResult(string apam) {
        Debug.Log("-------- initResult apam = " + apam);
        // Reads the text after the first '='; a reply without '=' throws here before any retry.
        string code = apam.Split('=')[1];
        Debug.Log("init result code = " + code);
        if (code.Equals("0") || code == "0")
        {
            Debug.Log("-------- init result success");
            WelnoriaSDK.loginSDK();
        }
        else {
            Debug.Log("-------- init result failed");
            WelnoriaSDK.initSDK();
        }
    }

    /// <summary>
    /// 登录结果
    /// </summary>
    /// <param name="apam"></param>
    private void loginResult(string apam) {
        Debug.Log("-------- loginResult apam = " + apam);
        //retcode=0, uid=<uid>, sessionid=<sessionid>
        string[] strs = apam.Split(',');
        string code = strs[0].Split('=')[1];
        if (code.Equals("0") || code == "0")
        {
            LoginManager.Get().loginData.account = strs[1].Split('=')[1];
            LoginManager.Get().loginData.password = strs[1].Split('=')[1];
            LoginManager.Get().loginData.m_SessionID = strs[2].Split('=')[1];
        }
        else {
            Debug.Log("------- login Reslut failed");
            WelnoriaSDK.loginSDK();
        }
    }

    /// <summary>
    /// 检查结果
    /// </summary>
    /// <param name="apam"></param>
    private void checkResult(string apam) {
        Debug.Log("-------- checkResult apam = " + apam);
        string code = apam.Split('=')[1];
        Debug.Log("check result code = " + code);
        if (code.Equals("0") || code == "0")
        {
            Debug.Log("------- check Reslut success");
            LoginManager.Get().loginBroad.SendLoginBillingMsg();
        }
        else {
            Debug.Log("------- check Reslut failed");
            // Rechecks with qyserverid of the currently selected server, taken from the shared
            // login data.
            WelnoriaSDK.checkSDK(LoginManager.Get().loginData.m_sSelect.qyserverid.ToString());
        }
    }

    /// <summary>
    /// 充值结果
    /// </summary>
    /// <param name="apam"></param>
    private void rechargeResult(string apam) {
        Debug.Log("-------- rechargeResult apam = " + apam);
        string[] splits = apam.Split(',');
        Debug.Log("-------- splits = " + splits);
        string[] split1 = splits[0].Split('=');
        Debug.Log("-------- split1 = " + split1);
        // The first field's value is the code and the second's the amount, e.g. 'code=0,amount=6'
        // logs 0 and 6.
        string code = splits[0].Split('=')[1];
        Debug.Log("----- recharge code = " + code);
        Debug.Log("----- recharge amount = " + splits[1].Split('=')[1]);
    }

}
