/*
 * Keeps the player's wing state for the wing panel and forwards each server-driven change to
 * WingBoard whenever that board exists. Every setter writes m_data first, so the values are kept
 * even while the board is still null. The board asset is requested on the first Show. SetLevelDan
 * and LoginPush restart m_Timer, and Update then counts m_iSurplusTime down once per elapsed
 * second, pushing the new value to the board only while it is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WingManager : UIBase
{
	private static WingManager m_Manager;

	/// <summary>
	/// Creates the singleton on first call and runs Init immediately, so the name, source asset and
	/// priority registration are set before any Show.
	/// </summary>
	public static WingManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new WingManager();
			m_Manager.Init();
		}

		return m_Manager;
	}
	
	public override void Init()
	{		
		m_Name = "WingManager";
		m_SrcName = "WingBoard";		

		// Registers this manager with the priority UI system under PRIOR_Wing; Show relies on this
		// through PrioritySet.
		new PriorityUI(this, PriorityType.PRIOR_Wing, WeightType.WEIGHT_ONE, true);
	}

	public WingBoard m_Board;
	public WingData m_data = new WingData();
	public int m_iCurSelIndex = 0;
	
	private ETimer m_Timer = new ETimer();

	public override void Clear()
	{
		base.Clear();
		m_iCurSelIndex = 0;
		m_data.Clear();
	}
	
	public override void Show(bool isShow)
	{	
		// m_is_SendLoad makes the asset load request happen only once; m_Board stays null until
		// that load has produced the board.
		PrioritySet(isShow);
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}

		if (m_Board != null)
		{
			m_Board.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				m_Board.Reset();
			}
		}
	}

	public void SetLevelDan(int LowNum, int mTotalTime, int mSurplusTime)
	{
		m_data.m_iLowCnt = LowNum;
		// m_iRateCnt and m_iTotalTime both take the total time, so after this call they start out
		// equal.
		m_data.m_iRateCnt = m_data.m_iTotalTime = mTotalTime;
		m_data.m_iSurplusTime = mSurplusTime;
		// Stop then Start restarts the one-second tick from now, so the first decrement in Update
		// comes a full second after new times arrive.
		m_Timer.Stop();
		m_Timer.Start();
		if (m_Board != null)
		{
			m_Board.SetLevelDan(LowNum);
			m_Board.SetTime(mTotalTime, mSurplusTime);
		}
	}

	public void RankUp(int bless, int wingId, byte merr)
	{
		m_data.m_iWingID = wingId;
		m_data.m_iCurBless = bless;

		if (m_Board != null)
		{
			m_Board.RankUp(bless, wingId, merr);
		}

		// The effect and the link hiding run only when merr is 0 and the local character exists;
		// any other merr only updates data and the board.
		if (merr == 0 && UICharacterManager.Get().GetMe() != null)
		{
			new ObjEffect_WingUp(UICharacterManager.Get().GetMe());

			Transform[] trans = UICharacterManager.Get().GetMe().m_DrawObj.m_Obj.GetComponentsInChildren<Transform>();
			foreach (Transform t in trans)
			{
				if(t.gameObject.name.Contains("cb_link"))
				{
					// Only the first child whose name contains "cb_link" is moved, to 100000 units
					// along local x.
					t.localPosition = new Vector3(100000, 0, 0);
					break;
				}
			}
		}
		
	}
	
	public void LevelUp(int jinduzhi, int wingLv, int m_iYuHuaDanCnt)
	{
		m_data.m_iJinDuZhi = jinduzhi;
		m_data.m_iWingLevel = wingLv;
		// The third argument is stored as m_iLowCnt, the same field SetLevelDan fills from LowNum.
		m_data.m_iLowCnt = m_iYuHuaDanCnt;
		if (m_Board != null)
		{
			m_Board.LevelUp(jinduzhi, wingLv);
		}
	}
	
	public void PartnerYuHua(int total)
	{
		m_data.m_iRateCnt = total;
		if (m_Board != null)
		{
			m_Board.SetYuHuaPartner();
		}
	}

	public override void Update()
	{
		if (m_Timer.TimePass(1.0f))
		{
			// The remaining time stops at 0 and never goes negative; the board is still refreshed
			// with 0 on later ticks.
			if (m_data.m_iSurplusTime > 0)
			{
				m_data.m_iSurplusTime --;
			}
			if (m_Board != null && m_Board.gameObject.active)
			{
				m_Board.SetTime(m_data.m_iTotalTime, m_data.m_iSurplusTime);
			}
		}
		
	}

	public void LoginPush()
	{
		// The timer is restarted only while time remains, so a zero countdown stays idle after
		// login.
		if(m_data.m_iSurplusTime > 0)
		{
			m_Timer.Stop();
			m_Timer.Start();
			if (m_Board != null && m_Board.gameObject.active)
			{
				m_Board.Reset();
			}
		}
	}
}

public class WingData
{
	public long										m_i64MasterID = 0;
	
	public int										m_iWingID = 0;
	public int 										m_iWingLevel = 0;
	public int 										m_iCurBless = 0;
	public int 										m_iJinDuZhi = 0;
	/// <summary>
	/// Defaults to 1 rather than 0, and Clear restores 1 as well.
	/// </summary>
	public int										m_iTotalTime = 1;
	public int 										m_iSurplusTime = 0;

	public int 										m_iLowCnt = 0;
	public List<int> 								m_YuHuaList = new List<int>();	
	public int 										m_iRateCnt = 0;

	public int 										m_iMaxRankLv = 0;
	public int 										m_iMaxLevel = 0;
	
	public void Clear()
	{
		m_i64MasterID = 0;
		m_iWingID = 0;
		m_iWingLevel = 0;
		m_iCurBless = 0;
		m_iJinDuZhi = 0;
		m_iTotalTime = 1;
		m_iSurplusTime = 0;
		m_iLowCnt = 0;
		// Assigns a new list instead of emptying the old one, so any reference to the previous
		// list keeps its contents.
		m_YuHuaList = new List<int>();
		m_iRateCnt = 0;		
		m_iMaxRankLv = 0;
		m_iMaxLevel = 0;
	}
}
