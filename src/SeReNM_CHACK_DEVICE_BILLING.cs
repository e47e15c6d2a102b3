/*
 * Sends a device report as JSON with _msg_id 241 and acts on the reply code. FomatMsg gathers
 * Unity SystemInfo values, memory figures and any stored connection error text. On code "0"
 * Execute connects to the billing server and sends SeReNM_CONNECT_BILLING. Codes "1" and "2" close
 * the connection and show a popup whose only button quits the game.
 */
using System;
using System.Text;
using UnityEngine;
public class SeReNM_CHACK_DEVICE_BILLING : NetMsg{
    public SeReNM_CHACK_DEVICE_BILLING()
    {
        m_MsgLen = 0;
        _msg_id = ((Byte)241).ToString();
    }

    public override NetMsg Clone()
    {
        return new SeReNM_CHACK_DEVICE_BILLING();
    }

    public override Byte[] FomatMsg()
    {
        BeginFormat();
        String _msg = string.Empty;
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("device_model", SystemInfo.deviceModel,false);
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("processor_type", SystemInfo.processorType,false);
        // system_memory is the fixed text "2000" on every platform.
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory", "2000", false);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only Android reports measured values from MemoryUtil; other platforms send the fixed
            // "2000" and "0".
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory_free", MemoryUtil.getSystemFreeMemory().ToString(), false);
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("process_memory_pss", MemoryUtil.getProcessPSS().ToString(), false);
        }
        else
        {
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory_free", "2000", false);
            _msg += SeReNM_CONNECT_BILLING.AddValueToJson("process_memory_pss", "0", false);
        }
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("graphics_memory", SystemInfo.graphicsMemorySize.ToString(),false);
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("device_uid", SystemInfo.deviceUniqueIdentifier, false);
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("graphics_device", SystemInfo.graphicsDeviceName, false);
        // Building the message clears the stored errors, so formatting it a second time sends an
        // empty log.
        _msg += SeReNM_CONNECT_BILLING.AddValueToJson("error_log",getErrorString(),false);
        _msg = JsonForIOS.GetJsonData(_msg);
        FormatString(_msg);
        return EndFormat();
    }

    private string getErrorString()
    {
        // Joins three PlayerPrefs entries with spaces; with none stored the result is two spaces,
        // never an empty string.
        string error = PlayerPrefs.GetString("disconnectError", string.Empty) +" "+ PlayerPrefs.GetString("loginFail", string.Empty) +" "+PlayerPrefs.GetString("connectError",string.Empty);
        PlayerPrefs.SetString("disconnectError", string.Empty);
        PlayerPrefs.SetString("loginFail", string.Empty);
        PlayerPrefs.SetString("connectError", string.Empty);
        // Save makes the clearing persist, so each stored error is reported at most once.
        PlayerPrefs.Save();
        return error;
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        string strRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);
        string code = JsonForIOS.GetValue(strRecv, "code");
        Debug.Log("Recv Check Device code is " + code);
        if (code == "0")
        {
            // The connection is opened before Send so that the request goes to the billing server.
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);//连接计费服
            SeReNM_CONNECT_BILLING packet = new SeReNM_CONNECT_BILLING();
            packet.Send();
            Debug.Log("Send connect billing msg");
        }
        else if (code == "1")
        {
            Net.Get().DisConect();
            showDialog(StringsinCode.str11);
        }
        else if(code == "2")
        {
            Net.Get().DisConect();
            showDialog(StringsinCode.str11);
        }
        // Codes other than "0", "1" and "2" fall through with no action.
        EndUnFormat();
    }

    private void showDialog(string info)
    {
        Deploy deploy = new Deploy();
        deploy.m_needXBtn = false;
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_bIsShowNotNotice = false;
        deploy.m_sCenterNotice = info;
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sTitle = StringsinCode.str12;
        deploy.m_sButText1 = StringsinCode.str13;
        // The single button is wired to Close, which ignores its argument and quits the game.
        deploy.m_Function1 = new Func1(Close);
        Popbox1Manager.Get().Show(deploy, true);
    }

    private void Close(bool b)
    {
        GameClient.QuitGame();
    }

}
