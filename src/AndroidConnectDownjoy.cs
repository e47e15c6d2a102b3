/*
 * Logs in through DownjoySDK using the DownjoyConfig values and parses the '&'-joined 'key=value'
 * reply. The member id and token are kept in static fields, and the member id also goes into
 * LoginManager's loginData.
 */
using System;
using UnityEngine;

public class AndroidConnectDownjoy : MonoBehaviour
{
	/// <summary>
	/// Stays empty until a successful login reply sets it. Being static, it is shared by every
	/// instance.
	/// </summary>
	public static string memberId = string.Empty;

	public static string token = string.Empty;

	public AndroidConnectDownjoy() : base()
	{
	}

	private void loginResult(string apam)
	{
		string[] array = apam.Split(new char[]
		{
			'&'
		});
		// The result code comes from the first pair. "0" is success, "1" is logged as an error,
		// and any other code is ignored.
		string text = array[0].Split(new char[]
		{
			'='
		})[1];
		Debug.Log("---- loginResult code = " + text);
		if (text == "0" || text.Equals("0"))
		{
			AndroidConnectDownjoy.memberId = array[1].Split(new char[]
			{
				'='
			})[1];
			LoginManager.Get().loginData.account = array[1].Split(new char[]
			{
				'='
			})[1];
			LoginManager.Get().loginData.password = array[1].Split(new char[]
			{
				'='
			})[1];
			Debug.Log("------- account = " + LoginManager.Get().loginData.account);
			// On success the reply needs at least five pairs, because the token is taken from pair
			// 4's value.
			AndroidConnectDownjoy.token = array[4].Split(new char[]
			{
				'='
			})[1];
		}
		else if (text == "1" || text.Equals("1"))
		{
			Debug.Log("---- login error");
		}
	}

	private void logoutResult(string apam)
	{
		Debug.Log("------ apam = " + apam);
	}

	public static void Login()
	{
		Debug.Log(" connect AndroidConnectDownjoy login====== ");
		GameObject gameObject = GameObject.Find("MyMsgObj");
		if (gameObject == null)
		{
			gameObject = new GameObject("MyMsgObj");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		// Adding the component separately from creating the object means a MyMsgObj made by
		// another connector still gets this receiver. Repeat calls never add a second one.
		if (gameObject.GetComponent<AndroidConnectDownjoy>() == null)
		{
			gameObject.AddComponent<AndroidConnectDownjoy>();
		}
		DownjoySDK.init(DownjoyConfig.Merchant_id, DownjoyConfig.App_id, DownjoyConfig.ServerSeq_num, DownjoyConfig.App_key);
		DownjoySDK.login();
	}
}
