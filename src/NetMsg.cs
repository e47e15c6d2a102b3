using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Base of every message. A game-server frame is a head (ushort length of the whole frame, ushort
/// id) and then the fields, little-endian; a string is a ushort byte count and its UTF-8 bytes. A
/// billing message has no head: its frame is one string, the JSON text.
/// </summary>
public class NetMsg
{
    public ushort m_ID;
    public int m_MsgLen;
    public int m_Secret;
    public string _msg_id;

    static NetMsg m_Instance;

    // One prototype of each incoming message: binary ones by id, billing ones by _msg_id.
    Dictionary<ushort, NetMsg> m_BinaryMsgs = new Dictionary<ushort, NetMsg>();
    Dictionary<string, NetMsg> m_JsonMsgs = new Dictionary<string, NetMsg>();

    // The write buffer and the read cursor are apart: a message is sent from inside another's Execute.
    static List<byte> m_WriteBuf = new List<byte>();
    static int m_HeadPos = -1;
    static byte[] m_ReadData;
    static int m_ReadPos;
    static int m_ReadEnd;

    public static NetMsg Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new NetMsg();
        }
        return m_Instance;
    }

    /// <summary>
    /// Registers a prototype of every message class that handles a reply (overrides Execute).
    /// </summary>
    public void RegMsg()
    {
        m_BinaryMsgs.Clear();
        m_JsonMsgs.Clear();
        foreach (Type type in typeof(NetMsg).Assembly.GetTypes())
        {
            if (!type.IsSubclassOf(typeof(NetMsg)) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
            {
                continue;
            }
            if (type.GetMethod("Execute").DeclaringType == typeof(NetMsg))
            {
                continue;
            }
            NetMsg proto = (NetMsg)Activator.CreateInstance(type);
            if (proto._msg_id == null && proto.m_ID == 0)
            {
                // Sets no id: nothing can address it.
                continue;
            }
            if (proto._msg_id != null)
            {
                m_JsonMsgs[proto._msg_id] = proto;
            }
            else
            {
                if (m_BinaryMsgs.ContainsKey(proto.m_ID))
                {
                    Debug.LogError("NetMsg: id " + proto.m_ID + " taken by " + m_BinaryMsgs[proto.m_ID].GetType().Name + " and " + type.Name);
                }
                m_BinaryMsgs[proto.m_ID] = proto;
            }
        }
    }

    public NetMsg GetMsg(ushort id)
    {
        NetMsg proto;
        return m_BinaryMsgs.TryGetValue(id, out proto) ? proto : null;
    }

    public NetMsg GetMsg(string msgId)
    {
        NetMsg proto;
        return msgId != null && m_JsonMsgs.TryGetValue(msgId, out proto) ? proto : null;
    }

    public virtual NetMsg Clone()
    {
        return new NetMsg();
    }

    public virtual byte[] FomatMsg()
    {
        return null;
    }

    public virtual void Execute(byte[] Data, int Index, int Cnt)
    {
    }

    public virtual void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }

    /// <summary>
    /// Handling that a manager defers and calls itself.
    /// </summary>
    public virtual void ContinueMsg()
    {
    }

    public void Send()
    {
        byte[] data = FomatMsg();
        if (data != null)
        {
            Net.Get().Send(data);
        }
    }

    public void FormatHead()
    {
        m_HeadPos = m_WriteBuf.Count;
        FormatShort(0);
        FormatShort((short)m_ID);
    }

    public void UnFormatHead()
    {
        m_MsgLen = (ushort)UnFormatShort();
        m_ID = (ushort)UnFormatShort();
    }

    public static void BeginFormat()
    {
        m_WriteBuf.Clear();
        m_HeadPos = -1;
    }

    /// <summary>
    /// Puts the frame's length into the head, if it has one, and hands back the bytes.
    /// </summary>
    public static byte[] EndFormat()
    {
        byte[] data = m_WriteBuf.ToArray();
        if (m_HeadPos >= 0)
        {
            int len = data.Length - m_HeadPos;
            data[m_HeadPos] = (byte)len;
            data[m_HeadPos + 1] = (byte)(len >> 8);
        }
        m_WriteBuf.Clear();
        m_HeadPos = -1;
        return data;
    }

    public static void FormatByte(byte value)
    {
        m_WriteBuf.Add(value);
    }

    public static void FormatShort(short value)
    {
        m_WriteBuf.AddRange(BitConverter.GetBytes(value));
    }

    public static void FormatInt(int value)
    {
        m_WriteBuf.AddRange(BitConverter.GetBytes(value));
    }

    public static void FormatInt64(long value)
    {
        m_WriteBuf.AddRange(BitConverter.GetBytes(value));
    }

    public static void FormatString(string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        FormatShort((short)bytes.Length);
        m_WriteBuf.AddRange(bytes);
    }

    public static void BeginUnFormat(byte[] Data, int Index, int Cnt)
    {
        m_ReadData = Data;
        m_ReadPos = Index;
        m_ReadEnd = Index + Cnt;
    }

    public static void EndUnFormat()
    {
        m_ReadData = null;
        m_ReadPos = 0;
        m_ReadEnd = 0;
    }

    // The position of the next n bytes; a message shorter than its reader is an error.
    static int Take(int n)
    {
        if (m_ReadData == null || m_ReadPos + n > m_ReadEnd)
        {
            throw new InvalidOperationException("NetMsg: read past the end of the message");
        }
        int pos = m_ReadPos;
        m_ReadPos += n;
        return pos;
    }

    public static byte UnFormatByte()
    {
        return m_ReadData[Take(1)];
    }

    public static short UnFormatShort()
    {
        return BitConverter.ToInt16(m_ReadData, Take(2));
    }

    public static int UnFormatInt()
    {
        return BitConverter.ToInt32(m_ReadData, Take(4));
    }

    public static long UnFormatInt64()
    {
        return BitConverter.ToInt64(m_ReadData, Take(8));
    }

    public static float UnFormatFloat()
    {
        return BitConverter.ToSingle(m_ReadData, Take(4));
    }

    public static string UnFormatString()
    {
        int len = (ushort)UnFormatShort();
        return Encoding.UTF8.GetString(m_ReadData, Take(len), len);
    }
}
