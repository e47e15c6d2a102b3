// Stand-in for the Wandoujia channel SDK's Unity bridge DJGameSDK (Android): login, the user centre and
// payment. The SDK answers the object "MyMsgObj": loginResult("userId=<account>&sessionId=<session>")
// from the settings. The receiver has no payment callback: a payment is only logged, unpaid.
using UnityEngine;

public static class DJGameSDK
{
    const string CallbackObj = "MyMsgObj";

    public static void initSDK()
    {
        Debug.Log("SDK stand-in Wandoujia: init");
    }

    public static void loginSDK()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "userId=" + SdkStandIn.Account + "&sessionId=" + SdkStandIn.Session);
    }

    // The SDK's user centre view; nobody acts in it here.
    public static void userCenterSDK()
    {
        Debug.Log("SDK stand-in Wandoujia: user centre");
    }

    public static void rechargeSDK(string orderId, string serverId, int amount)
    {
        SdkStandIn.Pay("Wandoujia", orderId + " of " + amount + " on server " + serverId);
    }
}
