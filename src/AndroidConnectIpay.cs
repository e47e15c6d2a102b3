/*
 * Login makes sure one persistent MyMsgObj object carries this component, then initialises IpaySdk
 * with IpayConfig.appId and starts its login.
 */
using UnityEngine;

public class AndroidConnectIpay : MonoBehaviour{

	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log(" connect AndroidConnectIpay login====== ");
        GameObject MyMsgObj = GameObject.Find("MyMsgObj");
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject("MyMsgObj");
            DontDestroyOnLoad(MyMsgObj);
        }
        if (MyMsgObj.GetComponent<AndroidConnectIpay>() == null)
        {
            MyMsgObj.AddComponent<AndroidConnectIpay>();
        }
        IpaySdk.init(IpayConfig.appId);
        IpaySdk.login();
	}

    private void loginResult(string apam) {
        Debug.Log("----------loginResult apam ="+apam);
        // Uses the text after the first '=' as both account and password; a payload without '='
        // throws on Str[1].
        string[] Str = apam.Split('=');
        LoginManager.Get().loginData.account = Str[1];
        LoginManager.Get().loginData.password = Str[1];
    }
}
