/*
 * Drives 91 login and payment on iOS through Bonjour. Login acts only when LoginData.m_LoginType
 * is IOS__91, and on first use it creates the persistent MyMsgObj receiver and configures Bonjour.
 * m_enterType remembers what the player asked for, so that once the login notification reports
 * success the platform or shop opens, or the player id becomes the login account. Each paid order
 * is appended to the PlayerPrefs list CooOrderSerial_ItemID and sent as a Deal91Msg, and Deal91
 * resends every stored pair.
 */
using System;
using UnityEngine;

public class Connect91 : MonoBehaviour
{
	private static string gameID = "1218";

	/// <summary>
	/// Holds the action to take after login. It is set back to ENTER_91_LOGIN when the player
	/// leaves the platform.
	/// </summary>
	private static ENTER91_TYPE m_enterType = ENTER91_TYPE.ENTER_91_LOGIN;

	public Connect91() : base()
	{
	}

	public static void Deal91()
	{
		if (LoginData.m_LoginType != Login_Type.IOS__91)
		{
			return;
		}
		if (!PlayerPrefs.HasKey("CooOrderSerial_ItemID"))
		{
			return;
		}
		string @string = PlayerPrefs.GetString("CooOrderSerial_ItemID");
		// An empty stored list is deleted rather than parsed.
		if (string.IsNullOrEmpty(@string))
		{
			PlayerPrefs.DeleteKey("CooOrderSerial_ItemID");
			return;
		}
		// The list alternates order serial and item id, so "A,10,B,20" sends (A,10) and then
		// (B,20). The order serial fills both verfy and payid.
		string[] array = @string.Split(new char[]
		{
			','
		});
		for (int i = 0; i < array.Length; i += 2)
		{
			new Deal91Msg
			{
				gameid = Connect91.gameID,
				paychannel = ((int)LoginData.m_LoginType).ToString(),
				mac = PlayerPrefs.GetString("mac"),
				verfy = array[i],
				payid = array[i],
				itemid = array[i + 1]
			}.Send();
		}
	}

	public static void EnterVirtualShop()
	{
		// Set before checking login, so that kNdCPLoginNotification can open the shop once a login
		// succeeds.
		Connect91.m_enterType = ENTER91_TYPE.ENTER_VIRTUAL_SHOP;
		if (Bonjour.isLogined())
		{
			Bonjour.EnternterVirtualShop();
		}
		else
		{
			Bonjour.login();
		}
	}

	public static void Enter91()
	{
		Connect91.m_enterType = ENTER91_TYPE.ENTER_91_PLATFORM;
		if (Bonjour.isLogined())
		{
			Bonjour.enter91();
		}
		else
		{
			Bonjour.login();
		}
	}

	public static void Login()
	{
		if (LoginData.m_LoginType == Login_Type.IOS__91)
		{
			GameObject gameObject = GameObject.Find("MyMsgObj");
			// Bonjour setup runs only when the receiver object is created here. Later calls just
			// log in again.
			if (gameObject == null)
			{
				gameObject = new GameObject("MyMsgObj");
				gameObject.AddComponent<Connect91>();
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				Bonjour.U3dNdSetScreenOrientation();
				Bonjour.setAppId();
				Bonjour.setAppKey();
				Bonjour.checkUpdate();
				Bonjour.debugMode();
			}
			Debug.Log("91 login ======");
			Bonjour.login();
		}
	}

	private void appVersionUpdateDidFinish()
	{
		Debug.Log("appVersionUpdateDidFinish is run--------");
	}

	private void kNdCPBuyResultNotification(string param)
	{
		Debug.Log("param:  " + param);
		string[] array = param.Split(new char[]
		{
			'&'
		});
		// Of the '&'-joined 'key=value' fields, index 6 holds the order serial and index 1 holds
		// the item id.
		string[] array2 = array[6].ToString().Split(new char[]
		{
			'='
		});
		string cooOrderSerial = array2[1].ToString();
		string[] array3 = array[1].ToString().Split(new char[]
		{
			'='
		});
		string itemID = array3[1].ToString();
		Debug.Log(" 91 pay suc ");
		this.Send91Message(cooOrderSerial, itemID);
	}

	private void kNdCPLeavePlatformNotification()
	{
		Debug.Log("kNdCPLeavePlatformNotification is run-------");
		Connect91.m_enterType = ENTER91_TYPE.ENTER_91_LOGIN;
	}

	private void kNdCPLoginNotification(string param)
	{
		Debug.Log("kNdCPLoginNotification param   " + param);
		string[] array = param.Split(new char[]
		{
			'&'
		});
		// Success is an index-1 field ending in "1", and m_enterType then picks the follow-up.
		if (array[1].ToString().EndsWith("1"))
		{
			if (Connect91.m_enterType == ENTER91_TYPE.ENTER_91_PLATFORM)
			{
				Bonjour.enter91();
			}
			else if (Connect91.m_enterType == ENTER91_TYPE.ENTER_VIRTUAL_SHOP)
			{
				Bonjour.EnternterVirtualShop();
			}
			else if (Connect91.m_enterType == ENTER91_TYPE.ENTER_91_LOGIN)
			{
				LoginManager.Get().loginData.account = Bonjour.getPlayerID().ToString();
				LoginManager.Get().loginData.password = Bonjour.getPlayerID().ToString();
				Debug.Log("Bonjour.getPlayerID()  " + Bonjour.getPlayerID());
			}
		}
		else if (array[1].ToString().EndsWith("0") && array[0].ToString().Contains("-12"))
		{
			// The game quits only when the status ends in "0" and field 0 contains "-12". Other
			// failures are ignored.
			GameClient.QuitGame();
		}
	}

	private void KNdCPSessionId(string param)
	{
		Debug.Log("KNDCPSessionId received");
		string[] array = param.Split(new char[]
		{
			'='
		});
		// The session id is the text after the first '='.
		LoginManager.Get().loginData.m_SessionID = array[1].ToString();
		Debug.Log("m_SessionID set");
	}

	public void Send91Message(string CooOrderSerial, string ItemID)
	{
		// The MAC is stored so that Deal91 can later resend with the same mac value.
		string macString = plugin.GetMacString();
		PlayerPrefs.SetString("mac", macString);
		// Appending keeps earlier orders, so the stored list grows by two entries per purchase.
		if (PlayerPrefs.HasKey("CooOrderSerial_ItemID"))
		{
			string str = PlayerPrefs.GetString("CooOrderSerial_ItemID");
			PlayerPrefs.SetString("CooOrderSerial_ItemID", str + "," + CooOrderSerial + "," + ItemID);
		}
		else
		{
			PlayerPrefs.SetString("CooOrderSerial_ItemID", CooOrderSerial + "," + ItemID);
		}
		new Deal91Msg
		{
			gameid = Connect91.gameID,
			mac = macString,
			paychannel = ((int)LoginData.m_LoginType).ToString(),
			verfy = CooOrderSerial,
			payid = CooOrderSerial,
			itemid = ItemID
		}.Send();
	}
}
