// Stand-in for the Baidu games channel SDK's Unity bridge BaiduSDK (Android): login and payment. A login
// answers recvUserInfo("<uid>|<server id>") on the object named in initSDK, with the settings' account
// and the server id that initSDK was given. The receiver has no payment callback: a payment is only
// logged, unpaid.
using UnityEngine;

public static class BaiduSDK
{
    static string s_ServerId = string.Empty;
    static string s_CallbackObj = string.Empty;

    public static void initSDK(string serverId, string callbackObjName)
    {
        s_ServerId = serverId;
        s_CallbackObj = callbackObjName;
        Debug.Log("SDK stand-in Baidu: init for server " + serverId + ", answering " + callbackObjName);
    }

    public static void login()
    {
        SdkStandIn.Answer(s_CallbackObj, "recvUserInfo", SdkStandIn.Account + "|" + s_ServerId);
    }

    public static void recharge(int amount, string serverId, string serverName)
    {
        SdkStandIn.Pay("Baidu", "of " + amount + " on server " + serverId + " " + serverName);
    }
}
