// Stand-in for the push-notification bridge NotificationPush (the Android XMPP push client and the
// device's notifications). No push service can be had here: it records what the game gives it, writes
// it to the log, and sends nothing.
using UnityEngine;

public class NotificationPush
{
    static string s_ApiKey = string.Empty;
    static string s_Host = string.Empty;
    static string s_Port = string.Empty;

    public static void ConnectXmppServer(string apiKey, string host, string port)
    {
        s_ApiKey = apiKey;
        s_Host = host;
        s_Port = port;
        Debug.Log("Push stand-in: XMPP server " + host + ":" + port + " (api key " + apiKey + "), not connected");
    }

    public static void SendTokenService()
    {
        Debug.Log("Push stand-in: device token for " + s_Host + ":" + s_Port + " (api key " + s_ApiKey + "), not sent");
    }

    public void Init()
    {
        Debug.Log("Push stand-in: notifications set up, none scheduled");
    }
}
