// Stand-in for the iPay channel SDK's settings class IpayConfig: the app id and key that iPay issues
// to a game. Neither is had here and the stand-in needs neither: they are empty.
public static class IpayConfig
{
    public static string appId = string.Empty;

    public static string appKey = string.Empty;
}
