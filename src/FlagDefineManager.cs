/// <summary>
/// Names of the flags the client keeps in PlayerPrefs.
/// </summary>
public static class FlagDefineManager
{
    /// <summary>
    /// The PlayerPrefs key set to 1 by ResourceUpdateBoardManager when the full resource download
    /// has finished (read by RecvEnterMapMsg too).
    /// </summary>
    const string DOWNLOAD_COMPLETE_FLAG = "DownloadComplete";

    public static string GetDownloadCompleteFlagBoard()
    {
        return DOWNLOAD_COMPLETE_FLAG;
    }
}
