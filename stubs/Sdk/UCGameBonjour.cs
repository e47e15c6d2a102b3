// Stand-in for the UC (9game) channel SDK's iOS bridge UCGameBonjour: init and login. The SDK answers the
// object "MyMsgObj" with JSON ({"code":0} is success): init with UCSdkInitFinish; login with
// UCLoginFinish, whose sid is the settings' account. The game's name and its service contact, which the
// game registers with UC, are not had here: empty.
using UnityEngine;

public static class UCGameBonjour
{
    const string CallbackObj = "MyMsgObj";

    public static string m_gameUserName = string.Empty;

    public static string m_cpServiceContact = string.Empty;

    public static void UCGameInitSDK(string gameUserName, string cpServiceContact)
    {
        SdkStandIn.Answer(CallbackObj, "UCSdkInitFinish", "{\"code\":0}");
    }

    public static void UCGameLogin()
    {
        SdkStandIn.Answer(CallbackObj, "UCLoginFinish", "{\"code\":0,\"sid\":\"" + SdkStandIn.Account + "\"}");
    }
}
