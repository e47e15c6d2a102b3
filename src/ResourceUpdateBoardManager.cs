/*
 * Runs the resource-update progress board and the two download phases behind it. Lanch starts a
 * table download with SimpleNetUpdateManager, which Update polls each frame while switchMgr is 0.
 * When it finishes, tables and GameUI are initialised. Once GameUI reports ready, the game either
 * starts or, if the client resource version is lower than the remote one, Lanch2 begins a level
 * download. Lanch2 runs a NetUpdateManager on a worker thread and sets switchMgr to 3, which stops
 * the polling; netFileUpdateFinish then records completion in PlayerPrefs and continues according
 * to the download board's show type. The rest updates the board's labels and runner sprite, builds
 * update URLs and stores download offsets.
 */
using System;
using UnityEngine;
using System.Collections;

public class ResourceUpdateBoardManager : UIBase
{
    private static ResourceUpdateBoardManager m_Instance = null;

    /// <summary>
    /// Returns only the instance registered by Init; it is null until some Init call has run.
    /// </summary>
    public static ResourceUpdateBoardManager Get()
    {
        return m_Instance;
    }

    public ResourceUpdateBoard m_board;
    private ETimer m_Timer;
    private bool m_AnimStarted;
    private Lanch m_Lanch;
    private bool m_UpdateCompleted;
    private bool m_BeginLanch = false;
    private SimpleNetUpdateManager mgr;
    private NetUpdateManager netMgr;
    private bool m_GameInited = false;
	private float m_BeginLanchTime;
	
	//动画执行完全执行的代码 可以为null
	public ResourceFinishUpdateFunc resourceFinishUpdateFunc;

    /// <summary>
    /// 0 selects the table-download polling in Update; Lanch2 sets it to 3, after which Update does
    /// nothing and Show no longer clears GameClient.bLoading.
    /// </summary>
    private int switchMgr;    
    /// <summary>
    /// Set while the timeout popup is up; updateMgr returns early until showTimeOutBack clears it.
    /// </summary>
    private bool showTimeoutDialog = false;
    
    public override void Init()
    {
        m_Name = "ResourceUpdateBoardManager";
        m_SrcName = "ResourceUpdateBoard";
        m_Instance = this;
		m_BeginLanchTime = Time.fixedTime;
    }
	
	public void setResourceFinishUpdateFunc(ResourceFinishUpdateFunc func) {
		this.resourceFinishUpdateFunc = func;
	}

    /// <summary>
    /// Show runs first so the board load is requested; m_BeginLanch then lets updateMgr proceed,
    /// and switchMgr 0 routes Update to it.
    /// </summary>
    public void Lanch()
    {
        Show(true);
        //final begin lanch
        this.m_BeginLanch = true;

        mgr = new SimpleNetUpdateManager(getURL(), Util.GetDocumentsPath());
        switchMgr = 0;
    }

    public void Lanch2(bool isFullResource)
    {
        // Clearing m_AnimStarted lets SetRunBoyProgress start the runner animation again for this
        // download.
        m_UpdateCompleted = false;
        m_AnimStarted = false;

        Show(true);

        // Any previous level or full downloader is destroyed before a new one replaces it.
        if (netMgr != null)
        {
            netMgr.Destroy();
            netMgr = null;
        }


        // A full download uses the large-resource URL, the DownloadOffsetLarge offset and the
        // documents root; a level download uses the level URL, DownloadOffset and the "level/"
        // subfolder, so each kind keeps its own stored offset.
        if (isFullResource)
        {
            netMgr = new NetUpdateManager(getModelURL(), GetOffsetLarge(),
                                          Util.GetDocumentsPath(), true);
        }
        else
        {
            netMgr = new NetUpdateManager(getLevelURL(), GetOffset(),
                                          Util.GetDocumentsPath() + "level/", false);
        }
        // The thread captures this local rather than the field, so it keeps working on this
        // downloader even if a later Lanch2 replaces netMgr.
        NetUpdateManager worker = netMgr;
        UnityThreadHelper.CreateThread(() =>
        {
            worker.initSize();
            worker.update();
        });

        switchMgr = 3;

    }

    public override void Update()
    {
        if (switchMgr == 0)
        {
            updateMgr();
        }
    }

    private void updateMgr()
    {

        if (mgr == null || !m_BeginLanch)
        {
            return;
        }
        if (showTimeoutDialog)
        {
            return;
        }

        if (!m_UpdateCompleted)
        {

            // Each frame without a timeout advances the download and shows the ratio; 512 of 2048
            // bytes gives 0.25, shown as "25%".
            if (!mgr.timeout)
            {
                mgr.update();
                SetProgress(mgr.downLoadedSize * 1.0f / mgr.downTotalSize);
                SetDownloadSize(mgr.downTotalSize);

                if (mgr.UpdateFinished)
                {
                    m_UpdateCompleted = true;
                    // Table and GameUI initialisation run once, in the frame the download
                    // finishes; later frames take the else-if branch and wait for InitOK.
                    TableManager.Get().Init();
                    GameUI.Get().Init();
                }
            }
            else
            {
                showTimeOut();
                showTimeoutDialog = true;
            }
        }
        else if (!m_GameInited && GameUI.Get().InitOK)
        {
            Show(false);
            m_GameInited = true;
            // Dot-separated segments are compared numerically, so "1.9" sorts before "1.10". Only a
            // lower client version starts the level download.
            if (CompareVersions(LoginData.clientResVersion,
                                LoginData.remoteResVersion) < 0)
            {
                Debug.Log(LoginData.clientResVersion + " " +
                                   LoginData.remoteResVersion);
                // If the remote version differs from the one recorded under remoteBegan, the
                // stored offset is reset to 0 so a partial download of another version is not
                // resumed; for the same version the download continues from the stored offset.
                if (PlayerPrefs.GetString("remoteBegan", String.Empty) !=
                    LoginData.remoteResVersion)
                {
                    PlayerPrefs.SetInt("DownloadOffset", 0);
                    PlayerPrefs.SetString("remoteBegan",
                                          LoginData.remoteResVersion);
                }
                Get().Lanch2(false);
            }
            else
            {
                GameMain.m_sGameMain.Init();
                GameInitManager.Get().Load();
            }
        }
    }

    /// <summary>
    /// Records completion, resets the level offset and adopts the remote version as the client
    /// version before hiding the board.
    /// </summary>
    public void netFileUpdateFinish()
    {
        PlayerPrefs.SetInt("DownloadComplete", 1);
        PlayerPrefs.SetInt("DownloadOffset", 0);
        PlayerPrefs.SetString("clientResVersion", LoginData.remoteResVersion);
        Show(false);

        switch ((DownType)DownloadGameLevelDataBoardManager.Get().showType)
        {
            case DownType.GameLogining:
                GameMain.m_sGameMain.Init();
                GameInitManager.Get().Load();
                break;
            default:
                // DownloadComplete was set to 1 at the start of this method, so in this branch the
                // finish message is sent.
                if (UnityEngine.PlayerPrefs.GetInt("DownloadComplete", 0) == 1)
                {
                    SendNM_DOWNLOAD_APP_FINISH msg = new SendNM_DOWNLOAD_APP_FINISH();
                    msg.Send();
                    Debug.Log("Finsh send");
                }
                SendNM_DOWNLOAD_APP_LOADSCENESTATE msgScreen = new SendNM_DOWNLOAD_APP_LOADSCENESTATE();
                msgScreen.roleid = GameMain.m_sGameMain.m_Me.GetGUID();
                msgScreen.isCompleted = (byte)UnityEngine.PlayerPrefs.GetInt("DownloadComplete", 0);
                msgScreen.Send();

                // The callback runs once and is then cleared, so a later completion does not call
                // it again.
                if (resourceFinishUpdateFunc != null)
                {
                    resourceFinishUpdateFunc();
                    resourceFinishUpdateFunc = null;
                }
                break;
        }
    }

    public void SetProgress(float value)
    {
        // Clamped to 0..1, then truncated for the label: 0.876 shows "87%". Missing labels or bar
        // end the update early, skipping the runner.
        value = Mathf.Clamp01(value);
        if (m_board == null)
        {
            return;
        }



        if (m_board.m_FilePercent == null)
        {
            return;
        }
        m_board.m_FilePercent.text = ((int)(value * 100)).ToString() + "%";

        if (m_board.m_ProgressBar == null)
        {
            return;
        }

        m_board.m_ProgressBar.fillAmount = value;
        SetRunBoyProgress(value);

    }

    /// <summary>
    /// The board is requested once, with LazyShow as the callback that receives isShow after
    /// loading.
    /// </summary>
    public override void Show(bool isShow)
    {

        if (isShow && switchMgr == 0)
        {
            GameClient.bLoading = false;
        }

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, LazyShow, isShow);

        }
        if (m_board != null)
        {
            m_board.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                //从跑马灯回来 再显示进度条
                m_board.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Runs when the board has loaded: applies the requested visibility, resets the labels to "0%"
    /// and "0M" and hides the speed display.
    /// </summary>
    private void LazyShow(bool isShow)
    {
        m_board.gameObject.SetActiveRecursively(isShow);
        m_board.m_FilePercent.text = "0%";
        m_board.m_FileSize.text = "0M";
        setDownloadSpeedVisible(false);

        if (isShow && switchMgr == 0)
        {
            GameClient.bLoading = false;
        }

    }

    public void SetRunBoyProgress(float value)
    {
        if (m_board.m_RunBoy == null)
        {
            return;
        }

        // Maps progress 0..1 to an x position from -300 to 300; 0.25 gives -150.
        int v = (int)Mathf.Lerp(-300.0f, 300.0f, value);
        Vector3 newLocalPos = m_board.m_RunBoy.cachedTransform.localPosition;
        newLocalPos.x = v;
        m_board.m_RunBoy.cachedTransform.localPosition = newLocalPos;

        // The sprite animation starts only once per reset of m_AnimStarted; exactly 1.0 progress
        // stops every coroutine on the board, including it.
        if (!m_AnimStarted)
        {
            m_board.StartCoroutine(StartRunBoyAnimation(0.2f));
            m_AnimStarted = true;
        }

        if (value == 1.0f)
        {
            m_board.StopAllCoroutines();
        }
    }

    public void SetDownloadSize(long size)
    {
        if (m_board != null && m_board.m_FileSize != null)
        {
            // Bytes are shown as whole megabytes, truncated: 5,500,000 bytes is about 5.24 MB and
            // shows "5M".
            m_board.m_FileSize.text = (int)(size / 1024.0f / 1024.0f) + "M";
        }
    }

    public void SetDownloadSpeed(long bytes)
    {
        if (m_board != null && m_board.m_FileSize != null)
        {
            // Integer division gives whole kilobytes; anything above 9999 KB shows the fixed text
            // "10000..".
            long kbSpeed = bytes / 1024;
            if (kbSpeed > 9999)
                m_board.m_DownloadSpeed.text = "10000..";
            else
                m_board.m_DownloadSpeed.text = "" + kbSpeed;
        }
    }

    /// <summary>
    /// Loops forever, switching the runner sprite between "1" and "2" every interval seconds; only
    /// StopAllCoroutines on the board ends it.
    /// </summary>
    public IEnumerator StartRunBoyAnimation(float interval)
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            if (m_board.m_RunBoy.spriteName == "1")
            {
                m_board.m_RunBoy.spriteName = "2";
            }
            else
            {
                m_board.m_RunBoy.spriteName = "1";
            }
        }
    }

    public void setDownloadSpeedVisible(bool value)
    {
        if (m_board != null)
        {
            m_board.downloadTS.gameObject.SetActiveRecursively(value);
        }
    }

    /// <summary>
    /// Replaces each "XXXXX" in the table URL with the segment path, a slash and the version
    /// without dots; version "1.2.3" with segment path "cfg" gives "cfg/123".
    /// </summary>
    public String getURL()
    {
        string url = LoginData.tableupdateurl.Replace("XXXXX", LoginData.clientcfgsegpath + "/" + LoginData.clientVersionString.Replace(".", ""));
        return url;
    }

    /// <summary>
    /// Same substitution as getURL, applied to the level resource URL.
    /// </summary>
    public string getLevelURL()
    {
        string url = LoginData.resupdateurl.Replace("XXXXX", LoginData.clientcfgsegpath + "/" + LoginData.clientVersionString.Replace(".", ""));
        return url;
    }

    /// <summary>
    /// Same substitution as getURL, applied to the large resource URL.
    /// </summary>
    public string getModelURL()
    {
        string url = LoginData.largeresupdateurl.Replace("XXXXX", LoginData.clientcfgsegpath + "/" + LoginData.clientVersionString.Replace(".", ""));
        return url;
    }

    /// <summary>
    /// Missing segments count as "0", so "1.2" equals "1.2.0"; a pair of segments that are not both
    /// numbers is compared as case-insensitive text. A null argument falls back to String.Compare,
    /// where null sorts before any string.
    /// </summary>
    private static int CompareVersions(string a, string b)
    {
        if (a == null || b == null)
            return String.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        string[] pa = a.Split('.');
        string[] pb = b.Split('.');
        for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
        {
            string sa = i < pa.Length ? pa[i] : "0";
            string sb = i < pb.Length ? pb[i] : "0";
            int na, nb, c;
            if (int.TryParse(sa, out na) && int.TryParse(sb, out nb))
                c = na.CompareTo(nb);
            else
                c = String.Compare(sa, sb, StringComparison.OrdinalIgnoreCase);
            if (c != 0)
                return c;
        }
        return 0;
    }

    public static float GetClientVersion()
    {
        // The version is stored as a float and reads 0 when never saved.
        return PlayerPrefs.GetFloat("ClientVersion", 0);
    }

    public static void SetClientVersion(float ver)
    {
        PlayerPrefs.SetFloat("ClientVersion", ver);
    }

    public static void SetOffset(int offset)
    {
        PlayerPrefs.SetInt("DownloadOffset", offset);
    }

    public static int GetOffset()
    {
        // Reads 0 when the key has never been set.
        return PlayerPrefs.GetInt("DownloadOffset");
    }

    public static void SetOffsetLarge(int offset)
    {
        PlayerPrefs.SetInt("DownloadOffsetLarge", offset);
    }

    public static int GetOffsetLarge()
    {
        return PlayerPrefs.GetInt("DownloadOffsetLarge");
    }

    /// <summary>
    /// Shows a popup that blocks other operations, with one centred button wired to
    /// showTimeOutBack.
    /// </summary>
    private void showTimeOut()
    {
        showTimeoutDialog = true;
        Deploy dely = new Deploy();
        dely.m_bIsFoibidOtherOperate = true;
        dely.m_needCenterBtn = true;
        dely.m_sCenterNotice = StringsinCode.str41;
        dely.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        dely.m_sButText1 = StringsinCode.str42;
        dely.m_Function1 = new Func1(showTimeOutBack);
        Popbox1Manager.Get().Show(dely, true);
    }

    /// <summary>
    /// Discards the timed-out downloader, starts the table download again from a new one, and
    /// clears the flag so updateMgr resumes polling on the next frame.
    /// </summary>
    private void showTimeOutBack(bool b)
    {

        mgr.Dispose();
        mgr = new SimpleNetUpdateManager(getURL(), Util.GetDocumentsPath());
        showTimeoutDialog = false;
        Debug.Log("TimeOut table!");
    }
}
