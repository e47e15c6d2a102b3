// Stand-in for the game's servers, in one program: the config and update web server (HttpFiles),
// the billing server (Billing), the game login server (GameLogin) and the gateway (Gateway), each
// on a 127.0.0.1 port from the settings (Settings, server.ini), with what they remember in State
// (kept in run/server.json). They read each request and write each reply with the client's own
// NetMsg helpers and message ids, so the wire format is the client's.
//
//   dotnet run --project stubs/Server -- [--settings FILE] [--root DIR] [--http N] [--billing N]
//                                        [--login N] [--gateway N] [--KEY VALUE ...]
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        Settings settings;
        try
        {
            settings = Settings.Load(args);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("server: " + e.Message);
            return 2;
        }
        State.Load(System.IO.Path.Combine(settings.m_Root, "run", "server.json"));
        try
        {
            new HttpFiles(settings).Start();
            new Billing(settings).Start();
            new GameLogin(settings).Start();
            new Gateway(settings).Start();
        }
        catch (Exception e) when (e is SocketException || e is HttpListenerException)
        {
            Console.Error.WriteLine("server: cannot listen: " + e.Message);
            return 1;
        }
        Log.Line("server ready: http 127.0.0.1:" + settings.m_HttpPort + ", billing " + settings.m_BillingPort
            + ", login " + settings.m_LoginPort + ", gateway " + settings.m_GatewayPort + "; data root " + settings.m_Root
            + "; settings " + settings.m_File);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
