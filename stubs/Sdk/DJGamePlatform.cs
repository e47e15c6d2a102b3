// Stand-in for the Wandoujia channel SDK's iOS bridge DJGamePlatform: login, the user centre, account
// switch and the recharge centre. The SDK answers the object "DJGamePlatform": login with login(), after
// which getUserId and getSessionId give the settings' account and session; an account switch with
// switchAccount(); leaving the user centre or the recharge centre with exitPlatform(). A payment is
// unpaid: no rechargeFinished, unless a test has set SdkStandIn.NextPaymentPaid.
using UnityEngine;

public static class DJGamePlatform
{
    const string CallbackObj = "DJGamePlatform";

    static string s_UserId = string.Empty;
    static string s_SessionId = string.Empty;

    public static void setAppIdAndKey(int appId, string appKey)
    {
        Debug.Log("SDK stand-in Wandoujia iOS: app " + appId);
    }

    public static void setChannelId(int channelId)
    {
        Debug.Log("SDK stand-in Wandoujia iOS: channel " + channelId);
    }

    public static void login()
    {
        s_UserId = SdkStandIn.Account;
        s_SessionId = SdkStandIn.Session;
        SdkStandIn.Answer(CallbackObj, "login", null);
    }

    public static string getUserId()
    {
        return s_UserId;
    }

    public static string getSessionId()
    {
        return s_SessionId;
    }

    public static void enterUserCenter()
    {
        SdkStandIn.Answer(CallbackObj, "exitPlatform", null);
    }

    public static void switchAccount()
    {
        s_UserId = SdkStandIn.Account;
        s_SessionId = SdkStandIn.Session;
        SdkStandIn.Answer(CallbackObj, "switchAccount", null);
    }

    public static void enterRechargeCenterWithCoin(int coins, string orderId, string serverId)
    {
        bool paid = SdkStandIn.Pay("Wandoujia iOS", orderId + " of " + coins + " coins on server " + serverId);
        if (paid)
        {
            SdkStandIn.Answer(CallbackObj, "rechargeFinished", orderId);
        }
        SdkStandIn.Answer(CallbackObj, "exitPlatform", null);
    }
}
