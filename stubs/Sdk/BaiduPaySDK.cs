// Stand-in for the Baidu payment channel SDK's Unity bridge BaiduPaySDK (Android): login and payment. A
// login answers loginResult("<retcode>|<user name>|<uid>|<sign>|<time>") on the object named in initSDK:
// retcode 0, the settings' account as name and uid, its session as sign, the time in seconds. The
// receiver has no payment callback: a payment is only logged, unpaid.
using System;
using UnityEngine;

public static class BaiduPaySDK
{
    static string s_CallbackObj = string.Empty;

    public static void initSDK(string callbackObjName)
    {
        s_CallbackObj = callbackObjName;
        Debug.Log("SDK stand-in Baidu pay: init, answering " + callbackObjName);
    }

    public static void login()
    {
        string account = SdkStandIn.Account;
        SdkStandIn.Answer(s_CallbackObj, "loginResult", "0|" + account + "|" + account + "|" + SdkStandIn.Session + "|" + DateTimeOffset.UtcNow.ToUnixTimeSeconds());
    }

    public static void recharge(string orderId, int count, int amount)
    {
        SdkStandIn.Pay("Baidu pay", orderId + " of " + count + " for " + amount + " fen");
    }
}
