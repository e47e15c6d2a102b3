/*
 * FileNode parses one "[id:name:version]" record from a text and can write it back, and UpdateFile
 * drives it over a whole file. Util gathers path helpers for the GameData folders in streaming
 * assets, persistent data and the documents location. It also converts screen positions against a
 * 640-pixel-high UI. The enums set load categories and, through eResPosType, the location a load
 * reads from.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public class FileNode
{

      public string m_IDStr = string.Empty;
      public string m_Name = string.Empty;
      public string m_Version = string.Empty;
      public int    m_iVersion;
      
      public FileNode()
      {
      }
      
      /// <summary>
      /// Reads from the '[' at Index up to the next ']' or MaxIndex and returns the index it
      /// stopped on, which for a complete record is the ']' itself. The text is split on ':':
      /// "[12:ui/main:3]" gives m_IDStr "12", m_Name "ui/main", m_Version "3" and m_iVersion 3.
      /// Anything after a third ':' is ignored, and the fields are appended to, so each node should
      /// be filled only once.
      /// </summary>
      public int Create(string S,int Index,int MaxIndex)
      {
            string TempStr = string.Empty;     
            if (S[Index] == '[')
            {
                ++Index;
            }

            while(S[Index] != ']')
            {
                TempStr += S[Index].ToString();
                ++Index;
                // Stops at MaxIndex, so an unclosed record ends at the end of the text.
                if (Index >= MaxIndex)
                  break ;
            }
            
             bool IDOver = false;
             bool NameOver = false;
             bool VersionOver = false;

            for (int i = 0; i < TempStr.Length; i ++)
            {
                if (IDOver == false)
                {
                  if (TempStr[i] != ':')
                  {
                      m_IDStr += TempStr[i].ToString();
                  }
                  else
                  {
                      IDOver = true;
                  }
                  continue;
                }
                   
                if (NameOver == false)
                {
                    if (TempStr[i] != ':')
                    {
                      m_Name += TempStr[i].ToString();
                    }
                    else
                    {
                      NameOver = true;
                    }
                    continue;
               }
                
                if (VersionOver == false)
                {
                      if (TempStr[i] != ':')
                      {
                         m_Version += TempStr[i].ToString();
                      }
                      else
                      {
                          VersionOver = true;
                      }
                      continue;
                }
            }
            
            // Convert.ToInt32 throws FormatException for a version that is not a whole number.
            if (m_Version != string.Empty)
            {
               m_iVersion = Convert.ToInt32(m_Version);
            }

          return Index;
      }
      
      /// <summary>
      /// Writes the same bracket format back, one record per line ended by CRLF.
      /// </summary>
      public string GetSaveStr()
      {
          return "[" + m_IDStr + ":" + m_Name + ":" + m_Version.ToString() + "]" + "\r\n";
      }
}

public enum LoadType
{
     LOAD_MAIN,
     LOAD_UI,
     LOAD_CARD,
	 LOAD_SKILL,
     LOAD_ANIMATION,
     LOAD_DUNGEONBACKGROUND,
     LOAD_DUNGEONOBJECT,
     LOAD_DUNGEONNPC,
     LOAD_DUNGEONEFFECT,
     LOAD_DUNGEONSOUND,
     LOAD_OTHER,
     LOAD_LENGTH
}

/// <summary>
/// Load locations, which FileDirect tries in the order CLIENT_PERSISTANT, CLIENT, SERVER.
/// </summary>
public enum eResPosType
{
    CLIENT = 0,
    CLIENT_PERSISTANT = 1 << 0,
    SERVER = 1 << 1
}

public class Util
{

    public Util() {}
    
    
    /// <summary>
    /// Projects a world point to the screen, moves the origin to the screen centre and divides by
    /// the UI scale. A point off screen or behind the camera is replaced by (10000, 10000, 10000),
    /// so it lands far outside the view. Example: on a 1280x720 screen, a point at pixel (740, 360)
    /// gives (100, 0, z) times 640/720, about (88.9, 0).
    /// </summary>
    public static Vector3 getUINameScreenPosition(Vector3 pos)
    {
        Vector3 p = Vector3.zero;
        
        if(Camera.mainCamera != null)
            p = Camera.mainCamera.WorldToScreenPoint(pos);
        
        if( ( p.x < 0.0f ) || ( p.x > Screen.width ) || ( p.y < 0.0f ) || ( p.y > Screen.height ) || ( p.z < 0.0f ))
                p = new Vector3(10000, 10000, 10000);
        
        return new Vector3(p.x - (Screen.width * 0.5f), p.y - (Screen.height * 0.5f), p.z) * GetNGUIScaleInverse();
    }
    
    /// <summary>
    /// iPhone and Android use persistent data; other platforms use a GameData folder beside the
    /// data folder.
    /// </summary>
    public static string GetDocumentsPath()
    {
        string gameData = null;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameData = Application.persistentDataPath + "/GameData/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            gameData = Application.persistentDataPath + "/GameData/";
        }
        else
        {
            gameData = Application.dataPath + "/../GameData/";
        }
        return gameData;

    }
    
    public static string GetStreamingDataPath()
    {
        return Application.streamingAssetsPath + "/GameData/";
    }

    public static string GetModelDataPath()
    {
        string gameData = null;
        
        gameData = Application.streamingAssetsPath + "/GameData/";
        return gameData;
    }

    /// <summary>
    /// Only iPhone and Android use persistent data; elsewhere this returns the streaming assets
    /// path, so persistent and client loads read the same folder.
    /// </summary>
    public static string GetPersistantModelDataPath()
    {
        string gameData = null;

        if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
        {
            gameData = Application.persistentDataPath + "/GameData/";
        }
        else
        {
            gameData = GetModelDataPath();
        }
        return gameData;
    }

    public static float GetNGUIScaleInverse()
    {
        return 1.0f / GetNGUIScale();
    }
    
    /// <summary>
    /// Screen height over 640, e.g. a height of 1280 gives 2.
    /// </summary>
    public static float GetNGUIScale()
	{
        float rateY = Screen.height / 640f;
        return rateY;
	}

    public static bool IsLowPerformanceDevice()
    {
        return false;
    }

    public static bool IsIPhone()
    {
        return false;
    }
    
    public static bool IsIPod()
    {
        return false;
    }
    
    public static string GetUIDirectoryName()
    {
        return "ui/";
    }

    /// <summary>
    /// Milliseconds, used as the HttpWebRequest timeout for the table download.
    /// </summary>
    public static int getTimeout()
    {
        return 5000;
    }

    public static string getMacAddress()
    {
        return MemoryUtil.getMacAddress();
    }
}
