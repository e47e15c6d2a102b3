/*
 * Drives the single-challenge board. A lazily created singleton loads the board once, and each
 * deferring Show* method either forwards to a sub-panel of m_Board or, while the board is missing,
 * stores itself (or LoadOk) in m_Func and calls Show(false) to start the load. The counters
 * m_iCurMeCnt and m_iCurEnemyCnt feed the summon panel's score. EnterCD queues a countdown that
 * starts once that panel is ready.
 */
using UnityEngine;

public class ChallengeSingleManager : UIBase
{
	private static ChallengeSingleManager m_Manager = null;

	public ChallengeSingleBoard m_Board;

	/// <summary>
	/// Callback handed to EUI.Load. It only reaches the loader on the first Show call, because
	/// m_is_SendLoad blocks every later load.
	/// </summary>
	private EUISectionFunc m_Func;
	
	/// <summary>
	/// Kept for LoadOk, which replays a tip request made before the board existed.
	/// </summary>
	private long m_guid;
	private string m_tzName;
	
	public int m_iCurMeCnt;
	public int m_iCurEnemyCnt;
	
	private int enemyTotalCnt = 1;
	/// <summary>
	/// The player plus the arranged partners, so with 2 partners this is 3.
	/// </summary>
	public int MeTotalCnt
	{
		get { return GameMain.m_sGameMain.m_Me.m_Data.ArrangePartnerCnt+1; }
	}
	public int m_iEnemyTotalCnt
	{
		get { return this.enemyTotalCnt; }
		// Setting the total also resets the current enemy count to it; setting 4 gives 4 of 4.
		set { this.m_iCurEnemyCnt = this.enemyTotalCnt = value; }		
	}
	
	private int m_cd;

	public ChallengeSingleManager()
	{}

	public static ChallengeSingleManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new ChallengeSingleManager();
			m_Manager.Init();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "ChallengeSingleManager";
		m_SrcName = "ChallengeSingleBoard";
		
		PriorityUI m_Pri = new PriorityUI(this, PriorityType.PRIOR_CHALLENGESINGLE, WeightType.WEIGHT_ONE, false);
	}
	
	public void ResetCnt()
	{
		// Resets the enemy side to one and the player side to the full team size from MeTotalCnt.
		m_iEnemyTotalCnt = 1;
		m_iCurMeCnt = MeTotalCnt;
	}

	public override void Show(bool isShow)
	{
		PrioritySet( isShow );

		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI eui = EUI.Get();
			eui.Load(m_SrcName,m_Func,true);
		}

		if (m_Board != null)
		{
			m_Board.gameObject.SetActiveRecursively(isShow);
			if (m_Board.m_TZZhaoHuan != null)
			{
				// The summon panel's own Show is called too, so it follows the board's visibility.
				m_Board.m_TZZhaoHuan.Show(isShow);
			}
		}
		
	}
	
	private void LoadOk(bool iss)
	{
		// Always shows the tip, using the guid and name saved when the request was deferred. The
		// bool passed in is ignored.
		ShowTZTiShi(true,m_guid,m_tzName);
	}

	public void ShowDingXiang(bool isShow)
	{	
		if (m_Board == null)
		{
			// The board is not loaded yet. This method becomes the load callback, and Show(false)
			// starts the load without displaying anything.
			m_Func = new EUISectionFunc(ShowDingXiang);
			Show(false);
		}
		else
		{
			if (m_Board.m_TZDingXiang != null)
			{
				if (isShow)
				{
					// Showing activates the whole board, but hiding only hides this panel and
					// leaves the board active.
					m_Board.gameObject.SetActive(true);
				}		
				m_Board.m_TZDingXiang.Show(isShow);
			}
		}
	}
	public void ShowTZTiShi(bool isShow,long guid,string tzName)
	{
		if (m_Board == null)
		{
			m_guid = guid;
			m_tzName = tzName;
			m_Func = new EUISectionFunc(LoadOk);
			Show(false);
		}
		else
		{
			if (m_Board.m_TZTishi != null)
			{
				if (isShow)
				{
					m_Board.gameObject.SetActive(true);
				}		
				m_Board.m_TZTishi.Show(isShow,guid,tzName);
			}
		}
	}

	public void ShowTZOver(bool isShow,int type,int money)
	{
		// Unlike the other panels, the result panel is never deferred: with no board loaded, the
		// call does nothing.
		if (m_Board != null && m_Board.m_TZOver != null)
		{
			if (isShow)
			{
				m_Board.gameObject.SetActive(true);
			}
			m_Board.m_TZOver.Show(isShow,type,money);
		}
	}

	public void ShowTZhaoHuan(bool isShow)
	{
		if (m_Board == null)
		{
			m_Func = new EUISectionFunc(ShowTZhaoHuan);
			Show(false);
		}
		else
		{
			if (m_Board.m_TZZhaoHuan != null)
			{
				if (isShow)
				{
					m_Board.gameObject.SetActive(true);
				}
				m_Board.m_TZZhaoHuan.Show(isShow);
			}
		}
	}

	public void SetScore()
	{
		if (m_Board != null && m_Board.m_TZZhaoHuan != null)
		{
			m_Board.m_TZZhaoHuan.Score(m_iCurMeCnt,m_iCurEnemyCnt);
		}
	}

	public void EnterCD(int cd)
	{
		m_cd = cd;
		// The countdown runs through a deferred load command. LoadTZZhaoHuan returns false until
		// the board is active and the summon panel exists, which showing the summon panel sees to.
		ShowTZhaoHuan(true);
		new LoadCommond(new LoadFunc(LoadTZZhaoHuan));
	}

	private bool LoadTZZhaoHuan()
	{
		if (m_Board == null || !m_Board.gameObject.active || m_Board.m_TZZhaoHuan == null)
		{
			return false;
		}
		// The shared ChallengeZhaoHuan.m_bChallengeing flag is raised only here, once the
		// countdown has actually begun.
		m_Board.m_TZZhaoHuan.CDBegin(m_cd);
		ChallengeZhaoHuan.m_bChallengeing = true;
		return true;
	}
}
