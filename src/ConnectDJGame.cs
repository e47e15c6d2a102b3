/*
 * Configures DJGamePlatform with the static app id, key and channel, then starts its login from a
 * persistent DJGamePlatform object carrying this component. On success, login reads the user and
 * session ids back from the platform into the shared login data; a switch of account quits the
 * game, and the other handlers do nothing.
 */
using UnityEngine;

public class ConnectDJGame : MonoBehaviour {

    public static int appId = 0;
    public static string appKey = "YOUR_APP_KEY";
    /// <summary>
    /// Defaults to 0 unless assigned before Login, which reads it on every call.
    /// </summary>
    public static int channelId;

	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log("login DJGame app========");
        GameObject PPAppMyMsgObj = GameObject.Find("DJGamePlatform");
        if (PPAppMyMsgObj == null)
        {
            PPAppMyMsgObj = new GameObject("DJGamePlatform");
            PPAppMyMsgObj.AddComponent<ConnectDJGame>();
            GameObject.DontDestroyOnLoad(PPAppMyMsgObj);
        }
        DJGamePlatform.setAppIdAndKey(appId, appKey);
        DJGamePlatform.setChannelId(channelId);
        DJGamePlatform.login();
    }

    /// <summary>
    ///  DJ登录成功回调函数
    /// </summary>
    private void login()
    {
        Debug.Log("--------- login success");
        // The same user id fills account, password and uin.
        LoginManager.Get().loginData.account = DJGamePlatform.getUserId().ToString();
        LoginManager.Get().loginData.password = DJGamePlatform.getUserId().ToString();
        LoginManager.Get().loginData.uin = DJGamePlatform.getUserId().ToString();
        LoginManager.Get().loginData.m_SessionID = DJGamePlatform.getSessionId();
       
    }

    private void cancelLogin()
    {
    }

    private void switchAccount()
    {
        GameClient.QuitGame();
    }

    private void exitPlatform()
    {
    }

    private void rechargeSubmitted(string orderInfo)
    {
    }

    private void rechargeFinished(string orderInfo)
    {
    }



}
