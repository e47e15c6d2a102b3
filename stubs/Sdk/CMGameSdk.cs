// Stand-in for the China Mobile games channel SDK's Unity bridge CMGameSdk (Android): init, which logs
// in, the platform's music setting, and payment. The SDK answers the object "MyMsgObj": loginResult
// ("userId=<account>") with the settings' account. isMusicEnabled reads the setting "music". The
// receiver has no payment callback: a payment is only logged, unpaid.
using UnityEngine;

public static class CMGameSdk
{
    const string CallbackObj = "MyMsgObj";

    static string s_Extra = string.Empty;

    public static void init()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "userId=" + SdkStandIn.Account);
    }

    public static bool isMusicEnabled()
    {
        return SdkStandIn.Setting("music") == "1";
    }

    // The server id that comes back with a payment's notice.
    public static void setExtra(string extra)
    {
        s_Extra = extra;
    }

    public static void recharge(string productId, string orderId)
    {
        SdkStandIn.Pay("China Mobile", orderId + " of product " + productId + " (extra " + s_Extra + ")");
    }
}
