/*
 * Shows progress for a file download and keeps its resume state in PlayerPrefs. Lanch2 resets the
 * board and replaces any earlier NetUpdateManagerOBB with one built from the saved offset. It then
 * runs the size check and the update on a separate thread, which feeds progress, size and speed
 * back through the public setters. netFileUpdateFinish records completion, zeroes the offset and
 * swaps the board for a success tip. A runner sprite moves with progress and flips frames in a
 * coroutine started on the first progress update.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class DownLoadObbManager : UIBase
{
	public DownLoadObbBoard m_board;

    private ETimer m_Timer;

	private bool m_AnimStarted = false;

	private Lanch m_Lanch;

	private bool m_UpdateCompleted = false;

	private bool m_BeginLanch = false;

	private NetUpdateManagerOBB netMgr = null;

	private bool m_GameInited = false;

    private UnityThreading.ActionThread thread = null;


	private static DownLoadObbManager m_Instance = null;

	public static DownLoadObbManager Get ()
	{
        if (m_Instance == null)
		{
			m_Instance = new DownLoadObbManager ();
			m_Instance.Init ();
		}

        return m_Instance;
	}

	public override void Init ()
	{
		m_Name = "DownLoadObbManager";
		m_SrcName = "DownLoadObbBoard";
	}

	public void Lanch2 ()
	{
		ObbTishiManager.Get ().ShowByType (false, ObbTishiBoard.eTYPE.LoadObbOk);
		// Cleared so that the first progress update of this run starts the frame animation again.
		m_AnimStarted = false;
		Show (true);

		// Any earlier manager is destroyed first, so only one worker is referenced at a time.
		if(netMgr != null)
		{
			netMgr.Destroy ();
			netMgr = null;
		}

		// The offset read from PlayerPrefs is 0 if it was never saved, and netFileUpdateFinish
		// sets it back to 0.
		netMgr = new NetUpdateManagerOBB (CheckObb.m_ObbdownLoadURL, DownLoadObbManager.GetOffset (), CheckObb.m_ObbPath);

        // The lambda captures this local rather than the field, so it keeps working on this worker
        // even if netMgr is later replaced or nulled.
        NetUpdateManagerOBB worker = netMgr;
        thread = UnityThreadHelper.CreateThread(() =>
            {
                worker.initObbSize();
                worker.ObbUpdate();
            }
        ); 
	}

	public void netFileUpdateFinish()
	{
		SetDownLoadComplete (1);
		SetOffset (0);
		Show (false);
		ObbTishiManager.Get ().ShowByType (true, ObbTishiBoard.eTYPE.LoadObbOk);
	}

	public void SetProgress (float value)
	{
		// Clamped to 0..1, then truncated for the label: 0.456 shows 45%. Each later step returns
		// early if its widget is missing.
		value = Mathf.Clamp01 (value);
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
		SetRunBoyProgress (value);
	}
	
	public override void Show (bool isShow)
	{
		if (isShow) 
		{
			GameObject plane = GameObject.Find("Plane");
			if(plane != null)
			{
				plane.gameObject.active = false;
			}
		}

		LazyShow (isShow);
		if (m_board != null)
		{
			m_board.gameObject.SetActiveRecursively (isShow);

			if (isShow)
			{
				m_board.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// On both open and close, resets the labels to 0% and 0M and hides the speed display.
	/// </summary>
	private void LazyShow(bool isShow)
	{
		m_board.gameObject.SetActiveRecursively (isShow);
		m_board.m_FilePercent.text = "0%";
		m_board.m_FileSize.text = "0M";
		setDownloadSpeedVisible (false);
		if (isShow) 
		{
			GameObject plane = GameObject.Find("Plane");
			if(plane != null)
			{
				plane.gameObject.active = false;
			}
		}
	}

	public void SetRunBoyProgress (float value)
	{
		if (m_board.m_RunBoy == null)
		{
			return;
		}

        // Maps 0..1 onto x from -300 to 300: 0.5 puts the runner at 0, and 1 puts it at 300.
        int localPosX = (int)Mathf.Lerp(
            -300f,
            300f,
            value);

		Vector3 pos = m_board.m_RunBoy.cachedTransform.localPosition;
		pos.x = localPosX;
		m_board.m_RunBoy.cachedTransform.localPosition = pos;

		if (!m_AnimStarted) 
		{
			m_board.StartCoroutine(StartRunBoyAnimation(0.2f));
			m_AnimStarted = true;
		}
		
		// At exactly 1, every coroutine on the board stops, which ends the frame flipping.
		if (value == 1)
		{
			m_board.StopAllCoroutines();
		}
	}

	public void SetDownloadSize(long size)
	{
		if (m_board != null && m_board.m_FileSize != null)
		{
			// Bytes to whole megabytes, truncated: 5,500,000 bytes shows 5M.
			m_board.m_FileSize.text = (int)(size / 1024.0f / 1024.0f) + "M";
		}
	}

	public void SetDownloadSpeed(long bytes)
	{
        if (m_board != null && m_board.m_FileSize != null)
        {
            //kb/s
            long speed = bytes / 1024; 

            if (speed > 9999)
            {
                m_board.m_DownloadSpeed.text = "10000..";
            }
            else
            {
                m_board.m_DownloadSpeed.text = speed.ToString();
            }
        }
	}

	public IEnumerator StartRunBoyAnimation (float interval)
	{
		// Loops until stopped, swapping frames "1" and "2" each interval; any other sprite name
		// becomes "1".
		while (true)
		{
			yield return new WaitForSeconds(interval);

            if(m_board.m_RunBoy.spriteName == "1")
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

	public static void SetOffset(int offset)
	{
		// These keys persist across launches; PlayerPrefs returns 0, or an empty string, for a key
		// never written.
		PlayerPrefs.SetInt ("ObbDownloadOffset", offset);
	}

	public static int GetOffset()
	{
		return PlayerPrefs.GetInt("ObbDownloadOffset");
	}

	public static void SetDownLoadComplete(int complete)
	{
		PlayerPrefs.SetInt ("ObbDownloadComplete", complete);
	}
	
	public static int GetDownLoadComplete()
	{
		return PlayerPrefs.GetInt("ObbDownloadComplete");
	}
	
	public static void SetMD5(string md5)
	{
		PlayerPrefs.SetString("ObbMD5", md5);
	}
	
	public static string GetMD5()
	{
		return PlayerPrefs.GetString("ObbMD5");
	}
}
