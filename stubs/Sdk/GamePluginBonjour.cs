// Stand-in for the Qiyou channel SDK's iOS bridge GamePluginBonjour: login, the report of the chosen
// server, App Store and prepaid purchases, Tapjoy. The SDK answers the object "MyMsgObj": a login
// (pushGameWaveWithOrientation, rloadLogin) with getUserInfo, the settings' account and session laid out
// as the SDK build of the setting "qysdk" does ("cn": "userid=<account>&username=<account>&sessionid=
// <session>"; "tw": "username=<account>&nickname=<account>&userid=<account>&token=<session>&sessionid=
// <session>"); the server report with getServerInfo("serverid=<id>&servername=<name>&result=0"); a
// purchase with notificationPurchaseFailed, unpaid.
using UnityEngine;

public static class GamePluginBonjour
{
    const string CallbackObj = "MyMsgObj";

    // The levels whose reaching is a Tapjoy action.
    public static int actionLevelFive = 5;

    public static int actionLevelNine = 9;

    static string s_PayExtend = string.Empty;

    public static void pushGameWaveWithOrientation()
    {
        AnswerLogin();
    }

    public static void rloadLogin()
    {
        AnswerLogin();
    }

    static void AnswerLogin()
    {
        string account = SdkStandIn.Account;
        string session = SdkStandIn.Session;
        if (SdkStandIn.Setting("qysdk") == "tw")
        {
            SdkStandIn.Answer(CallbackObj, "getUserInfo", "username=" + account + "&nickname=" + account + "&userid=" + account + "&token=" + session + "&sessionid=" + session);
        }
        else
        {
            SdkStandIn.Answer(CallbackObj, "getUserInfo", "userid=" + account + "&username=" + account + "&sessionid=" + session);
        }
    }

    public static void requestPostServerMsgWithServerIdAndServerName(string serverId, string serverName, string gameServerId)
    {
        SdkStandIn.Answer(CallbackObj, "getServerInfo", "serverid=" + serverId + "&servername=" + serverName + "&result=0");
    }

    // What comes back with a payment's notice to the game server.
    public static void setPayGameExtend(string extend)
    {
        s_PayExtend = extend;
    }

    public static void pushAppStorePurchaseControllerWithGameKey()
    {
        Purchase("in the App Store view");
    }

    public static void pushPrepaiChannelPurchaseControllerWithGameKey(string money, string productName)
    {
        Purchase("of " + money + " for " + productName);
    }

    static void Purchase(string order)
    {
        bool paid = SdkStandIn.Pay("Qiyou iOS", order + " (" + s_PayExtend + ")");
        SdkStandIn.Answer(CallbackObj, paid ? "notificationPurchaseSuccess" : "notificationPurchaseFailed", paid ? "result=0" : "result=1");
    }

    public static void tapJoyFlag()
    {
        Debug.Log("SDK stand-in Qiyou iOS: Tapjoy action");
    }
}
