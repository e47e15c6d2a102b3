/*
 * Initialises Ip00Sdk with Ip00Config.appId and starts login. It then copies the value from the
 * 'key=value' login reply into loginData's account and password.
 */
using System;
using UnityEngine;

public class AndroidConnectIp00 : MonoBehaviour
{
	public AndroidConnectIp00() : base()
	{
	}

	public static void Login()
	{
		Debug.Log(" connect AndroidConnectIp00 login====== ");
		GameObject gameObject = GameObject.Find("MyMsgObj");
		if (gameObject == null)
		{
			gameObject = new GameObject("MyMsgObj");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		if (gameObject.GetComponent<AndroidConnectIp00>() == null)
		{
			gameObject.AddComponent<AndroidConnectIp00>();
		}
		Ip00Sdk.init(Ip00Config.appId);
		Ip00Sdk.login();
	}

	private void loginResult(string apam)
	{
		Debug.Log("----------loginResult apam =" + apam);
		// The text after the first '=' is used, so "uid=77" sets the account to 77.
		string[] array = apam.Split(new char[]
		{
			'='
		});
		LoginManager.Get().loginData.account = array[1];
		LoginManager.Get().loginData.password = array[1];
	}
}
