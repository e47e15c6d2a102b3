// Stand-in for the Qiyou Google Play channel SDK's Unity bridge GWGooglePlaySdk (Android): init, login,
// the report of the chosen server, Google Play purchases and Tapjoy actions. The SDK answers the object
// "MyMsgObj" (0 is success): init with initResult("code=0"); login with loginResult("code=0&uid=
// <account>&sessionid=<session>") from the settings; checkSDK, which reports the server to the platform,
// with checkResult("code=0"); a purchase with rechargeResult("code=1,amount=0"), unpaid.
using UnityEngine;

public static class GWGooglePlaySdk
{
    const string CallbackObj = "MyMsgObj";

    // The levels whose reaching is a Tapjoy action, and the action ids that Tapjoy issues to a game for
    // them (not had here: empty).
    public static int actionLevelFive = 5;

    public static int actionLevelNine = 9;

    public static string actionLevel5 = string.Empty;

    public static string actionLevel9 = string.Empty;

    public static void initSDK()
    {
        SdkStandIn.Answer(CallbackObj, "initResult", "code=0");
    }

    public static void loginSDK()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "code=0&uid=" + SdkStandIn.Account + "&sessionid=" + SdkStandIn.Session);
    }

    public static void checkSDK(string serverId)
    {
        Debug.Log("SDK stand-in Google Play: server " + serverId);
        SdkStandIn.Answer(CallbackObj, "checkResult", "code=0");
    }

    public static void rechargeSDK(string userId, string customInfo)
    {
        bool paid = SdkStandIn.Pay("Google Play", "by " + userId + " (" + customInfo + ")");
        SdkStandIn.Answer(CallbackObj, "rechargeResult", paid ? "code=0,amount=0" : "code=1,amount=0");
    }

    public static void tapjoyActionSDK(string actionId)
    {
        Debug.Log("SDK stand-in Google Play: Tapjoy action " + actionId);
    }
}
