/*
 * Starts login through PPAppPlatformBonjour: Login creates a persistent PPAppMyMsgObj with this
 * component on first use, initialises the platform and shows its login view. The private handlers
 * take one string each; LoginResult records the user in the shared login data, Logoff quits the
 * game, and the page, web-view, payment and bill-number handlers only log what they receive.
 */
using UnityEngine;

public class ConnectPPApp : MonoBehaviour {

	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
		Debug.Log("login pp app========");
        GameObject PPAppMyMsgObj = GameObject.Find("PPAppMyMsgObj");
        if (PPAppMyMsgObj == null)
        {
            PPAppMyMsgObj = new GameObject("PPAppMyMsgObj");
            // The component is attached only when the object is created here, so later calls reuse
            // the existing instance.
            PPAppMyMsgObj.AddComponent<ConnectPPApp>();
            GameObject.DontDestroyOnLoad(PPAppMyMsgObj);
        }
        PPAppPlatformBonjour.init();
		// init runs on every Login call, before the view is shown.
		PPAppPlatformBonjour.ShowLoginViewByRight();

	}


    /// <summary>
    /// 登录成功回调
    /// </summary>
    /// <param name="param"></param>
    private void LoginResult(string param) {
        Debug.Log("----------------- loginPPAppSuccess run");
        Debug.Log("----------------- param = " + param);
        // Takes the piece after the first '=' as both account and password, e.g. 'uid=123' stores
        // 123.
        string[] Strs = param.Split('=');
        LoginManager.Get().loginData.account = Strs[1];
        LoginManager.Get().loginData.password = Strs[1];

    }

    /// <summary>
    /// 退出账号回调
    /// </summary>
    /// <param name="param"></param>
    private void Logoff(string param) {
        Debug.Log("----------------- logoffCallBack run");
        Debug.Log("----------------- param = " + param);
        GameClient.QuitGame();
    }

    /// <summary>
    /// 浏览界面关闭回调
    /// </summary>
    /// <param name="param"></param>
    private void closePageView(string param) {
        Debug.Log("----------------- closePageView run");
        Debug.Log("----------------- param = " + param);
    }

    /// <summary>
    /// 网页视图关闭回调
    /// </summary>
    /// <param name="param"></param>
    private void closeWebViewCallBack(string param) {
        Debug.Log("----------------- closeWebViewCallBack run");
        Debug.Log("----------------- param = " + param);
    }

    /// <summary>
    /// 付费支付的回调方法
    /// </summary>
    /// <param name="param"></param>
    private void BuyResult(string param) {
        Debug.Log("----------------- payResultCallBack run");
        Debug.Log("----------------- param = " + param);
    }


    /// <summary>
    /// postBillNoCallBack  异步提交回调订单参数
    /// </summary>
    /// <param name="param"></param>
    private void postBillNoCallBack(string param)
    {
        Debug.Log("----------------- postBillNoCallBack run");
        Debug.Log("----------------- param = " + param);
    }


}
