// Stand-in for the Qiyou Hong Kong channel SDK's Unity bridge YeapGameSdk (Android): init, login, the
// report of the chosen server, and payment (the SDK's store view, where the player picks the amount).
// The SDK answers the object "MyMsgObj" (0 is success): init with initResult("code=0"); login with
// loginResult("retcode=0,uid=<account>,sessionid=<session>") from the settings; checkSDK, which reports
// the server to the platform, with checkResult("code=0"); a payment with rechargeResult
// ("code=1,amount=0"), unpaid.
using UnityEngine;

public static class YeapGameSdk
{
    const string CallbackObj = "MyMsgObj";

    public static void initSDK()
    {
        SdkStandIn.Answer(CallbackObj, "initResult", "code=0");
    }

    public static void loginSDK()
    {
        SdkStandIn.Answer(CallbackObj, "loginResult", "retcode=0,uid=" + SdkStandIn.Account + ",sessionid=" + SdkStandIn.Session);
    }

    public static void checkSDK(string serverId)
    {
        Debug.Log("SDK stand-in Qiyou HK: server " + serverId);
        SdkStandIn.Answer(CallbackObj, "checkResult", "code=0");
    }

    public static void rechargeSDK(string userId, string customInfo)
    {
        bool paid = SdkStandIn.Pay("Qiyou HK", "by " + userId + " (" + customInfo + ")");
        SdkStandIn.Answer(CallbackObj, "rechargeResult", paid ? "code=0,amount=0" : "code=1,amount=0");
    }
}
