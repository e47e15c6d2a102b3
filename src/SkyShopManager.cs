/*
 * Manages the sky shop board and two purchase-limit dictionaries keyed by row number in the
 * tiangong table. Init fills m_UpperLimitDic from each row's quota column and copies the same
 * values into m_PerLimitDic. Each time the board is shown, Clear restores the per-player limits to
 * the full quotas and resets the UI, and only then is a limit request sent for the player's GUID.
 * UpdateView and UpdateCurrentFame refresh item counts and the fame texts on the board once it has
 * loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 天空商店历练管理类
/// </summary>
public class SkyShopManager : UIBase
{
	private static SkyShopManager m_Manager;
	public SkyShopBoard m_skyShopBoard;
	public Dictionary<int,int> m_PerLimitDic = new Dictionary<int,int>();//每人购买限额字典
	private Table m_shopTable;
	public Dictionary<int,int> m_UpperLimitDic = new Dictionary<int, int>();//总购买限额字典
	public static SkyShopManager Get()  //声明Get()方法
	{
		if (m_Manager == null)
		{
			m_Manager = new SkyShopManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	public override void Init()
	{
		m_Name = "SkyShopManager";
		m_SrcName = "SkyShopBoard";
 		
		m_shopTable = TableManager.Get().GetTableFrom("tiangong");
		// Rows are read by the keys "1" through GetIniCount(); with three rows the keys are 1, 2
		// and 3, and Dictionary.Add would throw on a repeated key, so Init must run only once.
		for(int i = 1;i < m_shopTable.GetIniCount() + 1; i++)
		{
			m_UpperLimitDic.Add(i,Convert.ToInt32(m_shopTable.GetIniData(i.ToString(),"quota")));
			m_PerLimitDic.Add(i,m_UpperLimitDic[i]);
		}
	}
	/// <summary>
	/// 显示方法
	/// </summary>
	/// <param name="isShow"></param>
	public override void Show(bool isShow)
	{
		//新人引导控制
		if(!isShow && GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == (int)GuideStepCondition.GetSkyExpGuide)
		{
			NewComerGuideManager.Get().Show(false);
		}
	 	// Unlike the cover manager, the asset is requested only when showing.
	 	if(!m_is_SendLoad && isShow)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		PrioritySet(isShow);
		if( m_skyShopBoard != null)
		{
			m_skyShopBoard.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// The limits are reset before the request is sent, so the board shows full quotas
				// until the reply updates them.
				Clear();
				SendSkyShopApplyLimitMsg msg = new SendSkyShopApplyLimitMsg();
				msg.roleid = GameMain.m_sGameMain.m_Me.GetGUID();
				msg.Send();
				m_skyShopBoard.InitClose();
			}
		}
	}
	/// <summary>
	/// 清除内容
	/// </summary>
	public override void Clear()
	{
		m_PerLimitDic.Clear();
		// The per-player limits are rebuilt from m_UpperLimitDic, which Init filled with the same
		// row keys.
		for(int i = 1; i < m_shopTable.GetIniCount() + 1; i++)
		{
			m_PerLimitDic.Add(i,m_UpperLimitDic[i]);
		}
		if(m_skyShopBoard != null)
		{
			m_skyShopBoard.ResetUI();
		}
	}
	/// <summary>
	/// 刷新视图
	/// </summary>
	public void UpdateView()
	{
		if(m_skyShopBoard != null)
		{
			m_skyShopBoard.UpdateItemCnt();
		}
	}
	
	public void UpdateCurrentFame()
	{
		if(m_skyShopBoard != null)
		{
			m_skyShopBoard.m_introLabel2.text = SkyActivityCoverManager.GetFameString();
			// Text 12621 is formatted with the raw fame number, and the notice colour is updated
			// afterwards.
			m_skyShopBoard.m_skyBuyNotice.m_noticeLabel.text = String.Format(GameUI.Get().GetDicText(12621),GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame);
			m_skyShopBoard.ChangeNoticeLabelColor();
		}
	}
}
