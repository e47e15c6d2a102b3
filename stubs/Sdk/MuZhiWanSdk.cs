// Stand-in for the MuZhiWan channel SDK's Unity bridge MuZhiWanSdk (Android): init, login and payment.
// The SDK answers the object "MyMsgObj" (1 is success): init with initResult("code=1"); login with
// loginResult("code=1&token=<code>"), the code being the settings' session (the billing server exchanges
// it for the account); a payment with rechargeResult("code=0"), unpaid.
using UnityEngine;

public static class MuZhiWanSdk
{
    const string CallbackObj = "MyMsgObj";

    public static void init()
    {
        SdkStandIn.Answer(CallbackObj, "initResult", "code=1");
    }

    public static void login()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "code=1&token=" + SdkStandIn.Session);
    }

    public static void recharge(string productName, string productId, int money, string serverId)
    {
        bool paid = SdkStandIn.Pay("MuZhiWan", "of " + money + " for " + productName + " (" + productId + ") on server " + serverId);
        SdkStandIn.Answer(CallbackObj, "rechargeResult", paid ? "code=1" : "code=0");
    }
}
