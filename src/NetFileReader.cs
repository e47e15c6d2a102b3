/*
 * Buffers a network stream in a 3 MB ring so packets can be located and cut out across reads. fill
 * appends what the stream delivers after m_Tail, find skips to just past the next separator, peek
 * copies from m_Head without consuming, and read copies and then advances m_Head. Equal head and
 * tail mean empty, so fill always leaves one byte unused to keep a full buffer from looking empty.
 */
using System;
using System.Text;
using UnityEngine;

public class NetFileReader
{
    private byte[] m_Buffer;
    private readonly int m_BuferSize = 1024 * 1024 * 3; // buffer size : 3M
    private int m_Head;
    private int m_Tail;
    private System.IO.Stream stream;

    public NetFileReader(System.IO.Stream stream)
    {
        m_Buffer = new byte[m_BuferSize];
        this.stream = stream;
    }

    /// <summary>
    /// Counts bytes from head to tail, wrapping around: with buffer size N, head N-5 and tail 20,
    /// the result is 5 + 20 = 25.
    /// </summary>
    public int length()
    {
        if (m_Head < m_Tail)
        {
            return m_Tail - m_Head;
        }
        else if (m_Head > m_Tail)
        {
            return m_BuferSize - m_Head + m_Tail;
        }
        return 0;
    }

    /// <summary>
    /// Slides one byte at a time, comparing the PACK_COMPART_SIZE bytes at the head with the
    /// separator and gathering them from both ends when they straddle the wrap. On a match, head
    /// moves past the separator. Without one, head stops with at most PACK_COMPART_SIZE bytes left,
    /// so a separator split across a later fill is still found.
    /// </summary>
    public bool find(byte[] buf)
    {
        bool IsFind = false;
        while (length() > NetConstant.PACK_COMPART_SIZE)
        {
            if (m_Head < m_Tail)
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, NetConstant.PACK_COMPART_SIZE);
            }
            else
            {
                int part1Size = m_BuferSize - m_Head;
                if (NetConstant.PACK_COMPART_SIZE <= part1Size)
                {
                    Array.Copy(m_Buffer, m_Head, buf, 0, NetConstant.PACK_COMPART_SIZE);
                }
                else
                {
                    Array.Copy(m_Buffer, m_Head, buf, 0, part1Size);
                    Array.Copy(m_Buffer, 0, buf, part1Size, NetConstant.PACK_COMPART_SIZE - part1Size);
                }
            }

            if (System.Text.Encoding.ASCII.GetString(buf).Contains(NetConstant.PACK_COMPART))
            {
                IsFind = true;
                break;
            }

            ++m_Head;
            if (m_Head >= m_BuferSize)
            {
                m_Head -= m_BuferSize;
            }
        }
        if (!IsFind)
        {
            return IsFind;
        }

        m_Head += NetConstant.PACK_COMPART_SIZE;
        if (m_Head >= m_BuferSize)
        {
            m_Head -= m_BuferSize;
        }        
        return IsFind;
    }

    /// <summary>
    /// Fails without copying when len is zero or fewer than len bytes are stored; buf must hold at
    /// least len bytes.
    /// </summary>
    public bool peek(byte[] buf, int len)
    {
        if (len == 0 || len > length())
        {
            return false;
        }
        if (m_Head < m_Tail)
        {
            Array.Copy(m_Buffer, m_Head, buf, 0, len);
        }
        else
        {
            int part1Size = m_BuferSize - m_Head;
            if (len < part1Size)
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, len);
            }
            else
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, part1Size);
                Array.Copy(m_Buffer, 0, buf, part1Size, len - part1Size);
            }
        }
        return true;
    }

    /// <summary>
    /// Performs one or two stream reads into the free space and returns the bytes added, or -1 when
    /// a read returns 0 at the end of the stream. With head at 0 the last slot stays empty.
    /// Otherwise the read runs to the end of the array, and only if it filled that exactly does a
    /// second read use the front, up to one byte before head.
    /// </summary>
    public int fill()
    {
        int retVal = 0;
        int readBytes = 0;
        int availableBytes = 0;
        
        if (m_Head <= m_Tail)
        {
            if (m_Head == 0)
            {
                readBytes = 0;
                availableBytes = m_BuferSize - m_Tail - 1;
                if (availableBytes != 0)
                {
                    readBytes = stream.Read(m_Buffer, m_Tail, availableBytes); //这里必须读满包才返回，不然查找包会出现问题
                    if (readBytes == 0)
                    {
                        return -1;
                    }
                    m_Tail += readBytes;
                    retVal += readBytes;
                }
            }
            else
            {
                availableBytes = m_BuferSize - m_Tail;
                readBytes = stream.Read(m_Buffer, m_Tail, availableBytes);
                if (readBytes == 0)
                {
                    return -1;
                }
                m_Tail = (m_Tail + readBytes) % m_BuferSize;
                retVal += readBytes;

                if (readBytes == availableBytes)
                {
                    readBytes = 0;
                    availableBytes = m_Head - 1;

                    if (availableBytes != 0)
                    {
                        readBytes = stream.Read(m_Buffer, 0, availableBytes);
                        if (readBytes == 0)
                        {
                            return -1;
                        }
                        m_Tail += readBytes;
                        retVal += readBytes;
                    }
                }
            }
        }
        else
        {
            readBytes = 0;
            // Free space between tail and head, minus the byte that keeps a full buffer distinct
            // from an empty one.
            availableBytes = m_Head - m_Tail - 1;
            if (availableBytes != 0)
            {
                readBytes = stream.Read(m_Buffer, m_Tail, availableBytes);
                if (readBytes == 0)
                {
                    return -1;
                }
                m_Tail += readBytes;
                retVal += readBytes;
            }
        }
        return retVal;
    }

    public int getHead()
    {
        return m_Head;
    }

    public int read(byte[] buf, int len)
    {
        if (len == 0 || len > length())
        {
            return 0;
        }
        if (m_Head < m_Tail)
        {
            Array.Copy(m_Buffer, m_Head, buf, 0, len);
        }
        else
        {
            int part1Size = m_BuferSize - m_Head;
            if (len <= part1Size)
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, len);
            }
            else
            {
                Array.Copy(m_Buffer, m_Head, buf, 0, part1Size);
                Array.Copy(m_Buffer, 0, buf, part1Size, len - part1Size);
            }
        }
        // The modulo wraps head to the front; for example, head N-2 and len 10 give head 8.
        m_Head = (m_Head + len) % m_BuferSize;
        return len;
    }
}
