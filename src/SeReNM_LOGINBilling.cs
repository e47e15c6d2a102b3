/*
 * Builds the JSON login request for the billing server and handles its JSON reply. FomatMsg joins
 * key/value fragments taken from this instance's fields, the static LoginData settings and the
 * LoginManager singleton's loginData, and adds extra keys chosen by LoginData.m_LoginType. Execute
 * reads login_code from the reply. On "0" it stores gid and the callback URL, runs platform hooks
 * and continues with ConnectGameLogin(false); other codes only produce flow text and popup
 * handling.
 */
using System;
using UnityEngine;

public class SeReNM_LOGINBilling : NetMsg
{
	public string account = string.Empty;

	public string pwd = string.Empty;

	/// <summary>
	/// login_type is kept and sent as a string, while platform_type is an int that is converted
	/// with ToString when the request is formatted.
	/// </summary>
	public string login_type = "1";

	public int platform_type = 1;

	public SeReNM_LOGINBilling()
	{
		m_MsgLen = 0;
		// The message id is the string "2" carried inside the JSON body under _msg_id; no binary
		// m_ID or head is used by this message.
		_msg_id = 2.ToString();
	}

	/// <summary>
	/// Static, so every instance sees the gid from the last successful reply; it stays 1 until a
	/// reply with login_code "0" overwrites it.
	/// </summary>
	public static int gid = 1;

	public override NetMsg Clone()
	{
		// Returns a blank instance; account, pwd and the other field values are not copied.
		return new SeReNM_LOGINBilling();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		string text = string.Empty;
		// Fragments are appended in a fixed order, and platform_type is the only field passed true
		// as the last argument.
		text += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("login_type", login_type, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("pwd", pwd, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("platform_type", platform_type.ToString(), true);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("channel_type", LoginData.m_ChannelType, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("game_id", LoginData.m_GameID, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("device_uid", SystemInfo.deviceUniqueIdentifier, false);
		// Most SDK login types add the session id as condition plus server_type, and some also add
		// uin. a_sbdzf sends its own Retcode/Username/Uid/Sign/time set. PC___BP, IOS__QY, a_s0086
		// and any unlisted type add nothing.
		switch (LoginData.m_LoginType)
		{
		case Login_Type.PC___BP:
			break;
		case Login_Type.a_s__uc:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.IOS__QY:
			break;
		case Login_Type.IOS__91:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.ias__qy:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.iasqytw:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_s__qy:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.agsqytw:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_sqytw:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_sbdzf:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("Retcode", LoginManager.Get().loginData.retcode, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("Username", LoginManager.Get().loginData.username, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("Uid", LoginManager.Get().loginData.uid, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("Sign", LoginManager.Get().loginData.sign, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("time", LoginManager.Get().loginData.time, false);
			break;
		case Login_Type.a_sdown:
			// a_sdown takes mid and condition from static AndroidConnectDownjoy fields instead of
			// from loginData.
			text += SeReNM_CONNECT_BILLING.AddValueToJson("mid", AndroidConnectDownjoy.memberId, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", AndroidConnectDownjoy.token, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_s__dj:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.uin, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.ios__dj:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.uin, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_s_mzw:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_sduok:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.uin, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_skeke:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.password, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_sipay:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_sip00:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_svivo:
			text += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
			text += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
			break;
		case Login_Type.a_s0086:
			break;
		}
		// JsonForIOS.GetJsonData turns the fragments into the final payload, which is written as
		// one string between BeginFormat and EndFormat.
		text = JsonForIOS.GetJsonData(text);
		NetMsg.FormatString(text);
		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		// sendinterval is reset on every reply, whatever its login_code.
		LoginManager.Get().sendinterval = 0f;
		string text = NetHelp.ByteArrayToString(Data, Index, Cnt);
		// login_code is compared as text, so "0" is success and a code not listed below gets no
		// flow text, only the popup handling after the chain.
		string value = JsonForIOS.GetValue(text, "login_code");
		if (value == 0.ToString())
		{
			_msg_id = JsonForIOS.GetValue(text, "_msg_id");
			gid = JsonForIOS.GetInt32(text, "gid");
			LoginManager.Get().loginData.notifyUrl = JsonForIOS.GetValue(text, "call_back_url");
			// a_s360_ passes the account and a_s0086 passes the selected server id as a string,
			// both before ConnectGameLogin(false) runs.
			if (LoginData.m_LoginType == Login_Type.a_s360_)
			{
				QHSDK.setUserNameAndUserId(LoginManager.Get().loginData.account);
			}
			else if (LoginData.m_LoginType == Login_Type.a_s0086)
			{
				CMGameSdk.setExtra(LoginManager.Get().loginData.m_sSelect.serverid.ToString());
			}
			LoginManager.Get().ConnectGameLogin(false);
		}
		else if (value == 10.ToString())
		{
			// Codes 10, 11, 1, 3 and 13 each add their own flow-text entry.
			ScreenFlowWordMgr.Get().Add(10183);
		}
		else if (value == 11.ToString())
		{
			ScreenFlowWordMgr.Get().Add(10184);
		}
		else if (value == 1.ToString())
		{
			ScreenFlowWordMgr.Get().Add(10185);
		}
		else if (value == 3.ToString())
		{
			ScreenFlowWordMgr.Get().Add(10186);
		}
		else if (value == 13.ToString())
		{
			ScreenFlowWordMgr.Get().Add(10187);
		}
		// Every non-success reply hides the popup, but only when its board exists and its
		// GameObject is active.
		if (value != 0.ToString() && Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active)
		{
			Popbox1Manager.Get().Show(false);
		}
		NetMsg.EndUnFormat();
	}

	/// <summary>
	/// The reply is parsed inline in Execute from the raw bytes, so this override is left empty.
	/// </summary>
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
	}
}
