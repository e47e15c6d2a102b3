// Stand-in for the game's servers: the TCP side that billing, game login and the gateway share.
// Each port has a listener on 127.0.0.1; each connection is read on its own thread, a frame at a
// time, and every frame is handled under State.m_Lock, because the client's NetMsg helpers, which
// read the requests and write the replies, keep one static buffer and cursor.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// One client connection and what the server knows of it.
/// </summary>
public class Connection
{
    public string m_Name;
    public TcpClient m_Client;
    public NetworkStream m_Stream;
    public bool m_Closed;
    // Game login: the account that logged in here. Gateway: the role that entered a map here.
    public Account m_Account;
    public Role m_Role;
    // Gateway: the map whose monsters and NPCs the client was last told of.
    public int m_InViewMap;
    // Gateway: the client was sent a map that it has not loaded yet (no SendLoadOkSceneMsg since).
    public bool m_Loading;
    // Gateway: the dan house's prepare board began its challenge (938), and the town it asks for
    // next is not served while the client enters the dan house (until SendLoadOkSceneMsg).
    public bool m_DanBegun;
    // Gateway: the mode of the map entered last (SendChangeSceneMsg).
    public byte m_Mode;

    public Connection(string name, TcpClient client)
    {
        m_Name = name;
        m_Client = client;
        m_Stream = client.GetStream();
    }

    public void Send(byte[] data)
    {
        if (m_Closed)
        {
            return;
        }
        try
        {
            m_Stream.Write(data, 0, data.Length);
        }
        catch (IOException)
        {
            Close();
        }
    }

    public void Close()
    {
        m_Closed = true;
        m_Client.Close();
    }
}

public abstract class TcpService
{
    protected string m_Name;
    int m_Port;
    TcpListener m_Listener;
    int m_Count;

    protected TcpService(string name, int port)
    {
        m_Name = name;
        m_Port = port;
    }

    public void Start()
    {
        m_Listener = new TcpListener(IPAddress.Loopback, m_Port);
        m_Listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
    }

    void Accept()
    {
        while (true)
        {
            TcpClient client = m_Listener.AcceptTcpClient();
            client.NoDelay = true;
            Connection conn = new Connection(m_Name + "#" + Interlocked.Increment(ref m_Count), client);
            Thread thread = new Thread(() => Serve(conn));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    void Serve(Connection conn)
    {
        Log.Line(conn.m_Name + " connected");
        try
        {
            byte[] frame;
            while (!conn.m_Closed && (frame = ReadFrame(conn.m_Stream)) != null)
            {
                lock (State.m_Lock)
                {
                    try
                    {
                        Handle(conn, frame);
                        State.Save();
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        Log.Line(conn.m_Name + " <- bad request of " + frame.Length + " bytes: " + e.Message);
                    }
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        lock (State.m_Lock)
        {
            Closed(conn);
            State.Save();
        }
        conn.Close();
        Log.Line(conn.m_Name + " closed");
    }

    /// <summary>
    /// The next whole frame, or null when the client closed the connection between frames.
    /// </summary>
    // A game-server frame by default; billing reads its own.
    protected virtual byte[] ReadFrame(Stream stream)
    {
        return ReadGameFrame(stream);
    }

    protected abstract void Handle(Connection conn, byte[] frame);

    protected virtual void Closed(Connection conn)
    {
    }

    /// <summary>
    /// A billing frame: a ushort byte count and that many bytes of JSON text.
    /// </summary>
    protected static byte[] ReadBillingFrame(Stream stream)
    {
        byte[] head = ReadHead(stream);
        if (head == null)
        {
            return null;
        }
        byte[] frame = new byte[2 + (head[0] | (head[1] << 8))];
        Array.Copy(head, frame, 2);
        stream.ReadExactly(frame, 2, frame.Length - 2);
        return frame;
    }

    /// <summary>
    /// A game-server frame: a ushort length of the whole frame, then the ushort id and the fields.
    /// </summary>
    protected static byte[] ReadGameFrame(Stream stream)
    {
        byte[] head = ReadHead(stream);
        if (head == null)
        {
            return null;
        }
        int len = head[0] | (head[1] << 8);
        if (len < 4)
        {
            throw new IOException("bad frame length " + len);
        }
        byte[] frame = new byte[len];
        Array.Copy(head, frame, 2);
        stream.ReadExactly(frame, 2, len - 2);
        return frame;
    }

    static byte[] ReadHead(Stream stream)
    {
        byte[] head = new byte[2];
        int n = stream.Read(head, 0, 2);
        if (n == 0)
        {
            return null;
        }
        if (n == 1)
        {
            stream.ReadExactly(head, 1, 1);
        }
        return head;
    }
}

/// <summary>
/// The message ids of both sides, from the client's own classes.
/// </summary>
public static class Ids
{
    public static readonly ushort Login = new LoginMsg().m_ID;
    public static readonly ushort CreateRole = new CreateRoleMsg().m_ID;
    public static readonly ushort ApplyForEnterMap = new ApplyForEnterMap().m_ID;
    public static readonly ushort LoadOkScene = new SendLoadOkSceneMsg().m_ID;
    public static readonly ushort ChangeScene = new SendChangeSceneMsg().m_ID;
    public static readonly ushort UseItem = new SendNM_USE_ITEM().m_ID;
    public static readonly ushort SkillLearn = new SkillLearnMsg().m_ID;
    public static readonly ushort TaskGetPrise = new TaskGetPriseMsg().m_ID;
    public static readonly ushort UseSkill = new UseSkillMsg().m_ID;
    public static readonly ushort RandomName = new RandomNameMsg().m_ID;
    public static readonly ushort MeRelive = new SendMeReliveMsg().m_ID;
    public static readonly ushort SPCRun = new SPCRunMsg().m_ID;
    public static readonly ushort SPCPos = new SPCPosMsg().m_ID;
    public static readonly ushort SPCStop = new SPCStopMsg().m_ID;
    public static readonly ushort ChangeBattleTactic = new SendChangeBattleTacticMsg().m_ID;
    public static readonly ushort EnterLine = new SendEnterLine().m_ID;
    public static readonly ushort ChallengeUnfreeze = new SendChallengeUnfreezeMsg().m_ID;
    public static readonly ushort SkillAddSlot = new SkillAddSlotMsg().m_ID;
    public static readonly ushort SkillDelSlot = new SkillDelSlotMsg().m_ID;
    public static readonly ushort NewTrainTry = new SendNM_SPC_NEWTRAINTRY().m_ID;
    public static readonly ushort NewTrainSave = new SendNM_SPC_NEWTRAINSAVE().m_ID;
    public static readonly ushort PartnerZhaoMu = new SendPartnerZhaoMuMsg().m_ID;
    public static readonly ushort DispatchSoldiers = new SendDispatchSoldiersMsg().m_ID;
    public static readonly ushort PartnerInfo = new SendPartnerInfoMsg().m_ID;
    public static readonly ushort TransmissionTry = new SendNM_PARTNER_TRANSMISSIONTRY().m_ID;
    public static readonly ushort Transmission = new SendNM_PARTNER_TRANSMISSION().m_ID;
    public static readonly ushort OnlineAwardState = new OnlineAwardStateMsg().m_ID;
    public static readonly ushort OnLineAwardResult = new OnLineAwardResultMsg().m_ID;
    public static readonly ushort SpcSignIn = new SendNM_SPC_SIGN_INMsg().m_ID;
    public static readonly ushort GetContinuousReward = new SendNM_GET_CONTINUOUS_REWARDMsg().m_ID;

    public static readonly ushort RecvLoginOK = new RecvLoginOKMsg().m_ID;
    public static readonly ushort RecvLoginFail = new RecvLoginFailMsg().m_ID;
    public static readonly ushort RecvCreateRole = new RecvCreateRoleMsg().m_ID;
    public static readonly ushort RecvRandomName = new RecvRandomNameMsg().m_ID;
    public static readonly ushort RecvEnterMap = new RecvEnterMapMsg().m_ID;
    public static readonly ushort RecvGameLogout = new RecvGameLogoutMsg().m_ID;
    public static readonly ushort RecvSpcInfo = new RecvSpcInfoMsg().m_ID;
    public static readonly ushort RecvItemChange = new RecvItemChangeMsg().m_ID;
    public static readonly ushort RecvNPCEnter = new RecvNPCEnterMsg().m_ID;
    public static readonly ushort RecvObjLeave = new RecvObjLeaveMsg().m_ID;
    public static readonly ushort RecvPlayerEnter = new RecvPlayerEnterMsg().m_ID;
    public static readonly ushort RecvValidMapList = new RecvValidMapListMsg().m_ID;
    public static readonly ushort RecvUseSkillSuccess = new RecvUseSkillSuccessMsg().m_ID;
    public static readonly ushort RecvObjHP = new RecvObjHPMsg().m_ID;
    public static readonly ushort RecvSkill = new RecvSkillMsg().m_ID;
    public static readonly ushort RecvTaskNew = new RecvTaskNewMsg().m_ID;
    public static readonly ushort RecvTaskOver = new RecvTaskOverMsg().m_ID;
    public static readonly ushort RecvPartnerOpenCnt = new RecvPartnerOpenCntMsg().m_ID;
    public static readonly ushort RecvWingLoginPush = new RecvWingLoginPushMsg().m_ID;
    public static readonly ushort RecvNewComerGuid = new RecvNewComerGuidMsg().m_ID;
    public static readonly ushort RecvNPCTurn = new RecvNPCTurnMsg().m_ID;
    public static readonly ushort RecvNPCStand = new RecvNPCStandMsg().m_ID;
    public static readonly ushort RecvNPCState = new RecvNPCStateMsg().m_ID;
    public static readonly ushort RecvNPCStopAttack = new RecvNPCStopAttackMsg().m_ID;
    public static readonly ushort RecvSPCExp = new RecvSPCExpMsg().m_ID;
    public static readonly ushort RecvSpcLevelUp = new RecvSpcLevelUpMsg().m_ID;
    public static readonly ushort RecvMeRelive = new RecvMeReliveMsg().m_ID;
    public static readonly ushort RecvEnterLine = new RecvEnterLineMsg().m_ID;
    public static readonly ushort RecvDispatchSoldiers = new RecvDispatchSoldiersMsg().m_ID;
    public static readonly ushort RecvSoldierEnter = new RecvSoldierEnterMsg().m_ID;
    public static readonly ushort RecvSkillAddSlot = new RecvSkillAddSlotMsg().m_ID;
    public static readonly ushort RecvSkillDelSlot = new RecvSkillDelSlotMsg().m_ID;
    public static readonly ushort RecvNewTrainTryResult = new RecvNM_SPC_NEWTRAINTRYRESULT().m_ID;
    public static readonly ushort RecvNewTrainSaveResult = new RecvNM_SPC_NEWTRAINSAVERESULT().m_ID;
    public static readonly ushort RecvPartnerInfo = new RecvPartnerInfoMsg().m_ID;
    public static readonly ushort RecvChenghao = new RecvChenghaoMsg().m_ID;
    public static readonly ushort RecvTransmissionTryResult = new RecvNM_PARTNER_TRANSMISSIONTRYRESULT().m_ID;
    public static readonly ushort RecvTransmissionResult = new RecvNM_PARTNER_TRANSMISSIONRESULT().m_ID;
    public static readonly ushort RecvChangeMoney = new RecvChangeMoneyMsg().m_ID;
    public static readonly ushort RecvContinuousLogin = new RecvContinuousLoginMsg().m_ID;
    public static readonly ushort FaBaoList = new GetFaBaoListMsg().m_ID;

    static System.Collections.Generic.Dictionary<ushort, string> s_Names;

    /// <summary>
    /// Starts a reply frame: the head that EndFormat completes with the length.
    /// </summary>
    public static void Head(ushort id)
    {
        NetMsg.BeginFormat();
        new NetMsg { m_ID = id }.FormatHead();
    }

    /// <summary>
    /// The client's classes that use a game-server id, for the log of a request not served.
    /// </summary>
    public static string NameOf(ushort id)
    {
        if (s_Names == null)
        {
            s_Names = new System.Collections.Generic.Dictionary<ushort, string>();
            foreach (Type type in typeof(NetMsg).Assembly.GetTypes())
            {
                if (!type.IsSubclassOf(typeof(NetMsg)) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }
                try
                {
                    NetMsg msg = (NetMsg)Activator.CreateInstance(type);
                    if (msg._msg_id == null)
                    {
                        string names;
                        s_Names.TryGetValue(msg.m_ID, out names);
                        s_Names[msg.m_ID] = names == null ? type.Name : names + "/" + type.Name;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        string name;
        return s_Names.TryGetValue(id, out name) ? name : "unknown";
    }
}
