// Stand-in for the Downjoy channel SDK's Unity bridge DownjoySDK (Android): login and payment. The SDK
// answers the object "MyMsgObj": loginResult("code=0&mid=<account>&username=<account>&nickname=
// <account>&token=<session>") from the settings. The receiver has no payment callback: a payment is only
// logged, unpaid.
using UnityEngine;

public static class DownjoySDK
{
    const string CallbackObj = "MyMsgObj";

    public static void init(string merchantId, string appId, string serverSeqNum, string appKey)
    {
        Debug.Log("SDK stand-in Downjoy: init for merchant " + merchantId + ", app " + appId + ", server " + serverSeqNum);
    }

    public static void login()
    {
        string account = SdkStandIn.Account;
        SdkStandIn.Answer(CallbackObj, "loginResult", "code=0&mid=" + account + "&username=" + account + "&nickname=" + account + "&token=" + SdkStandIn.Session);
    }

    public static void recharge(string money, string productName, string serverId)
    {
        SdkStandIn.Pay("Downjoy", "of " + money + " for " + productName + " on server " + serverId);
    }
}
