/*
 * Decides at startup whether the game can start at once or must first download an expansion file.
 * For the agsqytw and a_s0086 login types, it reads the expected MD5 from a remote md5.txt and
 * checks it against the MD5 and completion flag that DownLoadObbManager keeps. It then either
 * starts the game or hands off to DownLoadObbManager.Lanch2. All other login types start directly.
 */
using UnityEngine;
using System.IO;
using System.Net;

public class CheckObb : MonoBehaviour
{
    public static string m_ObbdownLoadURL = "https://downloads.example/GameData/TTSML_AH/10401/";

    public static string bundleID = "com.raldavex.ttsml_cm";
    public static string md5 = "";

    public static string m_ObbPath;

    string m_ObbName;

    private System.Net.HttpWebRequest m_WebRequest;
    private System.Net.HttpWebResponse m_WebResponse;

    public GameObject m_GameClient;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Check();
    }

    void Check()
    {
        if (LoginData.m_LoginType == Login_Type.agsqytw || LoginData.m_LoginType == Login_Type.a_s0086)
        {
            m_ObbName = "main.10401." + bundleID + ".obb";
            // Goes three directory levels above persistentDataPath, then into
            // obb/bundleID/m_ObbName.
            m_ObbPath = Directory.GetParent(Directory.GetParent(Directory.GetParent(Application.persistentDataPath).ToString()).ToString()).ToString() + "/obb/" + bundleID + "/" + m_ObbName;

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ObbTishiManager.Get().ShowByType(true, ObbTishiBoard.eTYPE.NetworkDisable);
                return;
            }

            if (IsLoadObbOk())
            {
                StartGame();
            }
            else
            {
                // This runs only after IsLoadObbOk, which needs the base URL to reach md5.txt; the
                // download manager then reads the full file URL.
                m_ObbdownLoadURL += m_ObbName;

                DownLoadObbManager.Get().Lanch2();
            }
        }
        else
        {
            StartGame();
        }
    }

    bool IsLoadObbOk()
    {
        // This is a blocking request, and only the first line of the response is kept as the
        // expected MD5.
        m_WebRequest = (HttpWebRequest)HttpWebRequest.Create(m_ObbdownLoadURL + "md5.txt");
        m_WebRequest.Method = "GET";
        m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
        Stream a = m_WebResponse.GetResponseStream();
        StreamReader b = new StreamReader(a);
        md5 = b.ReadLine();
        m_WebResponse.Close();

        if (File.Exists(CheckObb.m_ObbPath))
        {
            // A flag of 0 means the download is incomplete. If the MD5 matches, the partial file
            // and its offset are kept so the download can resume.
            if (DownLoadObbManager.GetDownLoadComplete() == 0)
            {
                if (md5 != DownLoadObbManager.GetMD5())
                {
                    File.Delete(CheckObb.m_ObbPath);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (md5 == DownLoadObbManager.GetMD5())
                {
                    return true;
                }
                else
                {
                    File.Delete(CheckObb.m_ObbPath);
                }
            }
        }

        // Reached when there is no file or it was deleted, so the download restarts from offset 0.
        DownLoadObbManager.SetDownLoadComplete(0);
        DownLoadObbManager.SetOffset(0);

        return false;
    }

    public static void QuitGame()
    {
        Application.Quit();
    }

    void StartGame()
    {
        if (m_GameClient != null)
        {
            m_GameClient.SetActive(true);
        }
        Destroy(gameObject);
    }
}
