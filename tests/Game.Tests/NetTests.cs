/*
 * Exercises the client's network layer against a loopback TcpListener that plays the server. It
 * covers message formatting read back field by field, sends made before the socket exists, and
 * frames that arrive together or in pieces. It also covers billing replies and lost or failed
 * connections. Each test instance gets its own data root, takes the game out of its open state,
 * registers the message handlers and captures console output so handler log lines can be counted.
 * Dispose undoes all of this. The client only advances when Net.Get().Tick is called, which
 * TickUntil does in a polling loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetTests : IDisposable
{
    TcpListener m_Listener;
    StringWriter m_Log = new StringWriter();
    TextWriter m_Out = Console.Out;
    bool m_InGame;

    public NetTests()
    {
        // xUnit builds a new instance for every test, so every test writes under its own fresh
        // temp folder.
        PlayerLoop.DataRoot = Path.Combine(Path.GetTempPath(), "net-tests-" + Guid.NewGuid().ToString("N"));
        // Net alone, out of the game that other tests entered: a lost connection tells no player.
        m_InGame = MainManager.Get().m_isOpen;
        MainManager.Get().m_isOpen = false;
        NetMsg.Get().RegMsg();
        // Port 0 lets the system pick a free loopback port; Port reads it back so the client
        // connects to this listener.
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        // From here on handler output lands in m_Log, where tests count lines such as the
        // failed-title log.
        Console.SetOut(m_Log);
    }

    public void Dispose()
    {
        // Undoes the constructor: the console writer and the saved open flag come back, and the
        // client's connection is dropped before the listener stops.
        Console.SetOut(m_Out);
        Net.Get().DisConect();
        MainManager.Get().m_isOpen = m_InGame;
        m_Listener.Stop();
    }

    string Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port.ToString(); } }

    static void TickUntil(Func<bool> done)
    {
        // Ticks the client every 5 ms for at most 500 rounds, about 2.5 s plus tick time, then
        // fails the test if the condition still does not hold.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Net.Get().Tick();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    static int Count(string text, string part)
    {
        // Splitting on part gives one piece more than the number of non-overlapping occurrences:
        // "x!y!" split on "!" gives three pieces, so 2; text without part gives one piece, so 0.
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }

    // A title reply that failed: its handler logs it.
    static byte[] TitleFailed()
    {
        // BeginFormat and EndFormat bracket one message: the head written by FormatHead, then a
        // byte, a long and an int, returned as the finished bytes.
        NetMsg.BeginFormat();
        new RecvChenghaoMsg().FormatHead();
        NetMsg.FormatByte(1);
        NetMsg.FormatInt64(5);
        NetMsg.FormatInt(7);
        return NetMsg.EndFormat();
    }

    [Fact]
    public void LoginMsgReadsBackWithItsFields()
    {
        // The account and password hold non-ASCII characters, so the string format must round-trip
        // them.
        byte[] data = new LoginMsg { account = "玩家one", pwd = "密码", ostype = 2, deviceGeneration = "dev", serverid = 9 }.FomatMsg();

        NetMsg head = new NetMsg();
        NetMsg.BeginUnFormat(data, 0, data.Length);
        head.UnFormatHead();
        // The length in the head equals the whole array, so it counts the head as well as the
        // body.
        Assert.Equal(data.Length, head.m_MsgLen);
        Assert.Equal((ushort)MSG_ID.MSG_ID_LOGIN, head.m_ID);
        // Fields come back only in the order the message wrote them.
        Assert.Equal("玩家one", NetMsg.UnFormatString());
        Assert.Equal("密码", NetMsg.UnFormatString());
        Assert.Equal(2, NetMsg.UnFormatByte());
        Assert.Equal("dev", NetMsg.UnFormatString());
        Assert.Equal(9, NetMsg.UnFormatInt());
        NetMsg.EndUnFormat();
    }

    [Fact]
    public void SendBeforeConnectIsQueuedAndFramesAreSplitAsTheyArrive()
    {
        // The login below is sent before the socket is up; the test passes only if it is held and
        // delivered once the connection exists.
        Net.Get().ConnectServer("127.0.0.1", Port, CONNECT_TYPE.GAMESERVER);
        LoginMsg login = new LoginMsg { account = "a", serverid = 1 };
        login.Send();
        byte[] expected = login.FomatMsg();

        Socket server = m_Listener.AcceptSocket();
        // Both conditions together show the socket exists and the server has received every byte
        // of the queued login.
        TickUntil(() => Net.Get().m_Socket != null && server.Available >= expected.Length);
        byte[] got = new byte[expected.Length];
        server.Receive(got);
        Assert.Equal(expected, got);

        byte[] one = TitleFailed();
        // Two copies of the same frame in one send check that the client cuts several frames out
        // of one read.
        byte[] two = new byte[one.Length * 2];
        one.CopyTo(two, 0);
        one.CopyTo(two, one.Length);
        server.Send(two);
        TickUntil(() => Count(m_Log.ToString(), "Set Title Fall!!!") == 2);

        // Only the first 5 bytes go out: the sleep lets them arrive before the tick, and the count
        // stays at 2 because a partial frame is kept, not handled.
        server.Send(one, 0, 5, SocketFlags.None);
        Thread.Sleep(50);
        Net.Get().Tick();
        Assert.Equal(2, Count(m_Log.ToString(), "Set Title Fall!!!"));
        // The rest of the frame completes it, so the third log line appears.
        server.Send(one, 5, one.Length - 5, SocketFlags.None);
        TickUntil(() => Count(m_Log.ToString(), "Set Title Fall!!!") == 3);
        server.Close();
    }

    [Fact]
    public void ABillingReplyReachesItsMessageWithTheJsonAloneAndMayCloseTheConnection()
    {
        // Cleared so the wait below notices when a reply sets it.
        LoginData.lastserverid = "";
        Net.Get().ConnectServer("127.0.0.1", Port, CONNECT_TYPE.BILLING);
        Socket server = m_Listener.AcceptSocket();
        TickUntil(() => Net.Get().m_Socket != null);

        // These billing frames are a formatted JSON string only, with no message head; the JSON's
        // _msg_id names the message.
        NetMsg.BeginFormat();
        NetMsg.FormatString("{\"_msg_id\":\"245\",\"cur_sid\":\"8\"}");
        byte[] second = NetMsg.EndFormat();
        NetMsg.BeginFormat();
        NetMsg.FormatString("{\"_msg_id\":\"245\",\"cur_sid\":\"7\"}");
        byte[] first = NetMsg.EndFormat();
        // first (cur_sid 7) goes ahead of second (cur_sid 8) in one send, so both sit in the
        // client's buffer at once.
        byte[] both = new byte[first.Length + second.Length];
        first.CopyTo(both, 0);
        second.CopyTo(both, first.Length);
        server.Send(both);

        // SeReNM_BL_SERVER_ID disconnects in its Execute: the second reply of the old connection
        // is not handled.
        TickUntil(() => LoginData.lastserverid != "");
        // One more tick gives the client the chance to handle the second frame; lastserverid still
        // being 7 shows it did not.
        Net.Get().Tick();
        Assert.Equal("7", LoginData.lastserverid);
        Assert.Null(Net.Get().m_Socket);
        server.Close();
    }

    [Fact]
    public void ALostConnectionIsClosedAndNotedForTheDeviceCheck()
    {
        // Cleared so only a note from this test's lost connection passes the check.
        PlayerPrefs.SetString("disconnectError", "");
        Net.Get().ConnectServer("127.0.0.1", Port, CONNECT_TYPE.GAMESERVER);
        Socket server = m_Listener.AcceptSocket();
        TickUntil(() => Net.Get().m_Socket != null);

        // Closing the server side makes the client's next reads find the connection gone.
        server.Close();

        TickUntil(() => Net.Get().m_Socket == null);
        Assert.NotEqual("", PlayerPrefs.GetString("disconnectError"));
    }

    [Fact]
    public void AFailedConnectIsNotedAndLeavesNoSocket()
    {
        PlayerPrefs.SetString("connectError", "");
        // With the listener stopped, the connect to Port has nothing to accept it.
        m_Listener.Stop();
        Net.Get().ConnectServer("127.0.0.1", Port, CONNECT_TYPE.BILLING);
        // A send made while the connect fails is part of the case; it must still end with no
        // socket.
        new LoginMsg().Send();

        TickUntil(() => PlayerPrefs.GetString("connectError") != "");
        Assert.Null(Net.Get().m_Socket);
    }
}
