// Stand-in for the Vivo channel SDK's Unity bridge VivoSdk (Android): login and payment (getSignature
// signs the order at Vivo's server, then pays it). The SDK answers the object "MyMsgObj": loginResult
// ("uid=<account>&authtoken=<session>") from the settings. The receiver has no payment callback: a
// payment is only logged, unpaid.
using UnityEngine;

public static class VivoSdk
{
    const string CallbackObj = "MyMsgObj";

    public static void login()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "uid=" + SdkStandIn.Account + "&authtoken=" + SdkStandIn.Session);
    }

    public static void getSignature(string storeId, string appId, string appKey, string orderId, string notifyUrl, string price, string title, string description, string extInfo)
    {
        SdkStandIn.Pay("Vivo", orderId + " of " + price + " for " + title + " (" + description + ", notify " + notifyUrl + ")");
    }
}
