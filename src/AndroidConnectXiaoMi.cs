/*
 * Login creates a persistent object named by callbackObjName with this component, hands that name
 * to XiaoMiSDK.initSDK and starts login; revUidAndSessionid stores the reply.
 */
using UnityEngine;

public class AndroidConnectXiaoMi : MonoBehaviour {

    public static readonly string callbackObjName  = "XiaoMiCallbackObj";

    /// <summary>
	/// 登录 调用平台的登录方法
	/// </summary>
	public static void Login()
	{
        Debug.Log("===================Login XiaoMi SDK =================");
        GameObject MyMsgObj = GameObject.Find(callbackObjName);
        if (MyMsgObj == null)
        {
            MyMsgObj = new GameObject(callbackObjName);
            MyMsgObj.AddComponent<AndroidConnectXiaoMi>();
            GameObject.DontDestroyOnLoad(MyMsgObj);
        }
        XiaoMiSDK.initSDK(callbackObjName, true);
        XiaoMiSDK.login();
		
	}

    public void revUidAndSessionid(string param)
    {
        // The reply is split on '_' and only the first piece is kept as account and password, e.g.
        // '42_abc' stores 42.
        string[] paraArray = param.Split('_');
        LoginManager.Get().loginData.account = paraArray[0];
        LoginManager.Get().loginData.password = paraArray[0];
        Debug.Log("recv uid is " + paraArray[0] );
        Debug.Log("recv sessionid");
    }


}
