/*
 * Connects login to BaiduPaySDK through a persistent callback object named BaiduPayCallbackObj.
 * Login creates the object once, hands its name to initSDK and starts login. loginResult unpacks
 * the '|'-separated reply into LoginManager's shared loginData.
 */
using System;
using UnityEngine;

public class AndroidConnectBaiduPay : MonoBehaviour
{
	public static readonly string callbackObjName = "BaiduPayCallbackObj";

	public AndroidConnectBaiduPay() : base()
	{
	}

	public static void Login()
	{
		Debug.Log("===================Login BaiduPay SDK =================");
		GameObject gameObject = GameObject.Find(AndroidConnectBaiduPay.callbackObjName);
		if (gameObject == null)
		{
			gameObject = new GameObject(AndroidConnectBaiduPay.callbackObjName);
			gameObject.AddComponent<AndroidConnectBaiduPay>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		BaiduPaySDK.initSDK(AndroidConnectBaiduPay.callbackObjName);
		BaiduPaySDK.login();
	}

	public void loginResult(string param)
	{
		string[] array = param.Split(new char[]
		{
			'|'
		});
		// A reply with fewer than five fields is logged and ignored, and loginData is left
		// untouched.
		if (array.Length < 5)
		{
			Debug.Log("LoginResult number not correct");
			return;
		}
		// The field order is retcode|username|uid|sign|time. The uid fills account, password and
		// uid, and any fields past index 4 are only logged.
		LoginManager.Get().loginData.account = array[2];
		LoginManager.Get().loginData.password = array[2];
		LoginManager.Get().loginData.retcode = array[0];
		LoginManager.Get().loginData.username = array[1];
		LoginManager.Get().loginData.uid = array[2];
		LoginManager.Get().loginData.sign = array[3];
		LoginManager.Get().loginData.time = array[4];
		foreach (string text in array)
		{
			Debug.Log("LoginResult  " + text);
		}
	}
}
