/*
 * Drives the sky activity cover panel through a singleton that Get creates and initialises on
 * first use. Init reads the sign-up level and the two sign-up costs from globalconf and starts the
 * countdown timer. Update counts m_Data.m_remainTime down tick by tick and calls
 * MainManager.SetSky at fixed points, while ShowTime tells callers when the remaining time should
 * be displayed. Show requests the board asset once and, after it exists, toggles it in cover or
 * non-cover mode by m_tag. SignUp checks level and map before sending the enter message, and
 * UpdateCurrentFame pushes the fame value to this board and to the shop and state managers.
 */
using System;
using UnityEngine;

public class SkyActivityCoverManager : UIBase
{
	private static SkyActivityCoverManager m_Manager;//创建天空活动封面管理类
	public SkyActivityCoverBoard m_coverBoard;
	public SkyActivityData m_Data;
	public SkyActivityTag m_tag;
	
	private ETimer m_eTimer = new ETimer();
	/// <summary>
	/// Interval handed to m_eTimer.TimePass; each time it reports the interval has passed,
	/// m_remainTime drops by one.
	/// </summary>
	private float refreshinterval = 1f;
	/// <summary>
	/// Init runs only on the first call, so the globalconf values are read once and every later
	/// caller shares the same m_Data.
	/// </summary>
	public static SkyActivityCoverManager Get()  //声明Get()方法
	{
		if (m_Manager == null)
		{
			m_Manager = new SkyActivityCoverManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()  //重写Init()方法
	{
		m_Name = "SkyActivityCoverManager";
		m_SrcName = "SkyActivityCoverBoard";
		
		m_Data = new SkyActivityData();
		m_Data.m_signupLevel = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianGongLvLimit","Value"));
		// The item cost comes from the Description column of the same globalconf row whose Value
		// column holds the yuanbao cost on the next line.
		m_Data.m_costItem = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianChuanLingPrice","Description"));
		m_Data.m_costItemYB = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianChuanLingPrice","Value"));
		m_eTimer.Start();
	}
	
	public override void Show(bool isShow)//重写Show()方法
	{
		PrioritySet(isShow);
		// The load is requested only once; until the board has loaded, m_coverBoard stays null and
		// the rest of Show does nothing.
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if( m_coverBoard != null)
		{
			m_coverBoard.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				if(m_tag == SkyActivityTag.COVER)
				{
					m_coverBoard.ShowSkyCoverBoard(true);
				}
				else
				{
					m_coverBoard.ShowSkyCoverBoard(false);
				}
				
			}
		}
	}
	
	public override void Update()
	{
		if(m_Data.m_remainTime > 0)
		{
			if(m_eTimer.TimePass(refreshinterval))
			{
				// Example with m_timetype 0: 601 ticks down to 600 and SetSky runs on that tick
				// only, since later ticks fall below 600.
				m_Data.m_remainTime--;
				if(m_Data.m_remainTime == 600 && m_Data.m_timetype == 0)//10'
				{
					MainManager.Get().SetSky();
				}
			}
		}
		else
		{
			// Once time has run out, a type 1 activity calls SetSky once for each time b_skyClick
			// is set, because the flag is cleared first; the reset to 0 also turns any negative
			// value into zero.
			if(m_Data.m_timetype == 1 && MainManager.Get().b_skyClick)
			{
				MainManager.Get().b_skyClick = false;
				MainManager.Get().SetSky();
			}
			m_Data.m_remainTime = 0;
		}
	}
	/// <summary>
	/// 更新显示剩余时间
	/// </summary>
	public void UpdateRemainTime()
	{
		if(m_coverBoard != null)
		{
			m_coverBoard.UpdateRemainTimeUI();
		}
	}
	/// <summary>
	/// 点击报名处理
	/// </summary>
	public void SignUp()
	{
		if(GameMain.m_sGameMain.m_Me.GetLevel() < m_Data.m_signupLevel)
		{
			// Text 12536 is formatted with the required level, and sign-up stops there.
			ScreenFlowWordMgr.Get().Add(String.Format(GameUI.Get().GetDicText(12536),m_Data.m_signupLevel), 0);
			return;
		}
		
		// Sign-up is refused while the player is already on a sky map.
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(12537);
			return;
		}
		SendSignUpMsg();
	}
	
	private void CostYuanBao(bool b = false)
	{
		// The sign-up message goes out only when the player's yuanbao covers m_costItemYB;
		// otherwise only the shortage notice is shown.
		if(GameMain.m_sGameMain.m_Me.GetYuanBao() < m_Data.m_costItemYB)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else
		{
			SendSignUpMsg();
		}
	}
	
	private void SendSignUpMsg()
	{
		SendSkyEnterMsg msg = new SendSkyEnterMsg();
		msg.Send();
	}
	
	public void ShowSkyCoverBoard(bool isshow)
	{
		if(m_coverBoard != null)
		{
			m_coverBoard.ShowSkyCoverBoard(isshow);
		}
	}
	/// <summary>
	/// 更新当前魂爵位
	/// </summary>
	public void UpdateCurrentFame()
	{
		if(m_coverBoard != null)
		{
			// The fame number is written into the board's time label, and the shop and state
			// managers are refreshed next; their Get calls create them if they do not yet exist.
			m_coverBoard.m_timeLabel.text = GetFameString();
		}
		SkyShopManager.Get().UpdateCurrentFame();
		SkyStateManager.Get().UpdateCurrentFame();
	}
	/// <summary>
	/// 返回当前的爵位等级字符串
	/// </summary>
	/// <returns></returns>
	public static string GetFameString()
	{
		return (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame).ToString();
	}

	public bool ShowTime()
	{
		// Example: type 0 at 700 gives false and at 600 gives true; type 1 gives true for any
		// remaining time above zero.
		if((m_Data.m_remainTime <= 600 && m_Data.m_timetype == 0) || (m_Data.m_remainTime > 0 && m_Data.m_timetype == 1))
		{
			return true;
		}
		return false;
	}
}
