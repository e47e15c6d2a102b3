using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// A job as a user runs it: the server stand-in and the player, each its own process, the player
/// driven by a script of touches and typing. Each test has its own data root and server.
/// </summary>
public abstract class PlayerSession : IDisposable
{
    /// <summary>
    /// Scene paths the scripts wait on and touch; paths with spaces are quoted in touch lines.
    /// </summary>
    protected const string A = "UIRoot/Camera/Anchor/";
    protected const string Login = A + "LoginBroad(Clone)/Denglu/";
    protected const string Zhuce = A + "ZhuceBroad(Clone)/";
    protected const string Create = A + "CreateRoleNewBoard(Clone)/";

    protected string m_Root;
    protected Process m_Server;
    protected StringBuilder m_ServerLog = new StringBuilder();
    protected int m_Http;
    protected string m_Channel = "PC___BP";
    protected string m_Ports;

    protected PlayerSession()
    {
        m_Root = Path.Combine(Path.GetTempPath(), "startup-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_Root);
        // A link, not a copy, gives the processes the game's assets inside the per-test root.
        Directory.CreateSymbolicLink(Path.Combine(m_Root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        StartServer(string.Empty);
    }

    // (Re)starts the server stand-in, on the same ports, with these options besides them.
    protected void StartServer(string options)
    {
        // A restart kills the running server and empties its log, so later checks only see the new
        // server's lines.
        if (m_Server != null)
        {
            m_Server.Kill();
            m_Server.WaitForExit();
            lock (m_ServerLog) m_ServerLog.Clear();
        }
        // Ports are chosen once per session: ?? keeps m_Ports on a restart, so the player and the
        // new server agree on them; m_Http is assigned inside the expression for StartPlayer's
        // --config.
        m_Ports = m_Ports ?? " --http " + (m_Http = FreePort()) + " --billing " + FreePort() + " --login " + FreePort() + " --gateway " + FreePort();
        m_Server = Start("Server", "--root " + m_Root + m_Ports + options, m_ServerLog);
        // Polls up to 200 times 50 ms, about 10 s, for the ready line before the test goes on.
        for (int i = 0; i < 200 && !ServerLog.Contains("server ready"); i++) System.Threading.Thread.Sleep(50);
        Assert.Contains("server ready", ServerLog);
    }

    // Restarts the server stand-in with these [role] keys (what a new role starts with) over its settings.
    protected void StartServerWithRole(string role, string options)
    {
        string settings = Path.Combine(m_Root, "server.ini");
        // The [role] section is appended to a copy of the stub's own server.ini; role may hold
        // several lines, as in "level=40\nguide=5".
        File.WriteAllText(settings, File.ReadAllText(Path.Combine(GameWorld.Root, "stubs", "Server", "server.ini")) + "\n[role]\n" + role + "\n");
        StartServer(" --settings " + settings + options);
    }

    public void Dispose()
    {
        // A test may already have killed the server, in which case Kill is skipped.
        if (!m_Server.HasExited) m_Server.Kill();
        m_Server.WaitForExit();
        // Deletes the whole per-test root, scripts and player data included.
        Directory.Delete(m_Root, true);
    }

    protected string ServerLog { get { lock (m_ServerLog) return m_ServerLog.ToString(); } }

    static Random s_Random = new Random();

    // A free port below 32768: the client reads the gateway's port as a short.
    protected static int FreePort()
    {
        while (true)
        {
            // Random.Next excludes 32000, so ports fall in 20000 to 31999; a port whose bind
            // throws is skipped and another one drawn.
            int port = s_Random.Next(20000, 32000);
            try
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, port);
                l.Start();
                // The listener is stopped at once, so the port is only known to be free at this
                // moment.
                l.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }

    protected static Process Start(string program, string args, StringBuilder output)
    {
        // Runs the prebuilt stub under stubs/<program> through dotnet.
        string dll = Path.Combine(GameWorld.Root, "stubs", program, "bin", "Debug", "net10.0", program + ".dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + args);
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.UseShellExecute = false;
        Process p = Process.Start(info);
        // Output events come on other threads, so each line is appended under a lock on the
        // builder, the same lock ServerLog and Shown take; null Data marks end of stream and is
        // dropped.
        DataReceivedEventHandler keep = (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        p.OutputDataReceived += keep;
        p.ErrorDataReceived += keep;
        // Both streams are read asynchronously so neither pipe fills and blocks the process.
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }

    // Runs the player with these script lines; its output.
    protected string Play(params string[] lines)
    {
        StringBuilder output = new StringBuilder();
        Finish(StartPlayer(output, lines));
        return output.ToString();
    }

    protected Process StartPlayer(StringBuilder output, string[] lines)
    {
        // Each player run overwrites the same script file in the root.
        string script = Path.Combine(m_Root, "script.txt");
        File.WriteAllLines(script, lines);
        // The player gets the server's HTTP port for its config, the shared root, and the channel,
        // which tests change through m_Channel.
        return Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + m_Root + " --channel " + m_Channel + " \"" + script + "\"", output);
    }

    protected static void Finish(Process player)
    {
        // A player still running after 120 s fails the test.
        Assert.True(player.WaitForExit(120000), "the player did not finish");
        // The untimed wait also waits for the redirected output to drain, so the builder holds
        // everything the player printed.
        player.WaitForExit();
    }

    protected static string[] Register(string name, string password)
    {
        // Lines run in order: the register button is pressed only once the name input exists, and
        // the register board is awaited before typing into it.
        return new[]
        {
            "wait " + Login + "NameInput",
            "touch \"" + Login + "Register Button\"",
            "wait " + Zhuce + "NameInput",
            "type " + Zhuce + "NameInput " + name,
            "type " + Zhuce + "PasswordInput " + password,
            "type " + Zhuce + "RePasswordInput " + password,
            "type " + Zhuce + "MailInput a@b.c",
            "touch \"" + Zhuce + "Image Button\"",
        };
    }

    protected static string[] LogIn(string name, string password)
    {
        return new[]
        {
            "wait " + Login + "NameInput",
            "wait 2s",
            "type " + Login + "NameInput " + name,
            "type " + Login + "PasswordInput " + password,
            "touch \"" + Login + "Start Button\"",
        };
    }

    protected static string[] Then(string[] first, params string[] more)
    {
        // Concatenates first then more into a new array; neither input is changed.
        string[] all = new string[first.Length + more.Length];
        first.CopyTo(all, 0);
        more.CopyTo(all, first.Length);
        return all;
    }


    // Registers an account, creates its role (named Hero and the account's name), waits for the main
    // screen, then these lines.
    protected static string[] EnterGame(string account, params string[] more)
    {
        // The password is always "secret", so later LogIn lines for the same account use it.
        return Then(Then(Register(account, "secret"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero" + account,
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + A + "MainBroad(Clone)", "wait 30"), more);
    }

    protected static int Count(string text, string part)
    {
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }
}
