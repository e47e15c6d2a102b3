using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The one connection to a server, billing or game. Connecting goes on in the background and what
/// is sent before it is up waits in a queue; Tick, on the main thread, reads what has arrived, cuts
/// it into frames and hands each to a clone of its registered message.
/// </summary>
public class Net
{
    static Net m_Instance;

    /// <summary>
    /// The connected socket; null while connecting and when closed.
    /// </summary>
    public Socket m_Socket;

    Socket m_Connecting;
    Task m_ConnectTask;
    CONNECT_TYPE m_Type;
    string m_Address = string.Empty;
    List<byte[]> m_SendQueue = new List<byte[]>();
    byte[] m_RecvBuf = new byte[1 << 16];
    int m_RecvLen;
    // Changes with every connect and disconnect, so a loop over the old connection's frames stops.
    int m_Generation;

    public static Net Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new Net();
        }
        return m_Instance;
    }

    /// <summary>
    /// Replaces any open connection with one to ip:port. What was queued for the same server still
    /// goes out on the new connection.
    /// </summary>
    public void ConnectServer(string ip, string port, CONNECT_TYPE type)
    {
        List<byte[]> queued = m_Address == ip + ":" + port ? new List<byte[]>(m_SendQueue) : new List<byte[]>();
        DisConect();
        m_SendQueue.AddRange(queued);
        m_Type = type;
        m_Address = ip + ":" + port;
        m_Connecting = new Socket(SocketType.Stream, ProtocolType.Tcp);
        m_Connecting.NoDelay = true;
        try
        {
            m_ConnectTask = m_Connecting.ConnectAsync(ip, int.Parse(port));
        }
        catch (Exception e)
        {
            m_ConnectTask = Task.FromException(e);
        }
    }

    public void DisConect()
    {
        m_Generation++;
        if (m_Socket != null)
        {
            m_Socket.Close();
            m_Socket = null;
        }
        if (m_Connecting != null)
        {
            m_Connecting.Close();
            m_Connecting = null;
        }
        m_SendQueue.Clear();
        m_RecvLen = 0;
    }

    public void Send(byte[] data)
    {
        if (m_Socket != null)
        {
            Write(data);
        }
        else if (m_Connecting != null)
        {
            m_SendQueue.Add(data);
        }
        else
        {
            Debug.LogWarning("Net: not connected, a message was not sent");
        }
    }

    void Write(byte[] data)
    {
        try
        {
            m_Socket.Send(data);
        }
        catch (SocketException e)
        {
            Lost(e.Message);
        }
    }

    // The connection dropped: noted for the next device check, then closed. Lost in the game (the
    // main screen up, in a map or entering one), the player is told, and the popup's button goes
    // back to the login (GameMain.ChangeAccount).
    void Lost(string reason)
    {
        Debug.Log("Net: connection to " + m_Address + " lost: " + reason);
        PlayerPrefs.SetString("disconnectError", m_Address + " " + reason);
        DisConect();
        if (m_Type == CONNECT_TYPE.GAMESERVER && MainManager.Get().m_isOpen && GameMain.m_sGameMain.m_State >= GAME_STATE.GAME_STATE_CSCENE)
        {
            Deploy deploy = new Deploy();
            deploy.m_bIsFoibidOtherOperate = true;
            deploy.m_sCenterNotice = GameUI.Get().GetDicText(10201);
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_needXBtn = false;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25017);
            deploy.m_Function1 = Reconnect;
            Popbox1Manager.Get().Show(deploy, true);
        }
    }

    // Where the server list allows it (reconnect 1) and the role was not logged out by another
    // login, the login board logs in again with the remembered account and enters the map.
    void Reconnect(bool b = false)
    {
        LoginData.m_reconnect = LoginManager.Get().loginData.m_sSelect.reconnect == 1 && !GameMain.m_sGameMain.m_Me.m_bkicked;
        GameInitManager.b_reconnect = LoginData.m_reconnect;
        GameMain.m_sGameMain.ChangeAccount();
    }

    public void Tick()
    {
        if (m_Connecting != null && m_ConnectTask.IsCompleted)
        {
            if (m_ConnectTask.IsFaulted)
            {
                string reason = m_ConnectTask.Exception.GetBaseException().Message;
                Debug.Log("Net: cannot connect to " + m_Address + ": " + reason);
                PlayerPrefs.SetString(m_Type == CONNECT_TYPE.GAMESERVER ? "loginFail" : "connectError", m_Address + " " + reason);
                DisConect();
                return;
            }
            m_Socket = m_Connecting;
            m_Connecting = null;
            List<byte[]> queued = new List<byte[]>(m_SendQueue);
            m_SendQueue.Clear();
            foreach (byte[] data in queued)
            {
                if (m_Socket != null)
                {
                    Write(data);
                }
            }
        }
        if (m_Socket == null)
        {
            return;
        }
        bool closed = false;
        try
        {
            while (m_Socket.Available > 0)
            {
                if (m_RecvLen == m_RecvBuf.Length)
                {
                    Array.Resize(ref m_RecvBuf, m_RecvBuf.Length * 2);
                }
                m_RecvLen += m_Socket.Receive(m_RecvBuf, m_RecvLen, m_RecvBuf.Length - m_RecvLen, SocketFlags.None);
            }
            closed = m_Socket.Poll(0, SelectMode.SelectRead) && m_Socket.Available == 0;
        }
        catch (SocketException e)
        {
            Lost(e.Message);
            return;
        }
        Dispatch();
        if (closed && m_Socket != null)
        {
            Lost("closed by the server");
        }
    }

    // Hands every whole frame in the buffer to its message; stops when an Execute replaced or
    // closed the connection.
    void Dispatch()
    {
        int generation = m_Generation;
        int pos = 0;
        while (m_RecvLen - pos >= 2)
        {
            int len = m_RecvBuf[pos] | (m_RecvBuf[pos + 1] << 8);
            int frameLen = m_Type == CONNECT_TYPE.BILLING ? len + 2 : len;
            if (frameLen < 4 && m_Type == CONNECT_TYPE.GAMESERVER)
            {
                Lost("bad frame length " + len);
                return;
            }
            if (m_RecvLen - pos < frameLen)
            {
                break;
            }
            byte[] frame = new byte[frameLen];
            Array.Copy(m_RecvBuf, pos, frame, 0, frameLen);
            pos += frameLen;
            Execute(frame);
            if (generation != m_Generation)
            {
                return;
            }
        }
        Array.Copy(m_RecvBuf, pos, m_RecvBuf, 0, m_RecvLen - pos);
        m_RecvLen -= pos;
    }

    void Execute(byte[] frame)
    {
        NetMsg proto = null;
        try
        {
            int index = 0, cnt = frame.Length;
            if (m_Type == CONNECT_TYPE.BILLING)
            {
                index = 2;
                cnt = frame.Length - 2;
                proto = NetMsg.Get().GetMsg(JsonForIOS.GetValue(NetHelp.ByteArrayToString(frame, index, cnt), "_msg_id"));
            }
            else
            {
                proto = NetMsg.Get().GetMsg((ushort)(frame[2] | (frame[3] << 8)));
            }
            if (proto == null)
            {
                Debug.Log("Net: no message registered for a frame of " + cnt + " bytes from " + m_Address);
                return;
            }
            proto.Clone().Execute(frame, index, cnt);
        }
        catch (Exception e)
        {
            // As with any script error in Unity: logged, and the next message goes on.
            Debug.LogError("Net: " + (proto == null ? "frame" : proto.GetType().Name) + ": " + e);
        }
    }
}
