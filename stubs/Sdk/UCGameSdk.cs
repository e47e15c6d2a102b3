// Stand-in for the UC (9game) channel SDK's Unity bridge UCGameSdk (Android): login, the sid, the float
// button, role data, logout, exit and payment. The SDK answers the object "UCCallbackMessage" with JSON
// ({"code":0} is success): login with OnLoginResult, after which getSid gives the sid, which here is the
// settings' session (the billing server verifies the sid and answers with the account); logout with
// OnUserLogout; exitSDK with OnExitSDK; a payment with OnPayCallback {"code":-500} (the player left the
// payment view), unpaid.
using UnityEngine;

public static class UCGameSdk
{
    const string CallbackObj = "UCCallbackMessage";

    static string s_Sid = string.Empty;

    public static void login(bool enableGameAccount, string gameAccountTitle)
    {
        s_Sid = SdkStandIn.Session;
        SdkStandIn.Answer(CallbackObj, "OnLoginResult", "{\"code\":0}");
    }

    public static string getSid()
    {
        return s_Sid;
    }

    public static void submitExtendData(string dataType, string data)
    {
        Debug.Log("SDK stand-in UC: " + dataType + " " + data);
    }

    public static void destroyFloatButton()
    {
        Debug.Log("SDK stand-in UC: float button removed");
    }

    public static void logout()
    {
        s_Sid = string.Empty;
        SdkStandIn.Answer(CallbackObj, "OnUserLogout", "{\"code\":0}");
    }

    public static void exitSDK()
    {
        SdkStandIn.Answer(CallbackObj, "OnExitSDK", "{\"code\":0}");
    }

    public static void pay(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo)
    {
        bool paid = SdkStandIn.Pay("UC", "of " + amount + " by " + roleName + " (" + roleId + ", grade " + grade + ") on server " + serverId + " (" + customInfo + ")");
        SdkStandIn.Answer(CallbackObj, "OnPayCallback", paid ? "{\"code\":0}" : "{\"code\":-500}");
    }
}
