// Stand-in for the host program (the Unity player): builds the game's start scene, runs the frames
// at 30 a second, and takes lines from standard input or a script file that act for a finger and
// eyes. Usage:
//   dotnet run --project stubs/Player -- [--config 127.0.0.1:9100] [--root DIR] [--channel LOGIN_TYPE] [--offline] [SCRIPT]
// --channel sets the build's login channel (LoginData.m_LoginType), e.g. PC___BP for the game's own
// account login; without it the code's own default stays. --offline: the device has no network
// (Application.internetReachability).
// Lines:
//   touch PATH          press and release at the spot of the object at PATH (UIRoot/Camera/Anchor/...),
//                       as NGUI does: the nearest enabled collider there takes it (UICamera.Raycast)
//                       (a path or text with spaces goes in double quotes)
//   drag PATH DX DY [N] a finger put on the object at PATH as touch does, moved DX DY pixels, held N
//                       frames (1), lifted: Input's touch, and NGUI's OnPress, OnDrag to what it hit
//   drag PATH TO [N]    the same, moved to the spot of the object at TO and lifted there: what a touch
//                       there takes gets OnDrop(the object pressed), as NGUI's UICamera sends it
//   drag X Y DX DY [N]  the same with the finger put on the screen at pixel X Y (the joystick)
//   tap PATH | tap X Z  the mouse pressed and released on the screen point, seen by Camera.main, of the
//                       world object at PATH or of the ground point X 0 Z
//   key NAME            a key (KeyCode name, e.g. Tab) pressed and released
//   type PATH TEXT      put TEXT into the input at PATH
//   wait N | Ns | PATH  wait N frames, N seconds, or until the object at PATH is active (30 s at most)
//   show PATH           print the active labels and sprites under PATH (a turned sprite with its angle, a clear one marked;
//                       a widget asked for, its local position)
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
    // What a finger, the mouse or a key does in the next frames, one step a frame.
    static System.Collections.Generic.Queue<Action> s_Steps = new System.Collections.Generic.Queue<Action>();

    static int Main(string[] args)
    {
        string config = "127.0.0.1:9100", script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--config") config = args[++i];
            else if (args[i] == "--root") PlayerLoop.DataRoot = args[++i];
            else if (args[i] == "--channel") LoginData.m_LoginType = (Login_Type)Enum.Parse(typeof(Login_Type), args[++i]);
            else if (args[i] == "--offline") PlayerLoop.Reachability = NetworkReachability.NotReachable;
            else script = args[i];
        }
        // The address of the config server, in place of the code's placeholder host; the expansion
        // file's (OBB) download address keeps its path on that server, which serves plain HTTP.
        LoginData.clientcfgip = config;
        CheckObb.m_ObbdownLoadURL = "http://" + config + new Uri(CheckObb.m_ObbdownLoadURL).AbsolutePath;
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
        if (s_Steps.Count > 0)
        {
            s_Steps.Dequeue()();
            return true;
        }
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

    // The start scene as the game's had it: the inactive GameClient, whose m_UIRoot is UIRoot with the
    // UI camera and its anchor, and the drag icon under the anchor; the launcher CheckObb, whose
    // m_GameClient is GameClient, with the boards of the expansion file's download and its notice.
    static void BuildStartScene()
    {
        GameObject root = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        Camera cam = camera.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 1f;
        // As NGUI makes its UI camera: it sees the boards before and behind its own plane.
        cam.nearClipPlane = -10f;
        cam.farClipPlane = 10f;
        camera.AddComponent<UICamera>();
        GameObject anchor = new GameObject("Anchor");
        anchor.transform.parent = camera.transform;
        anchor.AddComponent<UIAnchor>().uiCamera = cam;
        // As NGUI's UIRoot scales it: a unit of the UI is a pixel of the screen, under a camera whose
        // view is 2 units high.
        root.transform.localScale = Vector3.one * (2f / Screen.height);
        // The drag icon of items and skills, which registers itself as ItemManegerEx.Get().
        GameObject drag = new GameObject("ItemManegerEx");
        drag.transform.parent = anchor.transform;
        drag.AddComponent<StepData.ItemManegerEx>();
        GameObject client = new GameObject("GameClient");
        client.SetActive(false);
        client.AddComponent<GameClient>().m_UIRoot = root;
        GameObject launcher = new GameObject("CheckObb");
        launcher.transform.parent = anchor.transform;
        foreach (string board in new string[] { "DownLoadObbBoard", "ObbTishiBoard" })
        {
            AssetBundle bundle = AssetBundle.CreateFromFile(Application.streamingAssetsPath + "/GameData/ui/" + board.ToLower() + ".unity3d");
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(bundle.mainAsset);
            go.name = board;
            go.transform.parent = launcher.transform;
        }
        launcher.AddComponent<CheckObb>().m_GameClient = client;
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
                GameObject go = Press(Find(parts[1]));
                if (go != null)
                {
                    UICamera.Notify(go, "OnPress", false);
                    UICamera.selectedObject = go;
                    UICamera.Notify(go, "OnClick", null);
                    UICamera.hoveredObject = null;
                }
                break;
            case "drag":
                float x;
                if (parts.Length > 4 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                    Drag(null, new Vector2(x, Number(parts[2])), new Vector2(Number(parts[3]), Number(parts[4])), parts.Length > 5 ? (int)Number(parts[5]) : 1);
                else if (!float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                    Drag(Find(parts[1]), new Vector2(0, 0), new Vector2(0, 0), parts.Length > 3 ? (int)Number(parts[3]) : 1, Find(parts[2]));
                else
                    Drag(Find(parts[1]), new Vector2(0, 0), new Vector2(Number(parts[2]), Number(parts[3])), parts.Length > 4 ? (int)Number(parts[4]) : 1);
                break;
            case "tap":
                Camera main = Camera.main;
                if (main == null) throw new Exception("no main camera");
                Vector3 at = main.WorldToScreenPoint(parts.Length > 2 ? new Vector3(Number(parts[1]), 0, Number(parts[2])) : Find(parts[1]).transform.position);
                at.z = 0;
                Input.SetMouse(0, true, at);
                s_Steps.Enqueue(() => Input.SetMouse(0, false, at));
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[1]);
                Input.SetKey(key, true);
                s_Steps.Enqueue(() => Input.SetKey(key, false));
                break;
            case "type":
                UIInput field = Find(parts[1]).GetComponent<UIInput>();
                if (field == null) throw new Exception(parts[1] + " is no input");
                UICamera.selectedObject = field.gameObject;
                field.text = parts.Length > 2 ? parts[2] : "";
                break;
            case "show":
                Transform shown = Find(parts[1]).transform;
                if (shown.root.name != "UIRoot") Console.WriteLine("  position: " + shown.position);
                else if (shown.GetComponent<UIWidget>() != null) Console.WriteLine("  local position: " + shown.localPosition + (shown.localScale == Vector3.zero ? ", scaled to nothing" : string.Empty));
                Show(shown, "");
                break;
            default:
                throw new Exception("unknown command " + parts[0]);
        }
    }

    static float Number(string s)
    {
        return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    // A finger put down as NGUI's UICamera takes it: on the collider that its ray from the UI camera
    // meets at the spot of the object aimed at, with the camera's state set; null when none does.
    // As NGUI 2.x, a press on another object than the selected one deselects that (OnSelect(false));
    // the pressed object is selected when the finger is lifted on it (OnSelect(true)).
    static GameObject Press(GameObject aimed)
    {
        RaycastHit hit;
        if (!UICamera.Raycast(aimed, out hit))
        {
            Console.WriteLine("  no collider takes the touch");
            return null;
        }
        GameObject go = hit.collider.gameObject;
        if (go != aimed) Console.WriteLine("  the touch goes to " + go.name);
        UICamera.currentCamera = UICamera.mainCamera;
        UICamera.lastHit = hit;
        Vector3 screen = UICamera.currentCamera.WorldToScreenPoint(hit.point);
        UICamera.lastTouchPosition = new Vector2(screen.x, screen.y);
        UICamera.hoveredObject = go;
        UICamera.Notify(go, "OnPress", true);
        if (go != UICamera.selectedObject) UICamera.selectedObject = null;
        return go;
    }

    // A finger put down (on the UI object aimed at, or at a screen point), moved by delta in the next
    // frame, held, then lifted: Input reports it as a touch, and what NGUI's ray met gets OnPress and
    // OnDrag (no OnClick after a drag), and is selected if the finger is lifted still on it. Moved to
    // the spot of the object dropOn instead, the finger is lifted over it: as NGUI's UICamera, the
    // collider that a touch there takes, if not the one pressed, gets OnDrop(the pressed object).
    static void Drag(GameObject aimed, Vector2 at, Vector2 delta, int frames, GameObject dropOn = null)
    {
        GameObject ui = aimed != null ? Press(aimed) : null;
        if (aimed != null) at = UICamera.lastTouchPosition;
        RaycastHit over = new RaycastHit();
        if (dropOn != null && ui != null && UICamera.Raycast(dropOn, out over))
        {
            Vector3 spot = UICamera.currentCamera.WorldToScreenPoint(over.point);
            delta = new Vector2(spot.x - at.x, spot.y - at.y);
        }
        Input.SetTouch(0, TouchPhase.Began, at);
        Vector2 to = new Vector2(at.x + delta.x, at.y + delta.y);
        s_Steps.Enqueue(() =>
        {
            Input.SetTouch(0, TouchPhase.Moved, to);
            if (ui == null) return;
            UICamera.lastTouchPosition = to;
            UICamera.Notify(ui, "OnDrag", delta);
        });
        for (int i = 0; i < frames; i++) s_Steps.Enqueue(() => { });
        s_Steps.Enqueue(() =>
        {
            Input.SetTouch(0, TouchPhase.Ended, to);
            if (ui == null) return;
            UICamera.Notify(ui, "OnPress", false);
            if (over.collider != null && over.collider.gameObject != ui)
            {
                UICamera.lastHit = over;
                UICamera.hoveredObject = over.collider.gameObject;
                UICamera.Notify(over.collider.gameObject, "OnDrop", ui);
            }
            else if (dropOn == null && Within(ui, to))
            {
                UICamera.selectedObject = ui;
            }
            UICamera.hoveredObject = null;
        });
    }

    // Whether the screen pixel lies on the object's collider, as the UI camera sees it.
    static bool Within(GameObject go, Vector2 at)
    {
        Bounds b = go.GetComponent<Collider>().bounds;
        Vector3 lo = UICamera.currentCamera.WorldToScreenPoint(b.min), hi = UICamera.currentCamera.WorldToScreenPoint(b.max);
        return at.x >= Math.Min(lo.x, hi.x) && at.x <= Math.Max(lo.x, hi.x) && at.y >= Math.Min(lo.y, hi.y) && at.y <= Math.Max(lo.y, hi.y);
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
        if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) Console.WriteLine("  " + path + " sprite: " + sprite.spriteName + (Math.Round(t.eulerAngles.z) % 360 != 0 ? " turned " + Math.Round(t.eulerAngles.z) : string.Empty) + (sprite.alpha == 0f ? ", clear" : string.Empty));
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            Show(c, path.Length == 0 ? c.name : path + "/" + c.name);
        }
    }
}
