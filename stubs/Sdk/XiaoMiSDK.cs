// Stand-in for the Xiaomi channel SDK's Unity bridge XiaoMiSDK (Android): login, the entrance page and
// payment. A login answers revUidAndSessionid("<uid>_<session>") on the object named in initSDK, with
// the settings' account and session. The receiver has no payment callback: a payment is only logged,
// unpaid.
using UnityEngine;

public static class XiaoMiSDK
{
    static string s_CallbackObj = string.Empty;
    static string s_Player = string.Empty;
    static string s_Order = string.Empty;

    public static void initSDK(string callbackObjName, bool isLandscape)
    {
        s_CallbackObj = callbackObjName;
        Debug.Log("SDK stand-in Xiaomi: init, answering " + callbackObjName);
    }

    public static void login()
    {
        SdkStandIn.Answer(s_CallbackObj, "revUidAndSessionid", SdkStandIn.Account + "_" + SdkStandIn.Session);
    }

    public static void openEntrancePage()
    {
        Debug.Log("SDK stand-in Xiaomi: entrance page");
    }

    public static void setPlayerInfo(int vipLevel, int level, string balance, string name, string roleId, string serverName)
    {
        s_Player = name + " (" + roleId + ", level " + level + ", vip " + vipLevel + ", balance " + balance + ") on " + serverName;
    }

    public static void setPayInfo(int amount, string orderId, string serverId)
    {
        s_Order = orderId + " of " + amount + " on server " + serverId;
    }

    public static void recharge()
    {
        SdkStandIn.Pay("Xiaomi", s_Order + " for " + s_Player);
    }
}
