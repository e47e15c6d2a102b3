/*
 * Runs DuokuSdk login and handles its replies on the shared MyMsgObj object. A login reply fills
 * loginData, while change-user and need-login notices both quit the game through QuitGameManager.
 */
using System;
using UnityEngine;

public class AndroidConnectDuoku : MonoBehaviour
{
	public AndroidConnectDuoku() : base()
	{
	}

	private void loginResult(string apam)
	{
		Debug.Log("loginResult received");
		// The reply is '&'-joined 'key=value' pairs. Pair 0's value is stored as account, password
		// and uin, and pair 1's value as the session id, with no result-code check.
		string[] array = apam.Split(new char[]
		{
			'&'
		});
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

	private void changeUserResult(string apam)
	{
		Debug.Log("changeUserResult apam =" + apam);
		QuitGameManager.Get().QuitGame();
	}

	private void needLoginResult(string apam)
	{
		Debug.Log("needLoginResult apam =" + apam);
		QuitGameManager.Get().QuitGame();
	}

	public static void Login()
	{
		Debug.Log(" connect AndroidConnectDuoku login====== ");
		GameObject gameObject = GameObject.Find("MyMsgObj");
		if (gameObject == null)
		{
			gameObject = new GameObject("MyMsgObj");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		// Adding the component only when it is missing lets several connectors share one MyMsgObj
		// without duplicates.
		if (gameObject.GetComponent<AndroidConnectDuoku>() == null)
		{
			gameObject.AddComponent<AndroidConnectDuoku>();
		}
		DuokuSdk.login();
	}
}
