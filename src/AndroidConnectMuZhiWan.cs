/*
 * Drives a login that chains SDK init, SDK login and a billing-server handshake, showing a loading
 * overlay meanwhile. Login attaches this component to the persistent MyMsgObj and starts init;
 * initResult calls login on code 1, and loginResult connects to billing and sends the returned
 * code. Update does the overlay work on the main loop: it shows the overlay when flagged and hides
 * it after 60 seconds, or earlier when the static isHidLoading is set.
 */
using UnityEngine;
public class AndroidConnectMuZhiWan : MonoBehaviour {

    private bool isShowLoading;

    /// <summary>
    /// Public and static, so it can be set from outside this instance; Update clears it again right
    /// after hiding the overlay.
    /// </summary>
    public static bool isHidLoading = false;

    private bool isStart;

    private float time;

    void Update() {
        if (isShowLoading){
            MemoryUtil.showLoading(string.Empty, StringsinCode.str21,false);
            isShowLoading = false;
            isHidLoading = false;
        }

        // Adds each frame's deltaTime; at 30 fps about 1800 frames pass before time exceeds 60 and
        // the overlay is hidden.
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
		Debug.Log("connect AndroidConnectMuZhiWan login====== ");
        GameObject MyMsgObj = GameObject.Find("MyMsgObj");
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject("MyMsgObj");
            DontDestroyOnLoad(MyMsgObj);
        }
        if (MyMsgObj.GetComponent<AndroidConnectMuZhiWan>() == null)
        {
            MyMsgObj.AddComponent<AndroidConnectMuZhiWan>();
        }
        MuZhiWanSdk.init();
	}


    private void initResult(string apam) {
        Debug.Log("------ initResult apam =" + apam);
        string str = apam.Split('=')[1];
        if (str.Equals("1") || str == "1") {
            MuZhiWanSdk.login();
        }
    }

    private void loginResult(string apam) {
        Debug.Log("------ loginResult apam ="+apam);
        string[] Strs = apam.Split('&');
        //解析登陆结果
        string param = Strs[0].Split('=')[1];
        if (param.Equals("1") || param == "1")
        {
            isShowLoading = true;
            isStart = true;
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_BL_LOGIN_WITHOUT_ACCOUNT seMsg = new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT();
            // The second '&' field carries the code sent to billing, e.g. 'result=1&code=abc'
            // sends 'abc'.
            seMsg.code = Strs[1].Split('=')[1];
            seMsg.Send();
        }
        else
        {
            Debug.Log("登陆失败");
        }
    }

    /// <summary>
    /// 充值结果
    /// </summary>
    /// <param name="apam">Apam.</param>
    private void rechargeResult(string apam)
    {
        Debug.Log("------ rechargeResult apam =" + apam);
        string str = apam.Split('=')[1];
        if (str.Equals("1") || str == "1")
        {
            //充值成功
            Debug.Log("充值成功");
        }
        else {
            Debug.Log("充值失败");
        }
    }
}
