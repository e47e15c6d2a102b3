using UnityEngine;

/// <summary>
/// Receiver of the UC SDK's callbacks (Android), which the SDK sends by name to the object
/// "UCCallbackMessage" as JSON with a "code" (0 is success). A login is passed on to the billing
/// server, which checks the SDK's sid; its reply sets isHidLoading.
/// </summary>
public class UCCallbackMessage : MonoBehaviour {

    public static readonly string callbackObjName = "UCCallbackMessage";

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
        Debug.Log("===================Login UC SDK =================");
        GameObject MyMsgObj = GameObject.Find(callbackObjName);
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject(callbackObjName);
            MyMsgObj.AddComponent<UCCallbackMessage>();
            GameObject.DontDestroyOnLoad(MyMsgObj);
        }
        UCGameSdk.login(false, string.Empty);
	}

    /// <summary>
    /// 登录结果: the billing message sends UCGameSdk.getSid() as its code.
    /// </summary>
    private void OnLoginResult(string jsonstr)
    {
        Debug.Log("----------------- OnLoginResult " + jsonstr);
        if (JsonForIOS.GetValue(jsonstr, "code") == "0")
        {
            isShowLoading = true;
            isStart = true;
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);

            SeReNM_BL_LOGIN_WITHOUT_ACCOUNT seMsg = new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT();
            seMsg.Send();
        }
    }

    /// <summary>
    /// 注销回调
    /// </summary>
    private void OnUserLogout(string jsonstr)
    {
        Debug.Log("----------------- OnUserLogout " + jsonstr);
        GameClient.QuitGame();
    }

    /// <summary>
    /// 退出SDK回调
    /// </summary>
    private void OnExitSDK(string jsonstr)
    {
        Debug.Log("----------------- OnExitSDK " + jsonstr);
        GameClient.QuitGame();
    }

    /// <summary>
    /// 支付回调
    /// </summary>
    private void OnPayCallback(string jsonstr)
    {
        Debug.Log("----------------- OnPayCallback " + jsonstr);
    }
}
