// Stand-in for the Unity engine: Application, the player's paths, platform and level loading.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static string s_LoadedLevelName = "";

        // A desktop player: neither of the mobile platforms that the scripts test for.
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static string dataPath { get { return PlayerLoop.DataRoot + "/Assets"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        // Where the game keeps what it writes (git ignores run/), laid out as on Android
        // (<storage>/Android/data/<package>/files), whose third parent holds the expansion files (obb/).
        public static string persistentDataPath
        {
            get
            {
                string path = PlayerLoop.DataRoot + "/run/Android/data/game/files";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return PlayerLoop.Reachability; }
        }

        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
        public static int targetFrameRate = -1;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            PlayerLoop.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("Application.ExternalCall " + functionName);
        }

        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return PlayerLoop.LoadLevel(name);
        }
    }
}
