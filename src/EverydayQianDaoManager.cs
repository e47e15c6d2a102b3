/*
 * Manages the daily sign-in board and holds its QianDaoData. Each open resets the board and sends
 * a request for sign-in info. Closing the board at newcomer-guide index 13 with the recruit flag
 * set moves the guide on. IsCanSignOrGetAwrad uses the stored server time and award states to say
 * whether anything is left to claim.
 */
using System;
using UnityEngine;

public class EverydayQianDaoManager : UIBase
{
	//界面对象
	public EverydayQianDaoBoard m_Board;

	public QianDaoData m_Data;
	
	//内部对象
	private static EverydayQianDaoManager m_Mgr;

	//获得公共接口
	public static EverydayQianDaoManager Get ()
	{
		if (m_Mgr == null)
		{
			m_Mgr = new EverydayQianDaoManager ();
			m_Mgr.Init ();
		}
		
		return m_Mgr;
	}
	
	/// <summary>
	/// Private, so instances come only from Get.
	/// </summary>
	private EverydayQianDaoManager ()
	{}
	
	public override void Init ()
	{
		m_Name = "EverydayQianDaoManager";
		m_SrcName = "EverydayQianDaoBoard";
		m_Data=new QianDaoData();

        // Gives the time field a value in the month/day/year form that IsCanSignOrGetAwrad parses
        // with the invariant culture.
        m_Data.m_sServerTime = "6/19/2014 00:00:00";
        m_Data.m_i64Flag = 585;

		new PriorityUI (this, PriorityType.PRIOR_QIANDAO, WeightType.WEIGHT_ONE, true);
	}
	
	public override void Show (bool isShow)
	{
        // Only a close in this guide state clears the recruit flag, sets the fly flag and calls
        // Guide(14, 1); because the flag is cleared, later closes skip this block.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 13 && NewComerGuideManager.Get().m_IsRecritPartner == true)//新手引导中
        {
            if (isShow == false)
            {
                NewComerGuideManager.Get().m_IsFlyRecritPartner = true;
                NewComerGuideManager.Get().m_IsRecritPartner = false;
                NewComerGuideManager.Get().Guide(14, 1);
            }
        }

		PrioritySet (isShow);
		if (!m_is_SendLoad)
		{
			this.m_is_SendLoad = true;
			EUI.Get ().Load (m_SrcName);		
		}
		
		if (m_Board != null)
		{
            // SetActive is called only when the state would actually change.
            if (isShow != m_Board.gameObject.activeSelf)
            {
                m_Board.gameObject.SetActive(isShow);
            }

			if (isShow)
			{
				m_Board.Reset ();

				SendApplyQianDaoInfoMsg msg = new SendApplyQianDaoInfoMsg ();
				msg.Send ();
			}
		}
	}

	public void UpdateAllDate()
	{
        if (m_Board != null)
        {
            m_Board.UpdateAllDate();
        }
	}

	public bool IsCanSignOrGetAwrad()
	{
		// Parse throws if the stored string is not in a form the invariant culture can read.
		DateTime currTime = DateTime.Parse (m_Data.m_sServerTime, System.Globalization.CultureInfo.InvariantCulture);
		// An unsigned current day returns true at once; otherwise the method returns true on the
		// first award slot in the can-get state, and false if none is.
		if(!EverydayQianDaoBoard.IsYiQianDao(currTime.Day))
		{
			return true;
		}

		for(int i = 0;i < m_Data.m_GetAward.Length;++i)
		{
			if(m_Data.m_GetAward[i] == (byte)QianDaoState.enum_CanGet)
			{
				return true;
			}
		}
		return false;
	}
}

public class QianDaoData
{
	public string m_sServerTime;      // 签到时间
	public long   m_i64Flag;          // 当月签到状态

	//七日签到状态
	public byte[] m_GetAward = new byte[5];  //奖励状态byte 0-不能领取 1-已领 2-可领

    public byte[] m_JieRiGetAward = new byte[5];  //节日奖励状态byte 0-不能领取 1-已领 2-可领
}
