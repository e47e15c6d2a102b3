// Stand-in for the Downjoy channel SDK's settings class DownjoyConfig: the merchant and app ids and key
// that Downjoy issues to a game, and the server's number. None is had here and the stand-in needs none:
// they are empty.
public static class DownjoyConfig
{
    public static string Merchant_id = string.Empty;

    public static string App_id = string.Empty;

    public static string ServerSeq_num = string.Empty;

    public static string App_key = string.Empty;
}
