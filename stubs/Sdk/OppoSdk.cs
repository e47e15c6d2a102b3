// Stand-in for the Oppo (keke) channel SDK's Unity bridge OppoSdk (Android): login, the user's data and
// payment. The SDK answers the object "MyMsgObj" (1001 is success): login with loginResult("code=1001");
// getUserInfo with getUserInfoResult("code=1001&id=<account>&token=<session>&secret=<session>") from the
// settings. The receiver has no payment callback: a payment is only logged, unpaid.
using UnityEngine;

public static class OppoSdk
{
    const string CallbackObj = "MyMsgObj";

    public static void login()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "code=1001");
    }

    public static void getUserInfo()
    {
        string session = SdkStandIn.Session;
        SdkStandIn.Answer(CallbackObj, "getUserInfoResult", "code=1001&id=" + SdkStandIn.Account + "&token=" + session + "&secret=" + session);
    }

    public static void recharge(string orderId, string serverId, int amount, string productName, string unitName, string notifyUrl, int count)
    {
        SdkStandIn.Pay("Oppo", orderId + " of " + amount + " for " + count + " " + unitName + " (" + productName + ") on server " + serverId + " (notify " + notifyUrl + ")");
    }
}
