// Stand-in for the Ip00 channel SDK's settings class Ip00Config: the app id and key that Ip00 issues
// to a game. Neither is had here and the stand-in needs neither: they are empty.
public static class Ip00Config
{
    public static string appId = string.Empty;

    public static string appKey = string.Empty;
}
