/*
 * FileDirect loads one resource through WWW and picks its location from m_PosType: the documents
 * folder for names in a fixed list, the persistent folder, streaming assets, or the model update
 * URL. When a local load fails, TickLoad moves the location on from persistent to streaming assets
 * to the server and reloads. A finished HTTP download of a "model/" file is MD5-checked against
 * the server version table, written to the persistent folder and recorded in the client version
 * table. FileToken caps loads in flight at ten, and FileLoader is a pooled slot that counts a use
 * on its FileDirect and polls a caller callback.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

public class FileBase 
{
    public string     m_FileName;
    /// <summary>
    /// Lowercased copy of m_FileName; every path and URL built in LoadWWW uses this form.
    /// </summary>
    public string     m_LowerFileLoadName;
    public string     m_FileExtendName;
    public FileType   m_Type;
    public LoadType   m_IsLoadType;
    public bool       m_IsSendLoad;
    /// <summary>
    /// Where LoadWWW looks for the file; TickLoad moves it on after a failure, and LoadWWW sets it
    /// to SERVER when the md5 versions differ.
    /// </summary>
    public eResPosType        m_PosType;
 
    public FileBase()
    {
        m_FileName = null;
    }
	
	/// <summary>
	/// Checks for the "model/" prefix without regard to case; m_FileName must already be set, since
	/// ToLower is called on it.
	/// </summary>
	public bool IsRemoteDownloadType()
	{
		return m_FileName.ToLower().StartsWith("model/");
	}
}

public class FileDirect : FileBase
{

     public WWW         m_Loader;
     public bool        m_LoadOK = false;
     public string      m_Txt     = string.Empty;
     public bool        m_IsRealDel = true;
     public Texture2D   m_Tex;
     public AssetBundle m_Bundle;
     public int         m_UseCount;
     public int         m_Token;
     public string      m_ClientVersion;
     public string      m_ServerVersion;
     public string      m_RealName;
    
     /// <summary>
     /// Substrings checked by isUpdateRes; a lowercased name containing any of them loads from the
     /// documents folder instead of m_PosType's location. "table" matches any name containing that
     /// word.
     /// </summary>
     private string[] hardcodeResourceName = new string[]
     {
         "baihuling01_low","baihuling02_low","boyuedong_low",
         "chechiguoyewai_low","doufachang_low","duorenfuben_low",
         "huaguoshanxunhou_low","huangfengling01_low","huangfengling02_low",
         "huoyundong01_low","huoyundong02_low","huoyundong03_low",
         "jindoushan01_low","jindoushan02_low","jindoushan03_low",
         "kusongjian01_low","kusongjian02_low","kusongjian03_low",
         "lianhuadong01_low","lianhuadong02_low","lianhuadong03_low",
         "nverguo_low","pingdingshan01_low","pingdingshan03_low",
         "putuoya01_low","putuoya02_low","sanqingguan_low",
         "wanshoushanwuzhuangguan_low","wujiguo_low","wujiguoyewai_low",
         "yunzhandong_low","table"
     };
    

	/// <summary>
	/// A "model/" name always starts from the persistent folder, whatever posType is passed.
	/// </summary>
	public FileDirect(string Name,FileType Type, eResPosType posType= eResPosType.CLIENT)
	{
         m_LowerFileLoadName = FormatToLow(m_FileName = Name);
		 m_Type = Type;
         m_UseCount = 0;
         m_LoadOK = false;         
         m_PosType = posType;
         if (IsRemoteDownloadType())
         {
             m_PosType = eResPosType.CLIENT_PERSISTANT;
         }
	}

    public string FormatToLow(string S)
    {
		return S.ToLower();
    }
    
    public void SetReadDel(bool isdel)
    {
        m_IsRealDel = isdel;
    }
    
    public void AddUse()
    {
         ++m_UseCount;
    }
    
    /// <summary>
    /// A release without a matching AddUse leaves the count at zero instead of going negative.
    /// </summary>
    public void DelUse()
    {
        --m_UseCount;
        if (m_UseCount < 0)
           m_UseCount = 0;
    }

    public  bool IsNoUse()
    {
         if (m_UseCount < 1)
            return true;
        return false;
    }
    
    /// <summary>
    /// m_IsSendLoad is cleared first and set only at the end, so an early return lets IsLoadOK call
    /// Load again on its next call. Remote types wait until ResManager reports InitOK.
    /// </summary>
    public void Load()
	{
         m_IsSendLoad = false;
		if(IsRemoteDownloadType())
		{
			if(!ResManager.Get().InitOK)
			{
				return;
			}
		}
		
        // Tokens run from 1 to 10; -1 means ten loads are already in flight, and nothing is
        // started.
        m_Token = FileToken.GetToken();
        if (m_Token < 0)
        {
            return ;
        }
        
        // An empty name gets no request, so the token is handed back at once.
        if (m_FileName == string.Empty)
        {
            FreeToken();
            return;
        }

        LoadWWW();

        // TickLoad returns false while the request is running and true once it has ended.
        new LoadCommond(new LoadFunc(TickLoad));
         m_IsSendLoad = true;
    }
    
    /// <summary>
    /// Types without their own case, FILE_BUNDLE among them, map to ".unity3d".
    /// </summary>
    public void AppendExtendName()
    {
        if (m_Type == FileType.FILE_TXT)
        {
            m_FileExtendName = ".txt";
        }
        else if (m_Type == FileType.FILE_JPG)
        {
            m_FileExtendName = ".jpg";
        }
        else if (m_Type == FileType.FILE_PNG)
        {
            m_FileExtendName = ".png";
        }
        else if (m_Type == FileType.FILE_WAV)
        {
            m_FileExtendName = ".wav";
        }
        else if (m_Type == FileType.FILE_MP3)
        {
            m_FileExtendName = ".mp3";
        }
        else if (m_Type == FileType.FILE_GRAPH)
        {
            m_FileExtendName = ".graph";
        }
        else
        {
            m_FileExtendName = ".unity3d";
        }
    }

    /// <summary>
    /// Substring match, not equality: "scene/nverguo_low" matches "nverguo_low".
    /// </summary>
    private bool isUpdateRes(string name)
    {
        foreach(string element in hardcodeResourceName)
        {
            if(name.Contains(element))
            {
                return true;
            }
        }

        return false;
    }
    
    public void LoadWWW()
    {   

        // This one name starts no request: m_Loader stays null and the token is returned.
        if (m_FileName == "Materials/Default-Diffuse")
        {
            FreeToken();
            return;
        }
        
        AppendExtendName();

        if(isUpdateRes(m_LowerFileLoadName))
		{
			m_Loader = new WWW("file://" + Util.GetDocumentsPath() + m_LowerFileLoadName + m_FileExtendName);
		}
        else
        {
            if (IsRemoteDownloadType())
            {
                // Keeps the part after the last '/', e.g. "Model/Hero/abc" gives "abc", the key
                // used in both version tables.
                string[] listFileName = m_FileName.Split('/');
                if (listFileName.Length > 0)
                {
                    m_RealName = listFileName[listFileName.Length - 1];
                }
                m_ClientVersion = ResManager.Get().m_ClientVersionTable.GetIniData(m_RealName.ToLower(), "md5");
                m_ServerVersion = ResManager.Get().m_ServerVersionTable.GetIniData(m_RealName.ToLower(), "md5");
                // A missing, empty or "0" server md5 means there is nothing to fetch: no loader is
                // created and the token is returned.
                if (m_ServerVersion == null || m_ServerVersion == string.Empty || m_ServerVersion == "0")
                {
                    FreeToken();
                    return;
                }
                // Any difference between the two md5 strings, a missing client entry included,
                // sends the load to the update URL.
                if (m_ClientVersion != m_ServerVersion)
                {
                    m_PosType = eResPosType.SERVER;
                }
            }

            if (m_PosType == eResPosType.CLIENT_PERSISTANT)
            {
                m_Loader = new WWW("file://" + Util.GetPersistantModelDataPath() + m_LowerFileLoadName + m_FileExtendName);
            }
            else if (m_PosType == eResPosType.CLIENT)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    m_Loader = new WWW(Util.GetModelDataPath() + m_LowerFileLoadName + m_FileExtendName);
                }
                else
                {
                    m_Loader = new WWW("file://" + Util.GetModelDataPath() + m_LowerFileLoadName + m_FileExtendName);
                }
            }
			else
			{
				m_Loader = new WWW(LoginData.modelupdateurl + m_LowerFileLoadName + m_FileExtendName);
			}
        }
        
		m_Loader.threadPriority = ThreadPriority.Low;
    }

	/// <summary>
	/// Polled until it returns true. On an error the location steps from CLIENT_PERSISTANT to
	/// CLIENT to SERVER, disposing the old request and starting a new one through LoadWWW each
	/// time; an error at SERVER ends the load. For "model/" files LoadWWW redoes the version check,
	/// so a mismatch jumps straight to SERVER. Each path below the null check returns the token
	/// before returning true.
	/// </summary>
	public bool TickLoad()
	{
		if(m_Loader == null)
		{
			return true;
		}
		
		if(!m_Loader.isDone)
		{
			return false;
		}
		
		if(m_Loader.error != null)
		{
			if(m_PosType == eResPosType.CLIENT_PERSISTANT)
			{
				m_Loader.Dispose();
                m_PosType = eResPosType.CLIENT;
                LoadWWW();
				return false;
			}
			else if(m_PosType == eResPosType.CLIENT)
			{
                m_Loader.Dispose();
				m_PosType = eResPosType.SERVER;
				LoadWWW();
				return false;
			}
            FreeToken();
			return true;
		}


        // Only HTTP downloads of "model/" names are verified and cached; local loads skip this
        // step.
        if (m_Loader.url.StartsWith("http") && IsRemoteDownloadType())
        {
            byte[] downloaded = m_Loader.bytes;
            // Compared without regard to case after trimming the table value. On a mismatch
            // nothing is written and m_Loader is left null, so IsLoadOK keeps returning false.
            if (m_ServerVersion == null || !string.Equals(ComputeMd5(downloaded), m_ServerVersion.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                Debug.LogError("md5 mismatch : " + m_LowerFileLoadName + m_FileExtendName);
                m_Loader.Dispose();
                m_Loader = null;
                FreeToken();
                return true;
            }

            // Cuts the path back to its last '/': ".../GameData/model/hero/abc" becomes
            // ".../GameData/model/hero", which is created if absent.
            string pathName;
            pathName = Util.GetPersistantModelDataPath() + m_LowerFileLoadName;
            pathName = pathName.Substring(0, pathName.LastIndexOf("/"));

            if (!Directory.Exists(pathName))
                Directory.CreateDirectory(pathName);
            File.WriteAllBytes(Util.GetPersistantModelDataPath() + m_LowerFileLoadName + m_FileExtendName, downloaded);
            
            // A new entry is added when the client had no md5 for this file, otherwise the
            // existing one is overwritten; the whole table is then saved, so the next version
            // check sees the cached copy as current.
            if (m_ClientVersion == null || m_ClientVersion == string.Empty || m_ClientVersion == "0")
                ResManager.Get().m_ClientVersionTable.AddData(m_RealName.ToLower(), TableManager.GetTableData("\nmd5=" + m_ServerVersion));
            else
                ResManager.Get().m_ClientVersionTable.SetData(m_RealName.ToLower(), TableManager.GetTableData("\nmd5=" + m_ServerVersion));
            
            ResManager.Get().m_ClientVersionTable.WriteToFile(Util.GetPersistantModelDataPath() + ResManager.Get().m_ClientTableName + ".txt");
        }
		
        FreeToken();
		return true;
	}

    /// <summary>
    /// Returns 32 uppercase hex digits, with the dashes from BitConverter removed.
    /// </summary>
    private static string ComputeMd5(byte[] data)
    {
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", string.Empty);
        }
    }

	/// <summary>
	/// Starts the load on the first call, then reports progress while the request runs. On success
	/// a bundle is kept in m_Bundle and the progress is set to 1; a failed request keeps returning
	/// false.
	/// </summary>
	public bool IsLoadOK()
	{
        if (m_IsSendLoad == false)
         Load();

		if(m_Loader == null)
		{
			return false;
		}
		
		if(!m_Loader.isDone)
		{
			ResManager.Get().UpdateLoadProgress(m_LowerFileLoadName, m_Loader.progress);
			return false;
		}
		
		if(m_Loader.error != null)
		{
			return false;
		}

        if (m_Type == FileType.FILE_BUNDLE)
        {
            m_Bundle = m_Loader.assetBundle;
        }
		
        ResManager.Get().UpdateLoadProgress(m_LowerFileLoadName, 1.0f);
		m_LoadOK = true;
        
		return true;
	}	    

    /// <summary>
    /// Only FILE_BUNDLE and the unlisted types get the bundle; the result is null until the request
    /// has finished without error.
    /// </summary>
    public AssetBundle GetBundle()
	{
		if(m_Loader == null)
		{
			return null;
		}
		
		if(!m_Loader.isDone)
		{
			return null;
		}
		
		if(m_Loader.error != null)
		{
			return null;
		}

        if (m_Type == FileType.FILE_GRAPH)
        {
            return null;
        }
        else if (m_Type == FileType.FILE_TXT)
        {
            return null;
        }
        else if (m_Type == FileType.FILE_JPG || m_Type == FileType.FILE_PNG)
        {
            return null;
        }

        return m_Loader.assetBundle;
    }

    /// <summary>
    /// FILE_TXT reads the response text and FILE_BUNDLE reads the bundle's main asset as a
    /// TextAsset; any other type returns m_Txt unchanged.
    /// </summary>
    public string GetTxt()
    {
        if (m_Loader == null)
        {
            return null;
        }

        if (!m_Loader.isDone)
        {
            return null;
        }

        if (m_Loader.error != null)
        {
            return null;
        }

        if (m_Type == FileType.FILE_TXT)
        {
            m_Txt = m_Loader.text;
        }
        else if (m_Type == FileType.FILE_BUNDLE)
        {
            m_Txt = (m_Loader.assetBundle.mainAsset as TextAsset).text;
        }

        return m_Txt;
    }

    /// <summary>
    /// Images come from the response itself and bundles from their main asset cast to Texture2D;
    /// other types return m_Tex unchanged.
    /// </summary>
    public Texture2D GetTexture()
    {
        if (m_Loader == null)
        {
            return null;
        }

        if (!m_Loader.isDone)
        {
            return null;
        }

        if (m_Loader.error != null)
        {
            return null;
        }


        if (m_Type == FileType.FILE_JPG || m_Type == FileType.FILE_PNG)
        {
            m_Tex = m_Loader.texture;
        }
        else if (m_Type == FileType.FILE_BUNDLE)
        {
            m_Tex = m_Loader.assetBundle.mainAsset as Texture2D;
        }

        return m_Tex;
    }

    /// <summary>
    /// Picks the getter by type; every other type, FILE_GRAPH included, goes to GetBundle, which
    /// returns null for FILE_GRAPH.
    /// </summary>
    public object GetRes()
    {
        if (m_Type == FileType.FILE_TXT)
        {
            return GetTxt();
        }

        if (m_Type == FileType.FILE_JPG || m_Type == FileType.FILE_PNG)
        {
            return GetTexture();
        }

        return this.GetBundle();
    }

	/// <summary>
	/// Resets the file to its unloaded state. A loaded bundle is unloaded with m_IsRealDel: true
	/// also destroys objects already loaded from it, false leaves them in use.
	/// </summary>
	public void Clear()
	{
        m_LoadOK = false;
        m_UseCount = 0;
        m_Txt = string.Empty;
        m_Tex = null;
        m_Bundle = null;

        if (m_Loader != null)
        {
            if ((m_Loader.error == null) && (m_Loader.assetBundle != null))
            {
                m_Loader.assetBundle.Unload(m_IsRealDel);
            }
        }

		if (m_Loader != null)
			m_Loader.Dispose();
		m_Loader = null;
        FreeToken();
	}
    
    /// <summary>
    /// Guarded by m_Token &gt; 0 and then zeroed, so a second call for the same load gives nothing
    /// back.
    /// </summary>
    public void FreeToken()
    {
        if (m_Token > 0)
        {
            FileToken.FreeToken();
            m_Token = 0;
        }

    }
    

}

/// <summary>
/// A pooled handle that holds one FileDirect with a use counted on it and a callback polled until
/// it returns true.
/// </summary>
public class FileLoader
{
     public FileDirect m_File;
     public LoadFunc   m_Func;
     public int        m_ID;
     public string     m_SrcName = string.Empty;
     public FileType   m_FileType;
    
    public FileLoader(int ID)
    {
       m_ID = ID; 
    }
    
    
    /// <summary>
    /// ms_List[0..ms_IdleIndex-1] are the loaders handed out and the rest are idle; m_ID is each
    /// loader's slot in ms_List.
    /// </summary>
    public static int ms_IdleIndex;
    public static bool ms_IsInit;
    public static FileLoader[] ms_List = null;
	
    public FileDirect GetFile()
    {
        return m_File;
    }
    
    /// <summary>
    /// Counts a use on the file and runs the callback once right away; a LoadCommond polls it again
    /// only if it is not done. A null file gets neither.
    /// </summary>
    public void Load(FileDirect F)
    {
         m_File = F;
         if (m_File != null)
         {
             m_File.AddUse();
         if (!TickLoad())
             {
                 new LoadCommond(new LoadFunc(TickLoad));
             }
         }
    }

    /// <summary>
    /// Without a callback the load counts as done.
    /// </summary>
    public bool  TickLoad()
    {
        if (m_Func != null)
           return m_Func();
        return true;
    }

    public bool IsLoadOK()
    {
         if (m_File == null)
         {
             return false;
         }
         else
         {
             if (m_File.IsLoadOK())
             {
                 return true;
             }
         }
         return false;
    }

    /// <summary>
    /// Releases the use on the previous file and drops it; the next Load supplies the new file.
    /// </summary>
    public void Set(string Src,FileType Type,LoadFunc F)
    {
         m_SrcName = Src;
         m_Func = F;
         m_FileType = Type;
         if (m_File != null)
            m_File.DelUse();
        m_File = null;
    }

    /// <summary>
    /// Passes IsClearFile on as the file's unload mode, releases one use and returns this loader to
    /// the idle part of the pool.
    /// </summary>
    public void Clear(bool IsClearFile = true)
    {
         m_Func = null;
         m_SrcName = string.Empty;
         
         if (m_File != null)
         {
             m_File.SetReadDel(IsClearFile);
             m_File.DelUse();
         }
              
         m_File = null;
         
         ProcIdleIndex();
    }
    
    /// <summary>
    /// Like Clear, but the file is handed to ResManager.Clear instead of only losing one use.
    /// </summary>
    public void ClearImmediately(bool IsClearFile = true)
    {
         m_Func = null;
         m_SrcName = string.Empty;
         
         if (m_File != null)
         {
             m_File.SetReadDel(IsClearFile);
             ResManager.Get().Clear(m_File); 
         }
              
         m_File = null;
         
         ProcIdleIndex();
    }
    
    /// <summary>
    /// Swaps this loader with the last handed-out one, so the handed-out loaders stay packed below
    /// ms_IdleIndex. Example: with ms_IdleIndex 3, clearing the loader in slot 1 lowers the index
    /// to 2, moves the loader from slot 2 into slot 1 and this one into slot 2, and updates both
    /// m_ID values.
    /// </summary>
    private void ProcIdleIndex()
    {
            if (--ms_IdleIndex < 0)
                ms_IdleIndex = 0;

            FileLoader T = ms_List[ms_IdleIndex];

            ms_List[ms_IdleIndex] = this;
            ms_List[m_ID] = T;
            T.m_ID = m_ID;

            m_ID = ms_IdleIndex;
    }
    
    /// <summary>
    /// Builds the pool of 10000 on first use, then returns null once ms_IdleIndex reaches 9999, so
    /// slot 9999 is never handed out.
    /// </summary>
    public static FileLoader GetLoader()
    {
            FileLoader CT = null;
            if (ms_IsInit == false)
            {
                ms_IsInit = true;
                ms_List = new FileLoader[10000];
                for (int i = 0; i < 10000; i++)
                {
                    ms_List[i] = new FileLoader(i);
                }
            }

            if (ms_IdleIndex < 9999)
            {
                CT = ms_List[ms_IdleIndex];
                ms_IdleIndex++;
            }
            return CT;
    }
}

/// <summary>
/// A plain counter of loads in flight, capped at ten; it does not record which token belongs to
/// whom.
/// </summary>
public class FileToken
{
     public static int IDCreater;
     static int m_MaxCreater = 10;
    
     public static int GetToken()
     {
         if (IDCreater >= m_MaxCreater)
             return -1;
         return ++IDCreater;
     }
    
    public static void FreeToken()
    {
        // A count above the cap is only logged; the count is still decremented and clamped at
        // zero.
        if (IDCreater > m_MaxCreater)
            Debug.LogError("FileToken-----------" + IDCreater);
        --IDCreater;
        if (IDCreater < 0)
            IDCreater = 0;    
    }
    
}
