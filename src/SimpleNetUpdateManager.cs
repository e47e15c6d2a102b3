/*
 * Downloads a table bundle with one GET into memory and, once the stream ends, writes it to
 * pathName + "table/table.unity3d". The caller polls update, one read per call, until
 * UpdateFinished or timeout is set; downLoadedSize and downTotalSize give progress. Network and
 * timeout failures only set timeout and close the stream.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

public class SimpleNetUpdateManager : IDisposable
{
    private HttpWebRequest     m_WebRequest;
    private HttpWebResponse    m_WebResponse;
    private Stream             stream;
    
    public long                downLoadedSize;
    public long                downTotalSize;
    public bool                UpdateFinished = false;
    public bool                timeout        = false;
    
    private string             pathName;

    private int                offset         = 0;
    private int                readCount      = 0;
    private byte[]             buffer         = new byte[2 * 256 * 1024];
    private int                bufferLength   = 2 * 256 * 1024;

    /// <summary>
    /// The old table file is deleted before the request, so after a failed download no table file
    /// is left at that path. A WebException from the request, a timeout included, sets timeout and
    /// leaves stream null, so update does nothing.
    /// </summary>
    public SimpleNetUpdateManager(string url, string pathName)
    {
		try
		{
			if(File.Exists(pathName+"table/table.unity3d"))
			{
				File.Delete(pathName+"table/table.unity3d");
			}
		}
		catch(Exception ie)
		{
			UnityEngine.Debug.Log(ie.ToString());
		}

		
        try
        {
            this.pathName = pathName;
            m_WebRequest = (HttpWebRequest)WebRequest.Create(url);
            m_WebRequest.Method = "GET";
            m_WebRequest.Timeout = Util.getTimeout();
            m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
            // HttpWebResponse gives -1 here when the server sends no length.
            downTotalSize = m_WebResponse.ContentLength;
            stream = m_WebResponse.GetResponseStream();
        }
        catch (WebException)
        {
            timeout = true;
        }
	}

    public void update()
    {
        if (UpdateFinished)
            return;
        if (stream == null)
            return;

        // The whole table is held in memory. The buffer doubles whenever it is full, so a read
        // count of 0 only ever means end of stream.
        if (offset == bufferLength)
        {
            // Capacity doubles each time: 512 KB, 1 MB, 2 MB and so on.
            Array.Resize(ref buffer, bufferLength * 2);
            bufferLength = buffer.Length;
        }
        try
        {
            readCount = stream.Read(buffer, offset, bufferLength - offset);
        }
        catch (IOException)
        {
            timeout = true;
            Destroy();
            return;
        }
        catch (WebException)
        {
            timeout = true;
            Destroy();
            return;
        }
        catch (TimeoutException)
        {
            timeout = true;
            Destroy();
            return;
        }
        offset += readCount;
        downLoadedSize = offset;
        // A read of 0 means end of stream; only then is the buffer written out.
        if (readCount == 0)
        {
            UpdateFinished = true;
            Destroy();
            try
            {
                if (!Directory.Exists(pathName + "table"))
                {
                    UnityEngine.Debug.Log("Create " + pathName + "table");
                    Directory.CreateDirectory(pathName + "table");
                }
                // FileMode.Create replaces any file already there; only the first offset bytes of
                // the buffer hold data.
                using (FileStream fs = File.Open(pathName + "table/table.unity3d", FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    fs.Write(buffer, 0, offset);
                }
            }
            catch (TimeoutException)
            {
                timeout = true;
            }
            catch (WebException)
            {
                timeout = true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Nulls the stream and request once closed, so a second call closes nothing again.
    /// </summary>
    private void Destroy()
    {
        if (stream != null)
        {
            stream.Close();
            stream = null;
        }
        if (m_WebRequest != null)
        {
            if (m_WebResponse != null)
            {
                m_WebResponse.Close();
            }
            m_WebRequest = null;
        }
    }
    
    public void Dispose()
    {
        Destroy();
    }
}
