/*
 * Drives the resource update from a per-frame Update. The constructor starts a WWW fetch of the
 * remote update list; when it arrives, UpdateFileList compares it with the local update.txt and
 * queues a DownLoad for every new or changed file. Update then works through the queue head first
 * on worker threads, counting finished files for GetDownloadPersent and adding their sizes to the
 * board's running total. A second queue holds separate DownLoad objects for a size-only pass.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Threading;

public class Lanch
{
    public DownLoad Dload;
    public UpdateFile LocalFile;
    public UpdateFile UpFile;

    public ArrayList m_WaiteList;
    public ArrayList m_WaiteListForSize;
    public WWW m_WWW;
    public Thread m_DownLoadThread;
    
    private int SimuDownloadCount;
    private int SimuDownloadMaxCount = 1;
    private int m_ToDownloadCount;
    private int m_DownloadedCount;

    private bool m_StartDownload;
    public bool m_IsUpdateOK = false;

    private long m_DownloadSize = 0;

    enum UPDATE_STATES
    {
        GET_DOWNLOAD_SIZE,
        DOWNLOAD,
        END
    }

    /// <summary>
    /// Starts in DOWNLOAD, so the size pass is skipped unless the state is changed to
    /// GET_DOWNLOAD_SIZE.
    /// </summary>
    private UPDATE_STATES m_CurState=UPDATE_STATES.DOWNLOAD;

    public Lanch()
    {
        DownLoad.SetNetPath();
        m_WaiteList = new ArrayList();
        m_WaiteListForSize = new ArrayList();

        SendGetVersionFile();
        
    }

    /// <summary>
    /// Before the list is compared it reports 0, and an empty download list counts as done; for
    /// example, 3 of 12 files finished gives 0.25.
    /// </summary>
    public float GetDownloadPersent()
    {
        if (!m_StartDownload)
        {
            return 0.0f;
        }

        if (m_ToDownloadCount == 0)
        {
            return 1.0f;
        }

        return (float)m_DownloadedCount / (float)m_ToDownloadCount;
    }

    public void Update()
    {
        // While the list fetch is pending nothing else runs; once it completes m_WWW is cleared,
        // so this branch is taken only once.
        if (m_WWW!=null)
        {
            if (m_WWW.isDone)
            {
                UpFile = new UpdateFile();
                UpFile.LoadString(m_WWW.text);
                m_WWW = null;
                UpdateFileList();
            }

            return;
        }

        if (m_CurState == UPDATE_STATES.GET_DOWNLOAD_SIZE)
        {
            // The size request blocks on this thread, the head is removed only if it reports done,
            // and the board receives the summed total once the queue is empty.
            if (m_WaiteListForSize!=null && m_WaiteListForSize.Count > 0)
            {
                (m_WaiteListForSize[0] as DownLoad).RequestRes(true);

                if ((m_WaiteListForSize[0] as DownLoad).IsLoadOK())
                {
                    m_DownloadSize += ((m_WaiteListForSize[0]) as DownLoad).GetContentSize();
                    m_WaiteListForSize.RemoveAt(0);
                }
            }
            else
            {
                ResourceUpdateBoardManager.Get().SetDownloadSize(m_DownloadSize);
                m_CurState = UPDATE_STATES.DOWNLOAD;
                return;
            }
        }
        else if(m_CurState==UPDATE_STATES.DOWNLOAD)
        {
            if (m_WaiteList != null && m_WaiteList.Count > 0)
            {

                // The head stays queued while its thread runs; once its request has finished it is
                // removed, which frees the slot for the next thread on a later frame.
                if ((m_WaiteList[0] as DownLoad).IsLoadOK())
                {

                    m_DownloadSize += ((m_WaiteList[0]) as DownLoad).GetContentSize();
                    ResourceUpdateBoardManager.Get().SetDownloadSize(m_DownloadSize);

                    m_WaiteList.RemoveAt(0);
                    m_DownloadedCount++;
                    SimuDownloadCount--;
                }
                else
                {
                    // A thread starts only when a slot is free, so with a maximum of 1 the files
                    // download one at a time, strictly in list order.
                    if (SimuDownloadCount < SimuDownloadMaxCount)
                    {
                        Thread threadDownload = new Thread(new ThreadStart((m_WaiteList[0] as DownLoad).RequestRes));
                        threadDownload.Start();
                        SimuDownloadCount++;
                    }
                }

            }
        }
    }


    public void SaveUpdateFile()
    {
        UpFile.SaveFile(Util.GetDocumentsPath() + "update.txt");
    }

    public string GetRemoteUpdateFilePath()
    {
        string path = "/GameData/";

        if (Application.platform == RuntimePlatform.Android)
        {
            path += "update_android.txt";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path += "update.txt";
        }
        else
        {
            path += "update.txt";
        }

        return path;
    }

    public void SendGetVersionFile()
    {
        m_WWW = new WWW("http://" + LoginData.tableupdateurl + GetRemoteUpdateFilePath());
    }

    public void UpdateFileList()
    {
        LocalFile = new UpdateFile();
        if (File.Exists(Util.GetDocumentsPath() + "update.txt"))
        {
            LocalFile.LoadFile(Util.GetDocumentsPath() + "update.txt");
        }
        
        // A file is queued when the local list lacks it or lists a different version, and skipped
        // when the versions are equal; without a local update.txt every remote entry is queued.
        for (int i = 0;i < UpFile.m_FileList.Count; i++)
        {
            if (LocalFile.IsContain((UpFile.m_FileList[i] as FileNode).m_Name))
            {
                if ((UpFile.m_FileList[i] as FileNode).m_Version != LocalFile.m_Dic[(UpFile.m_FileList[i] as FileNode).m_Name].m_Version)
                {
                    DownLoad file = new DownLoad((UpFile.m_FileList[i] as FileNode).m_Name);
                    m_WaiteList.Add(file);
                    m_WaiteListForSize.Add(new DownLoad((UpFile.m_FileList[i] as FileNode).m_Name));
                }
            }
            else
            {
                DownLoad file = new DownLoad((UpFile.m_FileList[i] as FileNode).m_Name);
                m_WaiteList.Add(file);
                m_WaiteListForSize.Add(new DownLoad((UpFile.m_FileList[i] as FileNode).m_Name));
            }
        }

        m_ToDownloadCount = m_WaiteList.Count;

        m_StartDownload = true;
    }
}
