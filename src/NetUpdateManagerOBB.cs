/*
 * Downloads an OBB file over HTTP with resume. The constructor asks once for the full length, then
 * opens a second request with a range starting at the saved offset. ObbUpdate, run off the main
 * thread, loops: fill the ring buffer from the stream, write each full 1 MB block at
 * m_LastDownLoadOffset, and dispatch progress, speed and the offset to DownLoadObbManager on the
 * main thread. At the end it reports either completion or a network prompt.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using UnityEngine;

public class NetUpdateManagerOBB
{
    private HttpWebRequest      m_WebRequest;
    private HttpWebResponse     m_WebResponse;
    private Stream              stream;
    private NetFileReaderOBB    rd;
    private bool                m_Finished = false;
    /// <summary>
    /// Full file length from the first response, the basis for progress and for the completeness
    /// check.
    /// </summary>
    private long                wholeSize;
    private long                downLoadedSize;
    private System.DateTime     lastTime = System.DateTime.Now;
    private int                 interval = 100;
    
    /// <summary>
    /// File position of the next block to write; it is saved on each pass as the resume point.
    /// </summary>
    private int    m_LastDownLoadOffset;
    /// <summary>
    /// Offset the range request started from; it stays fixed for this download.
    /// </summary>
    private int    m_offset;
    private string pathName;
    private bool   init;
    private long   lastDownLoadedSize = 0;
    private int    cnt;

    /// <summary>
    /// Block writer state: wait for a full block, then write it.
    /// </summary>
    private int ObbState     = (int)ObbStates.STATE_READ_BLOCK_SIZE;
    private int ObbBlockSize = 1024 * 1024;
    
    /// <summary>
    /// Rolling mean over the last count samples; before the ring fills it averages only the samples
    /// pushed so far.
    /// </summary>
    private class AverageSpeed
    {
        private int count = 0;
        private int index = 0;
        private long[] array = null;
        private bool isFull = false;
        public AverageSpeed(int count)
        {
            this.count = count;
            this.array = new long[this.count];
        }
        
        public void push(long value)
        {
            array[index] = value;
            if(++index >= count)
            {
                index = index % count;
                isFull = true;
            }
        }
        
        public long getAverage()
        {
            int cnt = index;
            if(isFull)
                cnt = count;
            long total = 0;
            for(int i = 0; i < cnt; i++)
            {
                total += array[i];
            }
            return total / cnt;
        }
    }
    
    private AverageSpeed average = new AverageSpeed(10);
    
    /// <summary>
    /// The first response gives only the length and is closed; the second asks for bytes from
    /// offset on. A failure is logged and rd stays null, so ObbUpdate skips its loop and shows the
    /// network prompt.
    /// </summary>
    public NetUpdateManagerOBB(string url, int offset, string pathName)
    {
        this.pathName = pathName;
        try
        {
            this.m_WebRequest = (HttpWebRequest)WebRequest.Create(url);
            m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
            this.wholeSize = m_WebResponse.ContentLength;
            m_WebResponse.Close();
            
            this.m_WebRequest = (HttpWebRequest)WebRequest.Create(url);
            m_WebRequest.AddRange(offset);
            m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
            stream = m_WebResponse.GetResponseStream();
            rd = new NetFileReaderOBB(stream);
            m_LastDownLoadOffset = offset;
            m_offset = offset;
            DownLoadObbManager.SetMD5(CheckObb.md5);
        }catch(Exception e)
        {
            UnityEngine.Debug.LogError(": " + e.Source + ": " + e.Message);
        }
        init = true;
    }
    
    public int GetLastDownLoadOffset()
    {
        return m_LastDownLoadOffset;
    }

    public bool isFinished()
    {
        return m_Finished;
    }
    
    public void Destroy()
    {
        if (stream != null)
            stream.Close();
        if (m_WebResponse != null)
            m_WebResponse.Close();
    }

    public void initObbSize()
    {
        UnityThreadHelper.Dispatcher.Dispatch(() =>
        {
            DownLoadObbManager mgr = DownLoadObbManager.Get();
            if (mgr != null)
            {
                setObbProgress(mgr);
                mgr.SetDownloadSize(wholeSize);
            }
        });
    }
    
    private void setObbProgress(DownLoadObbManager mgr)
    {
        // Bytes already on disk at start plus bytes received since, over the full size: a 100 MB
        // offset plus 50 MB received, out of 400 MB, gives 0.375.
        mgr.SetProgress((m_offset + downLoadedSize) * 1.0f / wholeSize);
    }
    
    /// <summary>
    /// The first sample is taken after 100 ms and later ones every 1000 ms. Speed is bytes since
    /// the last sample over the elapsed time, in bytes per second: 2,000,000 bytes in 1000 ms gives
    /// 2,000,000.
    /// </summary>
    private void setObbDownloadSpeed(DownLoadObbManager mgr)
    {
        System.DateTime now = System.DateTime.Now;
        TimeSpan time = now - lastTime;

        if (time.TotalMilliseconds > interval)
        {
            long speed = (long)((downLoadedSize - lastDownLoadedSize) / time.TotalMilliseconds * 1000);
            average.push(speed);
            mgr.SetDownloadSpeed(average.getAverage());
            lastDownLoadedSize = downLoadedSize;
            lastTime = now;
            interval = 1000;
        }
    }
    
	/// <summary>
	/// Runs until the stream has ended and every whole block in the buffer is written. Progress,
	/// speed and the resume offset are sent to the main thread on each pass.
	/// </summary>
	public void ObbUpdate()
	{
         // A null rd skips the loop; the break below ends it on the pass where the stream ends,
         // once that pass has written what it can.
         while(rd != null && (!m_Finished || rd.length() != 0))
         {
             if(!m_Finished)
                 prosumer();
             
             if(rd.length() != 0)
                 ObbCustomer(rd);
             UnityThreadHelper.Dispatcher.Dispatch(() =>
             {
                 DownLoadObbManager mgr = DownLoadObbManager.Get();
                 if (mgr != null)
                 {
                     setObbProgress(mgr);
                     setObbDownloadSpeed(mgr);
                 }
                 DownLoadObbManager.SetOffset(m_LastDownLoadOffset);
             });
             
             
             if (m_Finished)
                 break;
             System.Threading.Thread.Sleep(0);
         }
         
         Destroy();        
         // Only a whole file is reported finished; otherwise the offset saved on each pass lets
         // the next start resume.
         bool whole = rd != null && m_LastDownLoadOffset == wholeSize;
         UnityThreadHelper.Dispatcher.Dispatch(() =>
         {
             DownLoadObbManager mgr = DownLoadObbManager.Get();
             if (!whole)
                 ObbTishiManager.Get().ShowByType(true, ObbTishiBoard.eTYPE.NetworkDisable);
             else if (mgr != null)
                 mgr.netFileUpdateFinish();
         });
    }
    
    /// <summary>
    /// Writes blocks while a full one is buffered. Example: with 2.5 MB left it writes 1 MB, then 1
    /// MB, then 0.5 MB once that much is buffered, and at 0 left it stops. A write error sets
    /// m_Finished, which ends ObbUpdate without a whole file.
    /// </summary>
    private void ObbCustomer(NetFileReaderOBB rd)
    {              
        while (true)
        {
            if (ObbState == (int) ObbStates.STATE_READ_BLOCK_SIZE)
            {
                long remain = this.wholeSize - m_LastDownLoadOffset;
                // ObbBlockSize only ever shrinks here and is never raised again.
                if (ObbBlockSize >= remain)
                    ObbBlockSize = (int) remain;

                if (remain == 0 || rd.length() < ObbBlockSize)
                    break;

                ObbState = (int) ObbStates.STATE_READ_BLOCK;
            }
   
            if (ObbState == (int) ObbStates.STATE_READ_BLOCK)
            {
                if (ObbBlockSize <= 0)
                    return;

                byte[] block = new byte[ObbBlockSize];

                rd.ObbRead(block, ObbBlockSize);
                try
                {
                    ObbWriteToFile(block);
                }
                catch (System.Exception)
                {
                    m_Finished = true;
                    return;
                }
                m_LastDownLoadOffset += ObbBlockSize;
                ObbState = (int) ObbStates.STATE_READ_BLOCK_SIZE;
            }
        }
    }

    /// <summary>
    /// Writes a block at m_LastDownLoadOffset. OpenOrCreate keeps earlier bytes, so resumed writes
    /// land in place. Write errors are logged and rethrown.
    /// </summary>
    private void ObbWriteToFile(byte[] content)
    {
        cnt++;
        try
        {
            pathName = pathName.Replace('\\', '/');
            string sDirectory = Directory.GetParent(pathName).ToString();
            
            if (!Directory.Exists(sDirectory))
                Directory.CreateDirectory(sDirectory);
            
            using (FileStream fs = File.Open(pathName, FileMode.OpenOrCreate, FileAccess.Write))
            {
                fs.Seek(m_LastDownLoadOffset, SeekOrigin.Begin);
                fs.Write(content, 0, content.Length);
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError("writeToFile: " + ex.Source + ": " + ex.Message);
            throw;
        }
    }
    
    /// <summary>
    /// Reads one batch from the stream; -1 from fill marks the end of data.
    /// </summary>
    private void prosumer()
    {
        int len = rd.fill();
        downLoadedSize += len;
        if (len == -1)
            m_Finished = true;
    }
}
