/*
 * Login attaches this component to the persistent MyMsgObj and starts VivoSdk login; loginResult
 * then fills the shared login data from the '&'-separated reply.
 */
using UnityEngine;

public class AndroidConnectVivo : MonoBehaviour{
	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log(" connect AndroidConnectVivo login====== ");
        GameObject MyMsgObj = GameObject.Find("MyMsgObj");
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject("MyMsgObj");
            DontDestroyOnLoad(MyMsgObj);
        }
        if (MyMsgObj.GetComponent<AndroidConnectVivo>() == null)
        {
            MyMsgObj.AddComponent<AndroidConnectVivo>();
        }
        VivoSdk.login();
	}

    private void loginResult(string apam){
        Debug.Log("----------loginResult apam ="+apam);
        string[] Strs = apam.Split('&');
        // The first pair's value becomes account and password, the second's the session id, e.g.
        // 'uid=9&sid=k' gives 9 and k.
        LoginManager.Get().loginData.account = Strs[0].Split('=')[1];
        LoginManager.Get().loginData.password = Strs[0].Split('=')[1];
        LoginManager.Get().loginData.m_SessionID = Strs[1].Split('=')[1];
    }

}
