using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GCGame.Table;
using UnityEngine;

/// <summary>
/// The game as GameClient starts it, with the tables read from the project's own bundle: UI root,
/// GameMain, GameUI and every manager initialised, the player object made, the game scene entered.
/// Once per test run.
/// </summary>
public static class GameWorld
{
    static bool s_Started;

    public static string Root
    {
        get
        {
            for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
            {
                if (Directory.Exists(Path.Combine(d, "Assets", "StreamingAssets"))) return d;
            }
            throw new DirectoryNotFoundException("no Assets/StreamingAssets above the tests");
        }
    }

    public static void Start()
    {
        // Other tests point the data root and the table bundle elsewhere: take them back.
        PlayerLoop.DataRoot = Root;
        string bundle = Path.Combine(Root, "Assets/StreamingAssets/GameData/table/table.unity3d");
        if (s_Started && Table.m_TableBundlePath != bundle)
        {
            Table.m_TableBundlePath = bundle;
            TableManager.Get().Init();
            Frames(() => TableManager.Get().InitOK());
        }
        if (s_Started) return;
        s_Started = true;
        GameObject root = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        new GameObject("Anchor").transform.parent = camera.transform;
        GameUI.Get().SetUIRoot(root);

        GameMain game = new GameMain();
        game.PreInit();
        GameUI.Get().VersionInit();
        Table.m_TableBundlePath = bundle;
        TableManager.Get().Init();
        Frames(() => TableManager.Get().InitOK());
        GameUI.Get().Init();
        Frames(() => GameUI.Get().InitOK);
        game.Init();
        // In the game scene, with the boards that entering it opens.
        GameUI.Get().OnEnterGameScene();
        Frames(() => MusterManager.Get().mbd != null);
    }

    /// <summary>
    /// Runs frames (with the game's tick) until done, at most 300.
    /// </summary>
    public static bool Frames(Func<bool> done)
    {
        for (int i = 0; i < 300; i++)
        {
            if (done()) return true;
            PlayerLoop.Frame(1f / 30f);
            CommondManager.Get().Tick();
            GameUI.Get().Update();
            System.Threading.Thread.Sleep(1);
        }
        return done();
    }

    // The bytes of what the action sends to a game server: held in Net's queue while it connects.
    public static byte[] Sent(Action action)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            Net.Get().ConnectServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), CONNECT_TYPE.GAMESERVER);
            action();
            var queue = (System.Collections.Generic.List<byte[]>)typeof(Net)
                .GetField("m_SendQueue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Net.Get());
            return queue.SelectMany(b => b).ToArray();
        }
        finally
        {
            Net.Get().DisConect();
            listener.Stop();
        }
    }
}
