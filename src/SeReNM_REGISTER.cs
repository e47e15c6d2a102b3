/*
 * Sends a JSON registration request holding account, pwd and mail under string message id "6", and
 * handles the JSON reply. On login_code "8" Execute stores _msg_id, md5_str and gid, shows flow
 * text, returns to the login screen and notifies LoginManager through FromZhuceOK. Codes 4, 10 and
 * 11 only show their own flow text.
 */
using System;
using UnityEngine;

public class SeReNM_REGISTER : NetMsg
{
	public string account;

	public string pwd;

	public string mail;

	public int gid;

	public string md5_str;

	public string login_code;

	public SeReNM_REGISTER()
	{
		m_MsgLen = 0;
		_msg_id = 6.ToString();
	}

	public override NetMsg Clone()
	{
		return new SeReNM_REGISTER();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		string text = string.Empty;
		text += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("pwd", pwd, false);
		text += SeReNM_CONNECT_BILLING.AddValueToJson("mail", mail, false);
		text = JsonForIOS.GetJsonData(text);
		NetMsg.FormatString(text);
		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		// The connection is dropped before the reply is inspected, so every outcome, success or
		// not, leaves the client disconnected.
		Net.Get().DisConect();
		string text = NetHelp.ByteArrayToString(Data, Index, Cnt);
		string value = JsonForIOS.GetValue(text, "login_code");
		if (value == 8.ToString())
		{
			_msg_id = JsonForIOS.GetValue(text, "_msg_id");
			md5_str = JsonForIOS.GetValue(text, "md5_str");
			gid = JsonForIOS.GetInt32(text, "gid");
			ScreenFlowWordMgr.Get().Add(14014);
			ZhuceManager.Get().BackToLogin();
			LoginManager.Get().FromZhuceOK();
		}
		else if (value == 4.ToString())
		{
			ScreenFlowWordMgr.Get().Add(14015);
		}
		else if (value == 10.ToString())
		{
			ScreenFlowWordMgr.Get().Add(14016);
		}
		else if (value == 11.ToString())
		{
			ScreenFlowWordMgr.Get().Add(14017);
		}
		NetMsg.EndUnFormat();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
	}
}
