/*
 * Handles login through a code exchange: Login creates MyMsgObj with this component, passes that
 * object name to QHSDK.initSDK and starts login. revCode receives the code, connects to the
 * billing server and sends it in a login-without-account message, while Update shows a loading
 * overlay and hides it after 60 seconds or when isHidLoading is set. The switch, finish and logoff
 * callbacks all quit the game; the remaining handlers only log.
 */
using UnityEngine;

public class AndroidConnectQiHoo : MonoBehaviour {


    private bool isShowLoading;

    public static bool isHidLoading = false;

    private bool isStart;

    private float time;

    void Update() {
        if (isShowLoading){
            MemoryUtil.showLoading(string.Empty, StringsinCode.str21,false);
            isShowLoading = false;
            isHidLoading = false;
        }

        if (isStart){
            time += Time.deltaTime;
            if (time > 60f){
                isHidLoading = true;
                time = 0;
                isStart = false;
            }
        }

        if (isHidLoading){
            MemoryUtil.hideLoading();
            isHidLoading = false;
        }
    
    }

	/// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
        Debug.Log("===================Login 360 SDK =================");
        GameObject MyMsgObj = GameObject.Find("MyMsgObj");
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject("MyMsgObj");
            // The component is added only when the object is newly created; an existing MyMsgObj
            // is reused as found.
            MyMsgObj.AddComponent<AndroidConnectQiHoo>();
            GameObject.DontDestroyOnLoad(MyMsgObj);
        }
        // This name must match the GameObject created above, since it is the name the SDK is given
        // for its replies.
        QHSDK.initSDK("MyMsgObj", true);
        QHSDK.login(true, true);
	}

    public void revCode(string code)
    {
        // Setting both flags makes the next Update show the overlay and start the 60-second
        // timeout.
        isShowLoading = true;
        isStart = true;
        // Connects to the billing endpoint first, then sends the code unchanged as the message's
        // code field.
        Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);

        SeReNM_BL_LOGIN_WITHOUT_ACCOUNT seMsg = new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT();
        seMsg.code = code;
        seMsg.Send();

    }

    public void revSwitchCode(string code)
    {
        GameClient.QuitGame();
    }

    public void finish(string value)
    {
        GameClient.QuitGame();
    }
    

    /// <summary>
    /// 登录成功回调
    /// </summary>
    /// <param name="param"></param>
    private void LoginResult(string param) {
        Debug.Log("----------------- loginPPAppSuccess run");
        Debug.Log("----------------- param = " + param);
        // Splits on every '=', so a value containing '=' is cut at its first '='; the piece after
        // the first '=' is stored as both account and password.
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
