// Stand-in for the Duoku channel SDK's Unity bridge DuokuSdk (Android): login and payment. The SDK
// answers the object "MyMsgObj": loginResult("uid=<account>&sessionId=<session>") from the settings. The
// receiver has no payment callback: a payment is only logged, unpaid.
using UnityEngine;

public static class DuokuSdk
{
    const string CallbackObj = "MyMsgObj";

    public static void login()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "uid=" + SdkStandIn.Account + "&sessionId=" + SdkStandIn.Session);
    }

    public static void recharge(int exchangeRate, string unitName, string orderId, int amount, string description)
    {
        SdkStandIn.Pay("Duoku", orderId + " of " + amount + " at " + exchangeRate + " " + unitName + " each: " + description);
    }
}
