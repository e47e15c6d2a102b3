// Stand-in for the PP assistant channel SDK's iOS bridge PPAppPlatformBonjour: login, the platform view
// and payment. The SDK answers the object "PPAppMyMsgObj": login with LoginResult("userid=<account>")
// from the settings; leaving the platform view with closePageView; a payment with BuyResult("code=1"),
// unpaid.
using UnityEngine;

public static class PPAppPlatformBonjour
{
    const string CallbackObj = "PPAppMyMsgObj";

    public static void init()
    {
        Debug.Log("SDK stand-in PP: init");
    }

    public static void ShowLoginViewByRight()
    {
        SdkStandIn.Answer(CallbackObj, "LoginResult", "userid=" + SdkStandIn.Account);
    }

    public static void EnterPlatform()
    {
        SdkStandIn.Answer(CallbackObj, "closePageView", string.Empty);
    }

    public static void BuyMoney(string orderId, string price, int serverId, string account)
    {
        bool paid = SdkStandIn.Pay("PP", orderId + " of " + price + " by " + account + " on server " + serverId);
        SdkStandIn.Answer(CallbackObj, "BuyResult", paid ? "code=0" : "code=1");
    }
}
