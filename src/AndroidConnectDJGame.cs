/*
 * Starts DJGameSDK login and records the reply in LoginManager's loginData. The reply arrives as
 * '&'-joined 'key=value' pairs, and any logout notice quits the game.
 */
using System;
using UnityEngine;

public class AndroidConnectDJGame : MonoBehaviour
{
	public static readonly string callbackObjName = "MyMsgObj";

	public AndroidConnectDJGame() : base()
	{
	}

	public void loginResult(string apam)
	{
		Debug.Log("-------------loginResult");
		// Expects at least two pairs. Pair 0's value is stored as account, password and uin, and
		// pair 1's value becomes the session id. For "uid=42&sid=abc", account is 42 and
		// m_SessionID is abc.
		string[] array = apam.Split(new char[]
		{
			'&'
		});
		Debug.Log("----------- userId = " + array[0].Split(new char[]
		{
			'='
		})[1]);
		LoginManager.Get().loginData.account = array[0].Split(new char[]
		{
			'='
		})[1];
		LoginManager.Get().loginData.password = array[0].Split(new char[]
		{
			'='
		})[1];
		LoginManager.Get().loginData.uin = array[0].Split(new char[]
		{
			'='
		})[1];
		LoginManager.Get().loginData.m_SessionID = array[1].Split(new char[]
		{
			'='
		})[1];
	}

	public static void Login()
	{
		Debug.Log("===================Login Android DJGame SDK =================");
		GameObject gameObject = GameObject.Find(AndroidConnectDJGame.callbackObjName);
		// An existing MyMsgObj is reused as it is. The component is added only when the object is
		// created here.
		if (gameObject == null)
		{
			gameObject = new GameObject(AndroidConnectDJGame.callbackObjName);
			gameObject.AddComponent<AndroidConnectDJGame>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		DJGameSDK.initSDK();
		DJGameSDK.loginSDK();
	}

	public void logoutResult(string apam)
	{
		// The message text is ignored, so any logout notice quits.
		Debug.Log("-------------logoutResult apam = ");
		GameClient.QuitGame();
	}
}
