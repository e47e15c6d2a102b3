/*
 * Fetches one file over HTTP synchronously and writes it under the documents folder, or with
 * bGetSize only records its Content-Length. Request builds the GET and stores IsDone's result in
 * m_IsDone, which IsDoneF reports. Because IsDone blocks on both network and disk, Lanch runs full
 * downloads on worker threads. The two static 5 MB buffers are shared by every instance.
 */
using UnityEngine;
using System.IO;
using System;
using System.Net;

public class FileRequest
{
    public HttpWebRequest m_Hrequest;
    public Stream m_St;
    public bool m_IsDone = false;
    public string PathName;
    public string Name = string.Empty;
    private HttpWebResponse myResponse;
    private long m_ContentSize=0;

    public static byte[] bb = new byte[1024 * 1024 * 5];
    public static byte[] bb2 = new byte[1024 * 1024 * 5];

    public FileRequest()
    {
        if (bb == null)
            bb = new byte[1024 * 1024 * 5];

        if (bb2 == null)
            bb2 = new byte[1024 * 1024 * 5];

        PathName = FormatPathName(Util.GetDocumentsPath());
    }

    /// <summary>
    /// Drops a repeated last folder: for "a/Docs/Docs" the two final segments match, so the
    /// trailing "/Docs" is cut, giving "a/Docs". A path ending in a separator has an empty last
    /// segment and is kept as it is.
    /// </summary>
    private string FormatPathName(string path)
    {
        string[] st = path.Split(new char[] { '/', '\\' });
        if (st[st.Length - 1] == st[st.Length - 2])
        {
            path = path.Substring(0, path.Length - st[st.Length - 1].Length - 1);
        }
        return path;
    }
    public void Request(string FilePath, string FileName)
    {
        Request(FilePath, FileName, false);
    }

    public void Request(string FilePath, string FileName,bool bGetSize)
    {
        // Backslashes become slashes so the local path and the traversal check see one separator
        // style; the URL still uses FileName unchanged.
        Name = FileName.Replace('\\', '/');
        m_Hrequest = (HttpWebRequest)HttpWebRequest.Create(FilePath + FileName);
        
        m_Hrequest.Method = "GET";
        m_IsDone = IsDone(bGetSize);
    }

    public long GetContentSize()
    {
        return m_ContentSize;
    }

    public bool IsDone(bool bGetSize)
    {
        GameClient.s = PathName + Name;
        myResponse = (HttpWebResponse)m_Hrequest.GetResponse();

        if (bGetSize)
        {
            m_ContentSize = myResponse.ContentLength;

            myResponse.Close();
            return true;
        }
        

        m_ContentSize = myResponse.ContentLength;

        // A name with a ".." segment is refused before any folder or file is created, leaving
        // m_IsDone false.
        if (!StaysInsideBase(Name))
        {
            Debug.LogError(": invalid file name: " + Name);
            myResponse.Close();
            return false;
        }

        m_St = myResponse.GetResponseStream();

        string parent = Directory.GetParent(PathName + Name).ToString();
        Debug.Log(parent);

        if(!Directory.Exists(parent))
        {
            Directory.CreateDirectory(parent);
        }
        
        FileStream fs = null;
        try
        {
            fs = File.Open(PathName + Name, FileMode.Create);

            int read = 0;
            int offset = 0;

            // Reads land in bb2 and are packed into bb, which is flushed to the file only when the
            // next read would overflow it, so the file is written in chunks of up to 5 MB rather
            // than once per read.
            do
            {
                read = m_St.Read(bb2, 0, bb.Length);
                if (read > 0)
                {
                    if (offset + read > bb.Length)
                    {
                        fs.Write(bb, 0, offset);
                        offset = 0;
                    }
                    Array.Copy(bb2, 0, bb, offset,read);
                    offset += read;
                }

            } while (read > 0);

            fs.Write(bb, 0, offset);

            fs.Close();
            m_St.Close();
            myResponse.Close();
        }
        catch (System.Exception ex)
        {
            Debug.LogError(": " + ex.Source + ": " + ex.Message);
            if (fs != null)
                fs.Close();
            m_St.Close();
            myResponse.Close();
            return false;
        }
        return true;

    }

    public bool IsDoneF()
    {
        return m_IsDone;
    }

    private static bool StaysInsideBase(string relativeName)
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
}
