/*
 * A 3 MB ring buffer between a network stream and a block writer. fill reads from the stream into
 * the free space after m_Tail and wraps to the front, and ObbRead copies bytes out from m_Head.
 * One byte is always left unused, so m_Head == m_Tail means empty rather than full.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

public class NetFileReaderOBB
{
    private byte[]             m_Buffer    = null;
    private readonly int       m_BuferSize = 1024 * 1024 * 3;
    private int                m_Head      = 0;
    private int                m_Tail      = 0;
    private System.IO.Stream   stream;
    
    public NetFileReaderOBB(System.IO.Stream stream)
    {
        m_Buffer = new byte[m_BuferSize];
        this.stream = stream;
    }
    
    /// <summary>
    /// Bytes buffered, counted across the wrap: with head 3,145,000 and tail 100 it is 3,145,728 −
    /// 3,145,000 + 100 = 828.
    /// </summary>
    public int length()
    {
        if(m_Head < m_Tail)
            return m_Tail - m_Head;
        else if(m_Head > m_Tail)
            return m_BuferSize - m_Head + m_Tail;
        return 0;
    }
    
    /// <summary>
    /// Returns the bytes added, or -1 when the stream reports end of data; an exception is logged
    /// and the bytes read so far are returned.
    /// </summary>
    public int fill()
    {
        int len     = 0;
        int readLen = 0;
        int dwCount = 0;
        
        try
        {
            if (m_Head <= m_Tail)
            {
                // With the head at 0 the last byte stays free; otherwise a full buffer would wrap
                // the tail onto the head.
                dwCount = m_BuferSize - m_Tail - (m_Head == 0 ? 1 : 0);
                if (0 == dwCount)
                    return 0;
                readLen = this.stream.Read(this.m_Buffer, m_Tail, dwCount);
                if (readLen == 0)
                    return -1;
                
                m_Tail = (m_Tail + readLen) % m_BuferSize;
                len += readLen;
                
                // True only when the first read filled the whole run up to the end, so the tail
                // has wrapped to 0 and the front up to head − 1 can be read too.
                if (0 == readLen % dwCount)
                {
                    readLen = 0;
                    dwCount = m_Head - 1;
                    if (0 < dwCount)
                    {
                        readLen = this.stream.Read(this.m_Buffer, 0, dwCount);
                        if (readLen == 0)
                            return -1;
                        
                        len += readLen;
                        m_Tail += readLen;
                    }
                }
            }
            else
            {
                readLen = 0;
                dwCount = m_Head - m_Tail - 1;
                if (0 != dwCount)
                {
                    readLen = this.stream.Read(this.m_Buffer, m_Tail, dwCount);
                    if (readLen == 0)
                        return -1;
                    
                    len += readLen;
                    m_Tail += readLen;
                }
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError("fill : " + ex.Source + ": " + ex.Message);
        }
        
        return len;
    }
    
    public int getHead()
    {
        return m_Head;
    }
    
    /// <summary>
    /// All or nothing: asking for more than is buffered returns 0 and takes nothing.
    /// </summary>
    public int ObbRead(byte[] buf, int len)
    {
        if (len == 0 || len > length())
            return 0;
        
        if (m_Head < m_Tail)
            Array.Copy(m_Buffer, m_Head, buf, 0, len);
        else
        {
            int l = m_BuferSize - m_Head;
            if (len <= l)
                Array.Copy(m_Buffer, m_Head, buf, 0, len);
            else
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, l);
                Array.Copy(m_Buffer, 0, buf, l, len - l);
            }
        }
        
        m_Head = (m_Head + len) % m_BuferSize;
        
        return len;
    }
}
