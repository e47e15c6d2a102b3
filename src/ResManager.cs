using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one FileDirect per resource name for the loaders, and the resource version tables: the
/// client's (what is downloaded, with its md5) and the server's (what is offered).
/// </summary>
public class ResManager
{
    static ResManager m_Instance;

    public string m_ClientTableName = "clientversion";
    public Table m_ClientVersionTable = new Table();
    public Table m_ServerVersionTable = new Table();
    // The remote resources wait for the version tables.
    public bool InitOK;

    Dictionary<string, FileDirect> m_Files = new Dictionary<string, FileDirect>();
    Dictionary<string, float> m_LoadProgress = new Dictionary<string, float>();
    WWW m_ClientLoader;
    WWW m_ServerLoader;

    public static ResManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new ResManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Reads the client's version table from the persistent folder and the server's from the
    /// model update address; InitOK once both have answered.
    /// </summary>
    public void Init()
    {
        m_ClientLoader = new WWW("file://" + Util.GetPersistantModelDataPath() + m_ClientTableName + ".txt");
        m_ServerLoader = new WWW(LoginData.modelupdateurl + "serverversion.txt");
        new LoadCommond(TickInit);
    }

    bool TickInit()
    {
        if (!m_ClientLoader.isDone || !m_ServerLoader.isDone)
        {
            return false;
        }
        if (m_ClientLoader.error == null)
        {
            m_ClientVersionTable.m_File = TableManager.ReadFile(m_ClientLoader.text);
        }
        if (m_ServerLoader.error == null)
        {
            m_ServerVersionTable.m_File = TableManager.ReadFile(m_ServerLoader.text);
        }
        m_ClientLoader.Dispose();
        m_ServerLoader.Dispose();
        InitOK = true;
        return true;
    }

    /// <summary>
    /// The file of the loader's resource, shared by every loader of the same name.
    /// </summary>
    public FileDirect LoadDirect(FileLoader loader, eResPosType posType)
    {
        FileDirect file;
        if (!m_Files.TryGetValue(loader.m_SrcName, out file))
        {
            file = new FileDirect(loader.m_SrcName, loader.m_FileType, posType);
            m_Files[loader.m_SrcName] = file;
        }
        return file;
    }

    public void Clear(FileDirect file)
    {
        file.Clear();
        m_Files.Remove(file.m_FileName);
    }

    public void UpdateLoadProgress(string name, float progress)
    {
        m_LoadProgress[name] = progress;
    }
}
