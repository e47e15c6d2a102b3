/*
 * Requests the server list with a JSON body holding only _msg_id "19". The reply's count and s_ls
 * array are read, SeReNM_CONNECT_BILLING.ThirdPlatformLogin runs, and the array goes to
 * LoginManager.OpenServerList.
 */
using System;
using System.Collections;
using UnityEngine;

public class SeReNM_SERVER_LIST : NetMsg
{
	public string count;

	public SeReNM_SERVER_LIST()
	{
		m_MsgLen = 0;
		_msg_id = 19.ToString();
	}

	public override NetMsg Clone()
	{
		return new SeReNM_SERVER_LIST();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		string text = string.Empty;
		text += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
		text = JsonForIOS.GetJsonData(text);
		NetMsg.FormatString(text);
		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		string text = NetHelp.ByteArrayToString(Data, Index, Cnt);
		_msg_id = JsonForIOS.GetValue(text, "_msg_id");
		count = JsonForIOS.GetValue(text, "count");
		ArrayList arrayJson = JsonForIOS.GetArrayJson(text, "s_ls");
		// ThirdPlatformLogin is called on every reply, before the list is opened.
		SeReNM_CONNECT_BILLING.ThirdPlatformLogin();
		LoginManager.Get().OpenServerList(arrayJson);
		NetMsg.EndUnFormat();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
	}
}
