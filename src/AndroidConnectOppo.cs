/*
 * Runs a two-step login through OppoSdk: Login attaches this component to the persistent MyMsgObj
 * and starts the SDK login, loginResult fetches user info when the code is 1001, and
 * getUserInfoResult copies the user fields into the shared login data. Payloads are '&'-separated
 * key=value pairs read by position, not by key.
 */
using UnityEngine;

public class AndroidConnectOppo : MonoBehaviour{
	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log(" connect AndroidConnectOppo login====== ");
        GameObject MyMsgObj = GameObject.Find("MyMsgObj");
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject("MyMsgObj");
            DontDestroyOnLoad(MyMsgObj);
        }
        if (MyMsgObj.GetComponent<AndroidConnectOppo>() == null)
        {
            MyMsgObj.AddComponent<AndroidConnectOppo>();
        }
        OppoSdk.login();
	}

    /// <summary>
    /// 登录结果
    /// </summary>
    /// <param name="apam"></param>
    private void loginResult(string apam) {
        Debug.Log("---------- loginResult apam =" + apam);
        string[] Strs = apam.Split('&');
        string code = Strs[0].Split('=')[1];
        if (code == "1001") {
            OppoSdk.getUserInfo();
        }
    }

    /// <summary>
    /// 获取登录用户信息
    /// </summary>
    /// <param name="apam"></param>
    private void getUserInfoResult(string apam) {
        Debug.Log("---------- getUserInfoResult apam =" + apam);
        string[] Strs = apam.Split('&');
        string code = Strs[0].Split('=')[1];
        if (code == "1001")
        {
            LoginManager.Get().loginData.account = Strs[1].Split('=')[1];
            LoginManager.Get().loginData.password = Strs[1].Split('=')[1];
            // Joins the third and fourth values with '&&' into one session id, e.g.
            // 'c=1001&uid=7&tok=ab&sig=cd' gives account 7 and session 'ab&&cd'.
            LoginManager.Get().loginData.m_SessionID = Strs[2].Split('=')[1] + "&&" + Strs[3].Split('=')[1];
            Debug.Log("---------- jasonStr set");
        }
    }

    /// <summary>
    /// 切换账号结果
    /// </summary>
    /// <param name="apam"></param>
    private void switchAccountResult(string apam) {
        Debug.Log("---------- switchAccountResult apam =" + apam);
        string[] Strs = apam.Split('&');
        string code = Strs[0].Split('=')[1];
        if (code == "1001")
        {
            // A switch reply with code 1001 quits the game rather than loading the new account.
            GameClient.QuitGame();
        }
    }
}
