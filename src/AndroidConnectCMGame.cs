/*
 * Starts CMGameSdk and receives its replies on a persistent object named MyMsgObj. Each reply is a
 * 'key=value' string whose value either sets the login account or triggers a quit.
 */
using System;
using UnityEngine;

public class AndroidConnectCMGame : MonoBehaviour
{
	public static readonly string callbackObjName = "MyMsgObj";

	public AndroidConnectCMGame() : base()
	{
	}

	private void loginResult(string apam)
	{
		Debug.Log("------------- loginResult");
		string[] array = apam.Split(new char[]
		{
			'='
		});
		// Anything other than exactly one '=' leaves loginData unchanged.
		if (array.Length == 2)
		{
			LoginManager.Get().loginData.account = array[1];
			LoginManager.Get().loginData.password = array[1];
		}
	}

	private void logoutResult(string apam)
	{
		Debug.Log("------------- logoutResult");
		string[] array = apam.Split(new char[]
		{
			'='
		});
		// Only the value "1" quits the game.
		if (array[1] == "1")
		{
			GameClient.QuitGame();
		}
	}

	public static void Login()
	{
		Debug.Log("===================Login Android CMGame SDK =================");
		GameObject gameObject = GameObject.Find(AndroidConnectCMGame.callbackObjName);
		// An existing MyMsgObj is reused as it is. AndroidConnectCMGame is added only to an object
		// created here.
		if (gameObject == null)
		{
			gameObject = new GameObject(AndroidConnectCMGame.callbackObjName);
			gameObject.AddComponent<AndroidConnectCMGame>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		CMGameSdk.init();
	}
}
