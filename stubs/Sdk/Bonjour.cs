// Stand-in for the 91 channel SDK's iOS bridge Bonjour: login, the 91 platform view, the virtual shop
// and payment. The SDK answers the object "MyMsgObj": checkUpdate with appVersionUpdateDidFinish (no
// update); login with KNdCPSessionId("sessionId=<session>") and kNdCPLoginNotification("error=0&
// result=1"), after which getPlayerID gives the settings' account; leaving the platform view, the shop
// or a payment with kNdCPLeavePlatformNotification. A payment is unpaid: no kNdCPBuyResultNotification,
// unless a test has set SdkStandIn.NextPaymentPaid.
using System;
using UnityEngine;

public static class Bonjour
{
    const string CallbackObj = "MyMsgObj";

    static string s_PlayerId = string.Empty;

    public static void U3dNdSetScreenOrientation()
    {
        Debug.Log("SDK stand-in 91: screen orientation");
    }

    // The app id and key that 91 issues to a game are built into the native part.
    public static void setAppId()
    {
        Debug.Log("SDK stand-in 91: app id");
    }

    public static void setAppKey()
    {
        Debug.Log("SDK stand-in 91: app key");
    }

    public static void checkUpdate()
    {
        SdkStandIn.Answer(CallbackObj, "appVersionUpdateDidFinish", null);
    }

    public static void debugMode()
    {
        Debug.Log("SDK stand-in 91: debug mode");
    }

    public static void login()
    {
        s_PlayerId = SdkStandIn.Account;
        SdkStandIn.Answer(CallbackObj, "KNdCPSessionId", "sessionId=" + SdkStandIn.Session);
        SdkStandIn.Answer(CallbackObj, "kNdCPLoginNotification", "error=0&result=1");
    }

    public static bool isLogined()
    {
        return s_PlayerId != string.Empty;
    }

    public static string getPlayerID()
    {
        return s_PlayerId;
    }

    public static void enter91()
    {
        SdkStandIn.Answer(CallbackObj, "kNdCPLeavePlatformNotification", null);
    }

    public static void EnternterVirtualShop()
    {
        SdkStandIn.Answer(CallbackObj, "kNdCPLeavePlatformNotification", null);
    }

    public static void pay(string productId, string productName, double price, double originalPrice, int count, string description)
    {
        bool paid = SdkStandIn.Pay("91", "of " + count + " " + productName + " (" + productId + ") for " + price + " (" + originalPrice + "): " + description);
        if (paid)
        {
            string serial = Guid.NewGuid().ToString("N");
            SdkStandIn.Answer(CallbackObj, "kNdCPBuyResultNotification", "result=1&productId=" + productId + "&productCount=" + count + "&productPrice=" + price + "&productOrignalPrice=" + originalPrice + "&productName=" + productName + "&cooOrderSerial=" + serial);
        }
        SdkStandIn.Answer(CallbackObj, "kNdCPLeavePlatformNotification", null);
    }
}
