// Stand-in for the Vivo channel SDK's settings class VivoConfig: the store id, app id and key that Vivo
// issues to a game. None is had here and the stand-in needs none: they are empty.
public static class VivoConfig
{
    public static string storeId = string.Empty;

    public static string appId = string.Empty;

    public static string appKey = string.Empty;
}
