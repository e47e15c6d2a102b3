/*
 * Sends _msg_id 245 and the player's account as JSON. On reply it closes the connection and stores
 * the text value of cur_sid in LoginData.lastserverid.
 */
using System;
using UnityEngine;
public class SeReNM_BL_SERVER_ID : NetMsg 
{
    public string account = string.Empty;//玩家账户

    public SeReNM_BL_SERVER_ID()
    {
        m_MsgLen = 0;
        _msg_id = ((Byte)245).ToString();
    }

    public override NetMsg Clone()
    {
        return new SeReNM_BL_SERVER_ID();
    }

    public override Byte[] FomatMsg()
    {
        BeginFormat();
        String _msg = string.Empty;
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
        _msg = JsonForIOS.GetJsonData(_msg);
        FormatString(_msg);
        Debug.Log(_msg);
        return EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        Net.Get().DisConect();
        // The reply is read as plain text here, which is why UnFomatMsg is empty.
        String _msg = NetHelp.ByteArrayToString(Data, Index, Cnt);
        Debug.Log("recv server id : " + _msg);
        LoginData.lastserverid = JsonForIOS.GetValue(_msg, "cur_sid");
        EndUnFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {}
}
