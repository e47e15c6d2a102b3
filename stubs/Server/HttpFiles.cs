// Stand-in for the game's config and update web server: over HTTP it serves the clientcfg
// (GameClient.LoadClientCfg), the universal cfg (GameClient.LoadUniversalCfg) and the files the
// update urls name, such as the table bundle (SimpleNetUpdateManager), from the data root's
// Assets/StreamingAssets/GameData. The two cfg files are made from the settings, so they point the
// client at this server's ports. The level pack and the full-resource pack (NetUpdateManager) are
// made from the data root's files: the level files of GameData/levels, and every bundle of GameData.
// The expansion file (OBB) that CheckObb downloads is a zip of GameData under assets/, as an Android
// OBB holds the streaming assets; md5.txt next to it holds its MD5, which the client compares with
// the one it downloaded by.
// A request with a range (a resumed download) gets the body from that offset.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class HttpFiles
{
    Settings m_Settings;
    HttpListener m_Listener;

    // GameData/<segpath>/clientcfg_<version without dots>.txt
    static Regex s_ClientCfg = new Regex("^/GameData/([^/]+)/clientcfg_([^/]+)\\.txt$");
    // GameData/<segpath>/<version without dots>/<file>: the update urls after XXXXX is replaced
    static Regex s_Update = new Regex("^/GameData/([^/]+)/([^/]+)/(.+)$");
    // a resumed download's Range header: bytes=<offset>-
    static Regex s_Range = new Regex("^bytes=(\\d+)-$");
    const string UniversalCfgPath = "/GameData/universalcfg.txt";

    public HttpFiles(Settings settings)
    {
        m_Settings = settings;
    }

    public void Start()
    {
        m_Listener = new HttpListener();
        m_Listener.Prefixes.Add("http://127.0.0.1:" + m_Settings.m_HttpPort + "/");
        m_Listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
    }

    void Accept()
    {
        while (true)
        {
            HttpListenerContext context = m_Listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Serve(context));
        }
    }

    void Serve(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        string what;
        byte[] body = Answer(context.Request.HttpMethod, path, out what);
        HttpListenerResponse response = context.Response;
        try
        {
            if (body == null)
            {
                response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("not served: " + path + "\n");
            }
            Match range = s_Range.Match(context.Request.Headers["Range"] ?? string.Empty);
            int from = range.Success ? int.Parse(range.Groups[1].Value) : 0;
            if (response.StatusCode == 200 && range.Success && from < body.Length)
            {
                response.StatusCode = 206;
                response.AddHeader("Content-Range", "bytes " + from + "-" + (body.Length - 1) + "/" + body.Length);
                body = body[from..];
            }
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }
        catch (HttpListenerException)
        {
        }
        catch (IOException)
        {
        }
        Log.Line("http <- " + context.Request.HttpMethod + " " + path + " -> " + response.StatusCode + " " + what + ", " + body.Length + " bytes");
    }

    // The body for a path, or null (404); what names it for the log.
    byte[] Answer(string method, string path, out string what)
    {
        what = "not served";
        if (method != "GET")
        {
            return null;
        }
        if (path == "/")
        {
            what = "index";
            return Encoding.UTF8.GetBytes("server stand-in: " + UniversalCfgPath + ", /GameData/<segpath>/clientcfg_<version>.txt, /GameData/<segpath>/<version>/<file>\n");
        }
        if (path == UniversalCfgPath)
        {
            what = "universal cfg";
            return Encoding.UTF8.GetBytes(UniversalCfg());
        }
        Match m = s_ClientCfg.Match(path);
        if (m.Success)
        {
            what = "clientcfg";
            return Encoding.UTF8.GetBytes(ClientCfg());
        }
        m = s_Update.Match(path);
        if (m.Success)
        {
            string dir = Path.GetFullPath(m_Settings.GameDataDir());
            if (m.Groups[3].Value == "level/level.pack")
            {
                return Pack(Path.Combine(dir, "levels"), "*", out what);
            }
            if (m.Groups[3].Value == "res/res.pack")
            {
                return Pack(dir, "*.unity3d", out what);
            }
            if (m.Groups[3].Value == "md5.txt")
            {
                what = "md5 of the obb";
                return Encoding.ASCII.GetBytes(Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Obb(dir))).ToLowerInvariant() + "\n");
            }
            if (m.Groups[3].Value.EndsWith(".obb"))
            {
                what = "obb";
                return Obb(dir);
            }
            string file = Path.GetFullPath(Path.Combine(dir, m.Groups[3].Value));
            if (file.StartsWith(dir + Path.DirectorySeparatorChar) && File.Exists(file))
            {
                what = "file " + m.Groups[3].Value;
                return File.ReadAllBytes(file);
            }
        }
        return null;
    }

    /// <summary>
    /// The files under dir that match pattern, one after another as NetUpdateManager reads them:
    /// the marker, the size of what follows (int), the file name relative to dir, a 0, the bytes.
    /// The client writes each file under its download folder by that name.
    /// </summary>
    static byte[] Pack(string dir, string pattern, out string what)
    {
        MemoryStream pack = new MemoryStream();
        string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, pattern, SearchOption.AllDirectories) : new string[0];
        Array.Sort(files, StringComparer.Ordinal);
        foreach (string file in files)
        {
            byte[] name = Encoding.ASCII.GetBytes(Path.GetRelativePath(dir, file).Replace('\\', '/'));
            byte[] bytes = File.ReadAllBytes(file);
            pack.Write(Encoding.ASCII.GetBytes(NetConstant.PACK_COMPART));
            pack.Write(BitConverter.GetBytes(name.Length + 1 + bytes.Length));
            pack.Write(name);
            pack.WriteByte(0);
            pack.Write(bytes);
        }
        what = "pack of " + files.Length + " files";
        return pack.ToArray();
    }

    /// <summary>
    /// The files of dir, stored (not compressed) in a zip by their names under assets/GameData/.
    /// </summary>
    static byte[] Obb(string dir)
    {
        MemoryStream obb = new MemoryStream();
        string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
        Array.Sort(files, StringComparer.Ordinal);
        using (ZipArchive zip = new ZipArchive(obb, ZipArchiveMode.Create, true))
        {
            foreach (string file in files)
            {
                zip.CreateEntryFromFile(file, "assets/GameData/" + Path.GetRelativePath(dir, file).Replace('\\', '/'), CompressionLevel.NoCompression);
            }
        }
        return obb.ToArray();
    }

    string Root()
    {
        return "http://127.0.0.1:" + m_Settings.m_HttpPort + "/";
    }

    /// <summary>
    /// The sections that GameClient reads from the clientcfg, each with its key "string" unless
    /// named otherwise. The update urls keep XXXXX, which the client replaces by segpath/version.
    /// </summary>
    public string ClientCfg()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("; clientcfg, made by the server stand-in from ").Append(m_Settings.m_File).Append('\n');
        Section(sb, "billingip", "127.0.0.1");
        Section(sb, "billingport", m_Settings.m_BillingPort.ToString());
        Section(sb, "tableupdateurl", Root() + "GameData/XXXXX/table/table.unity3d");
        Section(sb, "resupdateurl", Root() + "GameData/XXXXX/level/level.pack");
        Section(sb, "largeresupdateurl", Root() + "GameData/XXXXX/res/res.pack");
        Section(sb, "modelupdateurl", Root() + "GameData/XXXXX/model/");
        Section(sb, "universalcfgurl", Root() + UniversalCfgPath.Substring(1));
        Section(sb, "resversion", m_Settings.Get("server", "resversion"));
        sb.Append("[uiswitch]\n");
        foreach (string key in new string[] { "vipandleichong", "haolisongbuting", "newcomeropenvip", "jihuomaduihuan", "zipmsg", "checkversion", "enterable" })
        {
            sb.Append(key).Append('=').Append(m_Settings.Get("uiswitch", key)).Append('\n');
        }
        Section(sb, "accountwithoutlogintype", m_Settings.Get("server", "accountwithoutlogintype"));
        foreach (string key in new string[] { "androidapikey", "androidpushhost", "androidpushport" })
        {
            Section(sb, key, m_Settings.Get("push", key));
        }
        return sb.ToString();
    }

    static void Section(StringBuilder sb, string name, string value)
    {
        sb.Append('[').Append(name).Append("]\nstring=").Append(value).Append('\n');
    }

    /// <summary>
    /// A section per channel with the store link (url) that a forced update opens.
    /// </summary>
    public string UniversalCfg()
    {
        string url = m_Settings.Get("server", "updateurl");
        if (url == string.Empty)
        {
            url = Root();
        }
        StringBuilder sb = new StringBuilder();
        sb.Append("; universal cfg, made by the server stand-in\n");
        foreach (string channel in Channels())
        {
            sb.Append('[').Append(channel).Append("]\nurl=").Append(url).Append('\n');
        }
        return sb.ToString();
    }

    string[] Channels()
    {
        string channels = m_Settings.Get("server", "channels");
        if (channels == string.Empty)
        {
            string localcfg = Path.Combine(m_Settings.GameDataDir(), "localcfg.txt");
            if (File.Exists(localcfg))
            {
                System.Collections.Generic.Dictionary<string, string> section;
                if (Settings.ParseIni(File.ReadAllText(localcfg)).TryGetValue("current_channel", out section))
                {
                    section.TryGetValue("channeltype", out channels);
                }
            }
        }
        return (channels ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
