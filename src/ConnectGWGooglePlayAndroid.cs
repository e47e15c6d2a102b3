/*
 * Handles GWGooglePlaySdk callbacks on the shared MyMsgObj object as a chain of retries. Login
 * starts initSDK, and initResult moves on to loginSDK on code "0" or calls initSDK again
 * otherwise. loginResult stores the account and session on "0", or retries loginSDK otherwise.
 * checkResult has the login broadcast send the billing message on "0", or repeats the check for
 * the selected server otherwise. rechargeResult only logs.
 */
using System;
using UnityEngine;

public class ConnectGWGooglePlayAndroid : MonoBehaviour
{
	public ConnectGWGooglePlayAndroid() : base()
	{
	}

	private void checkResult(string apam)
	{
		Debug.Log("-------- checkResult apam = " + apam);
		// The code is the text after the first '=', so "code=0" gives "0".
		string text = apam.Split(new char[]
		{
			'='
		})[1];
		Debug.Log("check result code = " + text);
		if (text.Equals("0") || text == "0")
		{
			Debug.Log("------- check Reslut success");
			LoginManager.Get().loginBroad.SendLoginBillingMsg();
		}
		else
		{
			Debug.Log("------- check Reslut failed");
			// The check is run again with the selected server's qyserverid, so it repeats until a
			// "0" result arrives.
			GWGooglePlaySdk.checkSDK(LoginManager.Get().loginData.m_sSelect.qyserverid.ToString());
		}
	}

	private void initResult(string apam)
	{
		Debug.Log("-------- initResult apam = " + apam);
		string text = apam.Split(new char[]
		{
			'='
		})[1];
		if (text.Equals("0") || text == "0")
		{
			Debug.Log("-------- init result success");
			GWGooglePlaySdk.loginSDK();
		}
		else
		{
			Debug.Log("-------- init result failed");
			GWGooglePlaySdk.initSDK();
		}
	}

	private void loginResult(string apam)
	{
		Debug.Log("-------- loginResult received");
		// The reply is '&'-joined 'key=value' pairs: code, then account id, then session id. For
		// "code=0&uid=5&sid=x", 5 and x are stored.
		string[] array = apam.Split(new char[]
		{
			'&'
		});
		string text = array[0].Split(new char[]
		{
			'='
		})[1];
		if (text.Equals("0") || text == "0")
		{
			LoginManager.Get().loginData.account = array[1].Split(new char[]
			{
				'='
			})[1];
			LoginManager.Get().loginData.password = array[1].Split(new char[]
			{
				'='
			})[1];
			LoginManager.Get().loginData.m_SessionID = array[2].Split(new char[]
			{
				'='
			})[1];
		}
		else
		{
			Debug.Log("------- login Reslut failed");
			GWGooglePlaySdk.loginSDK();
		}
	}

	private void rechargeResult(string apam)
	{
		Debug.Log("-------- rechargeResult apam = " + apam);
		// Recharge replies are ','-separated, with the code first and the amount second. Nothing
		// from them is stored.
		string[] array = apam.Split(new char[]
		{
			','
		});
		Debug.Log("-------- splits = " + array);
		string[] array2 = array[0].Split(new char[]
		{
			'='
		});
		Debug.Log("-------- split1 = " + array2);
		string text = array[0].Split(new char[]
		{
			'='
		})[1];
		Debug.Log("----- recharge code = " + text);
		Debug.Log("----- recharge amount = " + array[1].Split(new char[]
		{
			'='
		})[1]);
	}

	public static void Login()
	{
		Debug.Log("connect ConnectGWGooglePlayAndroid login====== ");
		GameObject gameObject = GameObject.Find("MyMsgObj");
		if (gameObject == null)
		{
			gameObject = new GameObject("MyMsgObj");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		if (gameObject.GetComponent<ConnectGWGooglePlayAndroid>() == null)
		{
			gameObject.AddComponent<ConnectGWGooglePlayAndroid>();
		}
		GWGooglePlaySdk.initSDK();
	}
}
