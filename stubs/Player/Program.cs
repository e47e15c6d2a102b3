// Stand-in for the host program (the Unity player): builds the game's start scene, runs the frames
// at 30 a second, and takes lines from standard input or a script file that act for a finger and
// eyes. Usage:
//   dotnet run --project stubs/Player -- [--config 127.0.0.1:9100] [--root DIR] [--channel LOGIN_TYPE] [SCRIPT]
// --channel sets the build's login channel (LoginData.m_LoginType), e.g. PC___BP for the game's own
// account login; without it the code's own default stays.
// Lines:
//   touch PATH          press and release the object at PATH (UIRoot/Camera/Anchor/...), as NGUI does
//                       (a path or text with spaces goes in double quotes)
//   type PATH TEXT      put TEXT into the input at PATH
//   wait N | Ns | PATH  wait N frames, N seconds, or until the object at PATH is active (30 s at most)
//   show PATH           print the active labels and sprites under PATH
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30f;

    static System.Collections.Concurrent.BlockingCollection<string> s_Lines = new System.Collections.Concurrent.BlockingCollection<string>();
    // What the current "wait" waits for: a frame count, a time, or an object's path.
    static int s_WaitFrames;
    static float s_WaitUntil = -1f;
    static string s_WaitPath;

    static int Main(string[] args)
    {
        string config = "127.0.0.1:9100", script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--config") config = args[++i];
            else if (args[i] == "--root") PlayerLoop.DataRoot = args[++i];
            else if (args[i] == "--channel") LoginData.m_LoginType = (Login_Type)Enum.Parse(typeof(Login_Type), args[++i]);
            else script = args[i];
        }
        // The address of the config server, in place of the code's placeholder host.
        LoginData.clientcfgip = config;
        BuildStartScene();

        TextReader input = script != null ? new StreamReader(script) : Console.In;
        Thread reader = new Thread(() =>
        {
            string l;
            while ((l = input.ReadLine()) != null) s_Lines.Add(l);
            s_Lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        // The frames go on all the time; a line is taken when the last one is done.
        while (!PlayerLoop.QuitRequested)
        {
            if (!Waiting())
            {
                string line;
                if (s_Lines.IsCompleted) break;
                if (s_Lines.TryTake(out line))
                {
                    line = line.Trim();
                    if (line == "quit") break;
                    if (line.Length > 0 && !line.StartsWith("#"))
                    {
                        Console.WriteLine("> " + line);
                        try
                        {
                            Act(line);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("! " + e.Message);
                        }
                    }
                }
            }
            PlayerLoop.Frame(FrameTime);
            Thread.Sleep((int)(FrameTime * 1000));
        }
        return PlayerLoop.ExceptionCount == 0 ? 0 : 1;
    }

    static bool Waiting()
    {
        if (s_WaitFrames > 0) return s_WaitFrames-- > 0;
        if (s_WaitUntil >= 0 && Time.time < s_WaitUntil)
        {
            if (s_WaitPath == null || GameObject.Find(s_WaitPath) == null) return true;
        }
        if (s_WaitPath != null && GameObject.Find(s_WaitPath) == null) Console.WriteLine("! no active object " + s_WaitPath);
        s_WaitUntil = -1f;
        s_WaitPath = null;
        return false;
    }

    // The start scene as the game's had it: GameClient, whose m_UIRoot is UIRoot with the UI camera
    // and its anchor, and the drag icon under the anchor.
    static void BuildStartScene()
    {
        GameObject root = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        Camera cam = camera.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 1f;
        camera.AddComponent<UICamera>();
        GameObject anchor = new GameObject("Anchor");
        anchor.transform.parent = camera.transform;
        anchor.AddComponent<UIAnchor>().uiCamera = cam;
        // The drag icon of items and skills, which registers itself as ItemManegerEx.Get().
        GameObject drag = new GameObject("ItemManegerEx");
        drag.transform.parent = anchor.transform;
        drag.AddComponent<StepData.ItemManegerEx>();
        GameObject client = new GameObject("GameClient");
        client.AddComponent<GameClient>().m_UIRoot = root;
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null) throw new Exception("no active object " + path);
        return go;
    }

    static void Act(string line)
    {
        string[] parts = Words(line);
        switch (parts[0])
        {
            case "wait":
                string what = parts[1];
                float seconds;
                if (what.EndsWith("s") && float.TryParse(what.TrimEnd('s'), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    s_WaitUntil = Time.time + seconds;
                else if (!int.TryParse(what, out s_WaitFrames))
                {
                    s_WaitPath = what;
                    s_WaitUntil = Time.time + 30f;
                }
                break;
            case "touch":
                GameObject go = Find(parts[1]);
                UICamera.Notify(go, "OnPress", true);
                UICamera.selectedObject = go;
                UICamera.Notify(go, "OnPress", false);
                UICamera.Notify(go, "OnClick", null);
                break;
            case "type":
                UIInput field = Find(parts[1]).GetComponent<UIInput>();
                if (field == null) throw new Exception(parts[1] + " is no input");
                UICamera.selectedObject = field.gameObject;
                field.text = parts.Length > 2 ? parts[2] : "";
                break;
            case "show":
                Show(Find(parts[1]).transform, "");
                break;
            default:
                throw new Exception("unknown command " + parts[0]);
        }
    }

    // Words separated by spaces; "..." keeps a path or text with spaces together.
    static string[] Words(string line)
    {
        System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string>();
        System.Text.StringBuilder word = new System.Text.StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line + " ")
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (c == ' ' && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Length = 0;
                any = false;
            }
            else { word.Append(c); any = true; }
        }
        return words.ToArray();
    }

    static void Show(Transform t, string path)
    {
        if (!t.gameObject.activeInHierarchy) return;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null && label.enabled && label.text.Length > 0) Console.WriteLine("  " + path + " label: " + label.text);
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) Console.WriteLine("  " + path + " sprite: " + sprite.spriteName);
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            Show(c, path.Length == 0 ? c.name : path + "/" + c.name);
        }
    }
}
