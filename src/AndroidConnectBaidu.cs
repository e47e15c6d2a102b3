/*
 * Bridges login to BaiduSDK. Login makes sure a persistent callback object named BaiduCallbackObj
 * exists, passes that name to initSDK and starts login. recvUserInfo then takes the '|'-separated
 * reply and stores its first field as the login account and password.
 */
using System;
using UnityEngine;

public class AndroidConnectBaidu : MonoBehaviour
{
	public static readonly string callbackObjName = "BaiduCallbackObj";

	public AndroidConnectBaidu() : base()
	{
	}

	public static void Login()
	{
		Debug.Log("===================Login Baidu SDK =================");
		GameObject gameObject = GameObject.Find(AndroidConnectBaidu.callbackObjName);
		if (gameObject == null)
		{
			gameObject = new GameObject(AndroidConnectBaidu.callbackObjName);
			gameObject.AddComponent<AndroidConnectBaidu>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		BaiduSDK.initSDK("1", AndroidConnectBaidu.callbackObjName);
		BaiduSDK.login();
	}

	/// <summary>
	/// Expects at least two '|' fields. For "123|4", 123 becomes account and password, and field 1
	/// is only logged.
	/// </summary>
	public void recvUserInfo(string param)
	{
		string[] array = param.Split(new char[]
		{
			'|'
		});
		LoginManager.Get().loginData.account = array[0];
		LoginManager.Get().loginData.password = array[0];
		Debug.Log("recv uid is " + array[0]);
		Debug.Log("recv serverId is " + array[1]);
	}
}
