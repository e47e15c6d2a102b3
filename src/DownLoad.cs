/*
 * Wraps one named file for the HTTP update: the static base path plus the name forms the URL, and
 * a FileRequest does the blocking fetch, so IsLoadOK turns true only after a request has
 * completed.
 */
using UnityEngine;

public class DownLoad
{
    public string m_Name = string.Empty;
    public FileRequest m_Request;
    public static string ms_PathStr;

    public DownLoad(string Name)
    {
        m_Name = Name;
        m_Request = new FileRequest();
    }

    public void RequestRes()
    {
        m_Request.Request(ms_PathStr, m_Name);
    }

    public void RequestRes(bool bGetSize)
    {
        m_Request.Request(ms_PathStr, m_Name, bGetSize);
    }

    public bool IsLoadOK()
    {
        if (m_Request == null)
        {
            return false;
        }
        if (m_Request.IsDoneF())
        {
            return true;
        }
        return false;
    }

    public static void SetNetPath()
    {
        // Must run before any request is made; Lanch's constructor calls it first.
        ms_PathStr = "http://" + LoginData.tableupdateurl + "/GameData/";
    }

    public long GetContentSize()
    {
        return m_Request.GetContentSize();
    }

}
