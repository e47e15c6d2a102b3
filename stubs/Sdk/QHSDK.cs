// Stand-in for the 360 (Qihoo) channel SDK's Unity bridge QHSDK (Android): login, account switch, exit
// and payment. It answers the object named in initSDK: a login or a switch with revCode / revSwitchCode
// and the authorization code, which here is the settings' session (the billing server exchanges the
// code for the account); a payment with BuyResult, unpaid.
using UnityEngine;

public static class QHSDK
{
    static string s_CallbackObj = string.Empty;
    static string s_UserId = string.Empty;
    static string s_Amount = string.Empty;
    static string s_NotifyUri = string.Empty;
    static string s_ServerId = string.Empty;

    public static void initSDK(string callbackObjName, bool isLandscape)
    {
        s_CallbackObj = callbackObjName;
        Debug.Log("SDK stand-in 360: init, answering " + callbackObjName);
    }

    public static void login(bool isLandscape, bool isBgTransparent)
    {
        SdkStandIn.Answer(s_CallbackObj, "revCode", SdkStandIn.Session);
    }

    public static void switchAccount(bool isLandscape, bool isBgTransparent)
    {
        SdkStandIn.Answer(s_CallbackObj, "revSwitchCode", SdkStandIn.Session);
    }

    // The SDK's exit view; nobody answers it here.
    public static void exitSDK()
    {
        Debug.Log("SDK stand-in 360: exit");
    }

    public static void setUserNameAndUserId(string userId)
    {
        s_UserId = userId;
    }

    // The order that recharge pays: the amount in fen, where the 360 server notifies the game server,
    // the access token and the exchange rate.
    public static void setParam(string amount, string notifyUri, string token, string rate)
    {
        s_Amount = amount;
        s_NotifyUri = notifyUri;
    }

    public static void setGameServerId(string serverId)
    {
        s_ServerId = serverId;
    }

    public static void recharge(bool isLandscape)
    {
        bool paid = SdkStandIn.Pay("360", "of " + s_Amount + " fen by " + s_UserId + " on server " + s_ServerId + " (notify " + s_NotifyUri + ")");
        SdkStandIn.Answer(s_CallbackObj, "BuyResult", paid ? "code=0" : "code=1");
    }
}
