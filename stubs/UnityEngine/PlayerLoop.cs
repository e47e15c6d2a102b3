// Stand-in for the Unity engine: the host's side of it. The scene's root objects, the frame loop that
// runs the scripts (Start, Update, coroutines, LateUpdate, OnGUI, then the destroys that are due, then
// moves Input on), level loading and the data root. stubs/Player and the tests drive it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static List<GameObject> s_Roots = new List<GameObject>();
        static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static AsyncOperation s_Loading;
        static string s_DataRoot;

        public static int FrameCount { get; private set; }

        // Set by Application.Quit: the host stops running frames.
        public static bool QuitRequested { get; internal set; }

        // What Application.internetReachability reports; the host sets NotReachable for a device offline.
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Scripts' exceptions, logged and counted as Unity's console would show them.
        public static int ExceptionCount { get; private set; }
        public static Exception LastException { get; private set; }

        // The folder that holds Assets/ (dataPath is DataRoot/Assets). By default the nearest folder
        // upward from the working directory that has an Assets folder.
        public static string DataRoot
        {
            get
            {
                if (s_DataRoot == null)
                {
                    string dir = Directory.GetCurrentDirectory();
                    for (string d = dir; d != null; d = Path.GetDirectoryName(d))
                    {
                        if (Directory.Exists(Path.Combine(d, "Assets"))) { dir = d; break; }
                    }
                    s_DataRoot = dir;
                }
                return s_DataRoot;
            }
            set { s_DataRoot = Path.GetFullPath(value); PlayerPrefs.Reload(); }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go)) s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static GameObject[] Roots()
        {
            return s_Roots.ToArray();
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
        }

        internal static void Unregister(Component c)
        {
            if (c is MonoBehaviour) s_Behaviours.Remove((MonoBehaviour)c);
        }

        internal static void QueueDestroy(Object obj, float when)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, when));
        }

        internal static void ReportException(Exception e)
        {
            ExceptionCount++;
            LastException = e;
            Debug.LogError(e.ToString());
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        // Runs one frame of deltaTime seconds.
        public static void Frame(float deltaTime)
        {
            FrameCount++;
            Time.Advance(deltaTime);
            if (s_Loading != null) FinishLoading();

            MonoBehaviour[] all = s_Behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.m_Started && Running(b))
                {
                    b.m_Started = true;
                    Messages.Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Started && Running(b)) Messages.Call(b, "Update");
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Coroutines.Count > 0 && !b.m_Destroyed) b.RunCoroutines();
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Started && Running(b)) Messages.Call(b, "LateUpdate");
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Started && Running(b)) Messages.Call(b, "OnGUI");
            }

            List<KeyValuePair<Object, float>> due = s_Destroys.FindAll(d => d.Value <= Time.time);
            s_Destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) Object.DestroyNow(d.Key);
            Input.NextFrame();
        }

        // Level loading: the level is a blank scene with a flat ground at height 0 and a camera named
        // "Main Camera", as a level of the game has, plus the blank placeholders of the level's
        // objects that the scripts find by name, when GameData/levels/<level>.txt under the
        // streaming assets lists them (in the prefab description form). Objects kept by
        // DontDestroyOnLoad stay; the rest go when the load completes on the next frame.
        internal static AsyncOperation LoadLevel(string name)
        {
            s_Loading = new AsyncOperation(name);
            return s_Loading;
        }

        static void FinishLoading()
        {
            AsyncOperation op = s_Loading;
            s_Loading = null;
            foreach (GameObject root in Roots())
            {
                if (!root.m_KeepOnLoad) Object.DestroyNow(root);
            }
            // Named as the levels' walkable road meshes are ("_xzm"), which the joystick walks on.
            GameObject ground = new GameObject("Ground_xzm");
            ground.layer = 9;
            BoxCollider box = ground.AddComponent<BoxCollider>();
            box.size = new Vector3(100000, 1, 100000);
            box.center = new Vector3(0, -0.5f, 0);
            new GameObject("Main Camera").AddComponent<Camera>();
            string placeholders = Application.streamingAssetsPath + "/GameData/levels/" + op.m_Level + ".txt";
            if (File.Exists(placeholders))
            {
                GameObject level = (GameObject)Cloner.Clone(Prefab.Build(File.ReadAllText(placeholders)));
                level.name = op.m_Level;
            }
            Application.s_LoadedLevelName = op.m_Level;
            op.Complete();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string m_Level;
        bool m_Done;

        internal AsyncOperation(string level)
        {
            m_Level = level;
        }

        internal void Complete()
        {
            m_Done = true;
        }

        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : 0f; } }
    }
}
