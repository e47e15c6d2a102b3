// Stand-in for the Ip00 channel SDK's Unity bridge Ip00Sdk (Android): login and payment. The SDK answers
// the object "MyMsgObj": loginResult("uid=<account>") with the settings' account. The receiver has no
// payment callback: a payment is only logged, unpaid.
using UnityEngine;

public static class Ip00Sdk
{
    const string CallbackObj = "MyMsgObj";

    public static void init(string appId)
    {
        Debug.Log("SDK stand-in Ip00: init for app " + appId);
    }

    public static void login()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "uid=" + SdkStandIn.Account);
    }

    // Readies the payment view before recharge.
    public static void preGettingData()
    {
        Debug.Log("SDK stand-in Ip00: payment view ready");
    }

    public static void recharge(string appKey, string appId, string productId, string orderId, string price, string serverId)
    {
        SdkStandIn.Pay("Ip00", orderId + " of product " + productId + " for " + price + " fen on server " + serverId);
    }
}
