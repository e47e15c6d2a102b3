/*
 * Downloads a packed update stream over HTTP and unpacks it into files under pathName, resuming
 * from a byte offset. The constructor asks for the full length, then opens a ranged request from
 * offset and wraps its stream in a NetFileReader. update blocks until done, alternating between
 * prosumer, which fills the ring from the stream, and customer, which cuts out packets and writes
 * each one as a file. After each pass it posts progress, speed and the resume offset to the main
 * thread.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

public class NetUpdateManager
{
    private HttpWebRequest m_WebRequest;
    private HttpWebResponse m_WebResponse;
    private Stream stream;
    private NetFileReader rd;

    private bool m_Finished = false;
    private long wholeSize = 0;
    private long downTotalSize = 0;
    private long downLoadedSize = 0;

    private bool UpdateFinished = false;
    private bool m_WriteFailed = false;

    /// <summary>
    /// Stream position just after the last packet written; it is saved on each pass so a restart
    /// can resume there.
    /// </summary>
    private int m_LastDownLoadOffset;
    private int m_offset;

    private string pathName;

    private bool isLarge;
    private bool init;

    private long lastDownLoadedSize;

    /// <summary>
    /// Parser position in NetState, kept across customer calls together with packetSize, so a
    /// packet split between fills resumes where it stopped.
    /// </summary>
    private int state;
    private int packetSize;

    private DateTime lastTime = DateTime.Now;
    private int interval = 100;

    private static class NetState
    {
        public const int STATE_NONE = 0;
        public const int STATE_FIND = 1;
        public const int STATE_GET_SIZE = 2;
        public const int STATE_GETED_SIZE = 3;
        public const int STATE_GOT_PACKET = 4;
    }

    /// <summary>
    /// Keeps the last count samples in a ring and averages those pushed so far; for example, after
    /// pushes of 100 and 300 the average is 200.
    /// </summary>
    class AverageSpeed
    {
        private int count;
        private int index;
        private long[] array;

        private bool isFull;

        public AverageSpeed(int count)
        {
            this.count = count;
            array = new long[this.count];
        }

        public void push(long value)
        {
            array[index] = value;

            if (++index >= count)
            {
                //count取余
                index %= count;
                isFull = true;
            }
        }
        /// <summary>
        /// Here it is only called right after push, so at least one sample is always counted.
        /// </summary>
        public long getAverage()
        {
            int total = index;
            if (isFull)
            {
                total = count;
            }

            long result = 0;

            for (int i = 0; i < total; ++i)
            {
                result += array[i];
            }

            return result / total;
        }
    }

    private AverageSpeed average = new AverageSpeed(10);

    public NetUpdateManager(string url, int offset, string pathName, bool isLarge)
    {
        this.pathName = pathName;
        this.isLarge = isLarge;

        // If either request fails, the error is logged and rd stays null, so update returns at
        // once.
        try
        {
            m_WebRequest = (HttpWebRequest)WebRequest.Create(url);
            m_WebRequest.Method = "GET";
            m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
            wholeSize = m_WebResponse.ContentLength;
            m_WebResponse.Close();

            // The second request asks for bytes from offset onward, so downTotalSize is only the
            // remaining length.
            m_WebRequest = (HttpWebRequest)WebRequest.Create(url);
            m_WebRequest.AddRange(offset);
            m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();

            downTotalSize = m_WebResponse.ContentLength;
            UnityEngine.Debug.Log("wholeSize " + wholeSize + " downToatalsize " + downTotalSize);

            stream = m_WebResponse.GetResponseStream();
            rd = new NetFileReader(stream);
            m_LastDownLoadOffset = offset;                 
            m_offset = offset;
        }
        catch (System.Exception ex)
        {
            Debug.LogError(": " + ex.Source + ": " + ex.Message);
        }
        init = true;        
    }

    public void Destroy()
    {
        if (stream != null)
            stream.Close();

        if (m_WebResponse != null)
        {
            m_WebResponse.Close();
        }
    }

    public void initSize()
    {
        // Board calls are handed to Unity's main thread through the dispatcher.
        UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
                if (mgr != null)
                {
                    setProgress(mgr);
                    mgr.SetDownloadSize(wholeSize);
                }
            });
    }


    private void setProgress(ResourceUpdateBoardManager mgr)
    {
        // Share of the whole file reached: an offset of 1,000,000 plus 500,000 downloaded, over
        // 3,000,000, gives 0.5.
        mgr.SetProgress((m_offset + downLoadedSize) * 1.0f / wholeSize);
    }

    private void setDownloadSpeed(ResourceUpdateBoardManager mgr)
    {
        DateTime now = DateTime.Now;
        TimeSpan deltaTime = now - lastTime;

        // The first sample comes after 100 ms and later ones once a second. Bytes over
        // milliseconds times 1000 gives bytes per second; for example, 250,000 bytes in 500 ms
        // gives 500,000.
        if (deltaTime.TotalMilliseconds > interval)
        {
            long currentSpeed = (long)((downLoadedSize - lastDownLoadedSize) / deltaTime.TotalMilliseconds * 1000);
            average.push(currentSpeed);

            mgr.SetDownloadSpeed(average.getAverage());
            lastDownLoadedSize = downLoadedSize;
            lastTime = now;
            interval = 1000;
        }

    }

    public void update()
    {
        if (rd == null)
        {
            return;
        }
        // Runs until the stream has ended and the ring is drained, or until a write fails. The
        // break also ends it when the stream has ended and customer consumed nothing, as when a
        // trailing partial packet can never complete.
        while (!m_WriteFailed && (!m_Finished || rd.length() != 0))
        {
            if (!m_Finished)
            {
                prosumer();
            }

            if (rd.length() != 0)
            {
                var lengthBefore = rd.length();
                customer(rd);
                if (m_Finished && rd.length() == lengthBefore)
                {
                    break;
                }
            }

            // The lambda reads fields when the main thread runs it, so the values may be newer
            // than this pass.
            UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
                if (mgr != null)
                {
                    setProgress(mgr);
                    setDownloadSpeed(mgr);
                }

                if (isLarge)
                {
                    ResourceUpdateBoardManager.SetOffsetLarge(m_LastDownLoadOffset);
                }
                else
                {
                    ResourceUpdateBoardManager.SetOffset(m_LastDownLoadOffset);
                }
            });

            Thread.Sleep(0);
        }
        UpdateFinished = true;
        Destroy();
        // A failed write is not reported finished; the offset saved on each pass lets the next
        // start resume at that file.
        if (m_WriteFailed)
        {
            return;
        }

        UnityThreadHelper.Dispatcher.Dispatch(() =>
        {
            ResourceUpdateBoardManager mgr = ResourceUpdateBoardManager.Get();
            if (mgr != null)
            {
                mgr.netFileUpdateFinish();
            }
        });
    }

    /// <summary>
    /// Packet layout is the separator, a 4-byte length in the machine's byte order, then that many
    /// bytes holding a zero-terminated ASCII name followed by the file data. The length prefix is
    /// peeked, not consumed, so the read below takes prefix and body together.
    /// </summary>
    private void customer(NetFileReader rd)
    {
        byte[] head = new byte[NetConstant.HEAD_SIZE];
        byte[] comp = new byte[NetConstant.PACK_COMPART_SIZE];
        while (true)
        {
            if (state == NetState.STATE_NONE)
            {
                if (!rd.find(comp))
                {
                    break;
                }
                state = NetState.STATE_FIND;
            }
            if (state == NetState.STATE_FIND)
            {
                if (!rd.peek(head, head.Length))
                {
                    break;
                }
                state = NetState.STATE_GET_SIZE;
            }
            if (state == NetState.STATE_GET_SIZE)
            {
                packetSize = BitConverter.ToInt32(head, 0);
                state = NetState.STATE_GETED_SIZE;
            }
            if (state == NetState.STATE_GETED_SIZE)
            {
                if (rd.length() < NetConstant.HEAD_SIZE + packetSize)
                {
                    break;
                }
                state = NetState.STATE_GOT_PACKET;
            }
            if (state == NetState.STATE_GOT_PACKET)
            {
                byte[] content = new byte[packetSize + NetConstant.HEAD_SIZE];
                rd.read(content, packetSize + NetConstant.HEAD_SIZE);
                try
                {
                    writeToFile(content);
                }
                catch (System.Exception)
                {
                    // Stops parsing with the offset still at the failed packet.
                    m_WriteFailed = true;
                    return;
                }
                m_LastDownLoadOffset += packetSize + NetConstant.HEAD_SIZE;                
                packetSize = 0;
                state = NetState.STATE_NONE;
            }
        }
    }

    private void writeToFile(byte[] content)
    {
        string pathname;
        try
        {
            int index = 0;
            string fileName = getFileName(content, out index);
            // A name with a ".." segment is logged and skipped without an exception, so customer
            // still counts the packet as written.
            if (!staysInsideBase(fileName))
            {
                UnityEngine.Debug.LogError(": invalid file name: " + fileName);
                return;
            }
            pathname = pathName + fileName;
            pathname = pathname.Replace('\\', '/');
            string parent = Directory.GetParent(pathname).ToString();
            if (!Directory.Exists(parent))
            {
                Directory.CreateDirectory(parent);
            }

            // Mode Create replaces any existing file of that name.
            using (FileStream fs = File.Open(pathname, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write))
            {
                // For example, a length of 20 gives 24 bytes; with the name "a/b.txt", index stops
                // at 11, so the data runs from 12 for 24 - 11 - 1 = 12 bytes.
                fs.Write(content, index + 1, content.Length - index - 1);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(": " + ex.Source + ": " + ex.Message);
            throw;
        }
    }

    private static bool staysInsideBase(string relativeName)
    {
        foreach (string part in relativeName.Split('/', '\\'))
        {
            if (part.Trim() == "..")
            {
                return false;
            }
        }
        return true;
    }

    private string getFileName(byte[] content, out int index)
    {
        index = NetConstant.HEAD_SIZE;
        // Scans from the end of the length prefix to the first zero byte. A name without one runs
        // past the array and throws, which customer treats as a failed write.
        while (content[index] != '\0')
        {
            ++index;
        }
        return System.Text.Encoding.ASCII.GetString(content, NetConstant.HEAD_SIZE, index - NetConstant.HEAD_SIZE);
    }

    private void prosumer()
    {
        // fill returns -1 at the end of the stream, which marks the producer finished.
        int ret = rd.fill();
        downLoadedSize += ret;
        if (ret == -1)
        {
            m_Finished = true;
        }
    }
}
