// Stand-in for the game's servers: their settings, read from server.ini ([section] then key=value
// lines, ';' starts a comment line) and the command line (--KEY VALUE sets KEY of [server]).
using System;
using System.Collections.Generic;
using System.IO;
using GCGame.Table;

public class Settings
{
    Dictionary<string, Dictionary<string, string>> m_Sections = new Dictionary<string, Dictionary<string, string>>();

    public string m_File;
    public string m_Root;
    public int m_HttpPort;
    public int m_BillingPort;
    public int m_LoginPort;
    public int m_GatewayPort;

    /// <summary>
    /// Reads the settings file (--settings FILE, or server.ini beside the program), then the options.
    /// </summary>
    public static Settings Load(string[] args)
    {
        Settings s = new Settings();
        Dictionary<string, string> options = new Dictionary<string, string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (!args[i].StartsWith("--") || i + 1 >= args.Length)
            {
                throw new ArgumentException("options are --KEY VALUE pairs; bad: " + args[i]);
            }
            options[args[i].Substring(2)] = args[++i];
        }
        string file;
        if (!options.TryGetValue("settings", out file))
        {
            file = Path.Combine(AppContext.BaseDirectory, "server.ini");
        }
        options.Remove("settings");
        s.m_File = Path.GetFullPath(file);
        s.Read(File.ReadAllText(s.m_File));
        foreach (KeyValuePair<string, string> option in options)
        {
            s.Section("server")[option.Key] = option.Value;
        }

        s.m_HttpPort = s.GetInt("server", "http", 9100);
        s.m_BillingPort = s.GetInt("server", "billing", 9101);
        s.m_LoginPort = s.GetInt("server", "login", 9102);
        s.m_GatewayPort = s.GetInt("server", "gateway", 9103);
        if (s.m_GatewayPort > short.MaxValue)
        {
            throw new ArgumentException("the gateway port goes to the client as a short: " + s.m_GatewayPort);
        }
        s.m_Root = s.Get("server", "root");
        s.m_Root = Path.GetFullPath(s.m_Root != string.Empty ? s.m_Root : FindRoot(Directory.GetCurrentDirectory()));
        return s;
    }

    // The address on this server where a channel's payment server would tell of a paid order.
    public string PayNotifyUrl()
    {
        return "http://127.0.0.1:" + m_HttpPort + "/" + Get("server", "paynotify");
    }

    // The nearest folder up from dir that holds the game's data.
    static string FindRoot(string dir)
    {
        for (string d = dir; d != null; d = Path.GetDirectoryName(d))
        {
            if (Directory.Exists(Path.Combine(d, "Assets", "StreamingAssets", "GameData")))
            {
                return d;
            }
        }
        throw new ArgumentException("no Assets/StreamingAssets/GameData above " + dir + "; give --root DIR");
    }

    void Read(string text)
    {
        foreach (KeyValuePair<string, Dictionary<string, string>> section in ParseIni(text))
        {
            m_Sections[section.Key] = section.Value;
        }
    }

    /// <summary>
    /// The sections of an ini text, as the game's own config files have it.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> ParseIni(string text)
    {
        Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
        Dictionary<string, string> section = null;
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                // A section given again adds its keys to the first.
                string name = line.Substring(1, line.Length - 2);
                if (!sections.TryGetValue(name, out section))
                {
                    section = new Dictionary<string, string>();
                    sections[name] = section;
                }
            }
            else if (section != null && !line.StartsWith(";") && line.IndexOf('=') > 0)
            {
                int eq = line.IndexOf('=');
                section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
        return sections;
    }

    public Dictionary<string, string> Section(string name)
    {
        Dictionary<string, string> section;
        if (!m_Sections.TryGetValue(name, out section))
        {
            section = new Dictionary<string, string>();
            m_Sections[name] = section;
        }
        return section;
    }

    public IEnumerable<string> SectionNames()
    {
        return m_Sections.Keys;
    }

    public bool HasSection(string name)
    {
        return m_Sections.ContainsKey(name);
    }

    /// <summary>
    /// The value, or "" when it is missing.
    /// </summary>
    public string Get(string section, string key)
    {
        string value;
        return Section(section).TryGetValue(key, out value) ? value : string.Empty;
    }

    public int GetInt(string section, string key, int missing)
    {
        string value = Get(section, key);
        return value == string.Empty ? missing : int.Parse(value);
    }

    /// <summary>
    /// The GameData folder that the data root ships.
    /// </summary>
    public string GameDataDir()
    {
        return Path.Combine(m_Root, "Assets", "StreamingAssets", "GameData");
    }

    /// <summary>
    /// A table of the table bundle that the data root ships, read as the client reads it; empty
    /// where the bundle or the table is not there.
    /// </summary>
    public Table ReadTable(string name)
    {
        Table table = new Table();
        UnityEngine.AssetBundle bundle = UnityEngine.AssetBundle.CreateFromFile(Path.Combine(GameDataDir(), "table", "table.unity3d"));
        UnityEngine.TextAsset text = bundle != null ? bundle.Load(name) as UnityEngine.TextAsset : null;
        if (text != null)
        {
            table.m_File = TableManager.ReadFile(text.text);
        }
        return table;
    }
}
