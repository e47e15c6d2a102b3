/*
 * Drives the wish pool scene: it loads WishPoolBroad on demand, shows it or hides it, and each
 * frame advances several timers and animations. Server-pushed progress targets are queued in
 * m_ProgressValueList. Update moves m_CurProgressValue toward the first target at 60 units per
 * second, then MoveNextValue snaps to that target, dequeues it, and may fly the reward partner
 * into the bag when the target is 100. Two countdowns, single and ten, are set as a starting value
 * and recomputed from real elapsed time. Labels, the slider and the partner head are refreshed
 * only while the PuSa panel is active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WishPoolManager : UIBase
{
	/// <summary>
	/// The page the wish pool opens on (ShowScene's showType).
	/// </summary>
	public enum WISHPOOLTYPE
	{
		GONGFENGGUANYIN = 0,
		RULAIFOLUN = 1,
		ADVANCEDWISH = 2,
	}
	/// <summary>
	/// The wish asked for. The units digit is the statue (0 GuanYin, 1 RuLai); 10 and above is a
	/// ten-wish, so DADIANGONGFENG and RULAIFOLUN are also the ten and single counts of curType.
	/// </summary>
	public enum SHANG_XIANG_TYPE
	{
		GONGFENGGUANYIN = 0,
		RULAIFOLUN = 1,
		DADIANGONGFENG = 10,
		GAOJISHANGXIANG = 11,
	}
	private static WishPoolManager m_Manager;
	public WishPoolBroad m_WishPoolBroad;
	//--------------------
	private Table m_GeneralTable;
	//--------------------
	public UILabel m_RemainTimeLabel11;
	public UILabel m_RemainTimeLabel22;
	
	public float m_SingleBeginRemainTime = 0;//开始记录时的剩余时间
	public float m_TenBeginRemainTime = 0;
	public float m_SingleStartTime = -1;//1单抽读秒的开始时间
	public float m_TenStartTime = -1;//10连抽的开始时间
	public float m_SingleRemainTime = 0;//剩余时间
	public float m_TenRemainTime = 0;

	public BagItemBroad m_RewardPartnerHead;
	public UISprite m_RewardPartnerPinjieSprite;
	public int m_RewardPartnerId = 0;

	public UILabel m_lblYuanBaoCnt;
	public UILabel m_lblXiangCnt;
	public UISlider m_SliderProgress;

	public bool	canbegin = false;

	public UILabel m_CurLingQingLabel;


	public int curType = 1;//本次抽得是10次还是1次

	public List<float> m_ProgressValueList;
	private float m_curProgressValue;
	public float m_CurProgressValue
	{
		get
		{
			return m_curProgressValue;
		}
		set
		{
			m_curProgressValue = value;
			// Values above 100 are clamped to 100, but values below 0 are kept. The slider gets
			// the value divided by 100, so 57.8 gives 0.578 and the label reads "57%"; exactly 100
			// shows dictionary text 10661 instead.
			m_curProgressValue = m_curProgressValue > 100 ? 100 : m_curProgressValue;
			if(m_SliderProgress != null)
			{
				m_SliderProgress.sliderValue = m_curProgressValue / 100;
				if(Math.Abs(100 - m_curProgressValue) == 0)
				{
					m_CurLingQingLabel.text = GameUI.Get().GetDicText(10661);
				}
				else
				{
					m_CurLingQingLabel.text = Math.Floor(m_curProgressValue) + "%";
				}
			}
		}
	}

	public float m_beginTime = -1;

	/// <summary>
	/// Creates the instance on first call without running Init, so m_ProgressValueList and
	/// m_GeneralTable stay null until Init is called.
	/// </summary>
	public static WishPoolManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new WishPoolManager();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		//刷新场景光线强度
		RenderSettings.ambientLight = Color.white;

		m_Name = "WishPoolManager";
		m_SrcName = "WishPoolBroad";
		m_ProgressValueList = new List<float>();
		//取数据
		m_GeneralTable = TableManager.Get().GetTableFrom("general_main");

		new PriorityUI(this, PriorityType.PRIOR_DONGTIAN,WeightType.WEIGHT_ONE,true);
	}
	
	public void ShowScene(bool isShow, byte showType = 0)
	{
		// The page type is stored in a static field on WishPoolBroad before Show runs, so the
		// board can read it when it initializes the scene.
		WishPoolBroad.m_ShowType = showType;
		
		Show(isShow);
	}
	
	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_WishPoolBroad != null)
		{
			if(isShow)
			{
				//开启场景切换:关闭手指点击机制
				UnityEngine.Input.multiTouchEnabled = false;
				
				m_WishPoolBroad.InitMainScene();
				UpdateYuanBao();
			}
			else
			{
				//关闭场景切换:开启手指点击机制
				UnityEngine.Input.multiTouchEnabled = true;
				// The whole hierarchy is deactivated, then only the root object is reactivated, so
				// the root stays active while its children are hidden.
				m_WishPoolBroad.gameObject.SetActiveRecursively(isShow);
				m_WishPoolBroad.gameObject.active = true;
			}
			// Clears the board's busy flag on both show and hide.
			m_WishPoolBroad.busy = false;
		}
	}
	
	public override void Show()
	{
		if(m_WishPoolBroad == null)
		{
			Show(true);
		}else
		{
			// Toggles visibility from the board's current active state; with no board yet it
			// simply asks to show.
			bool showStatus = m_WishPoolBroad.gameObject.active;
			Show(!showStatus);
		}
	}
	
	public string GetQuaColor(int partnerId)
	{
		// Reads the "rank" column of the general_main row keyed by the partner id and converts it
		// to Int16, which is then used as an eITEMQUALITY value for the color lookup.
		int quality = Convert.ToInt16(m_GeneralTable.GetIniData(partnerId.ToString(), "rank"));
		string color = Item.GetQualityColor((eITEMQUALITY)quality);
		return color;
	}

	public override void Update()
	{
		// m_beginTime acts as a 6-second real-time timer that is idle at -1; it only advances
		// while m_BoxHuoBan is enabled, and when it fires it clears the model data and goes idle
		// again.
		if(m_beginTime != -1 && m_WishPoolBroad != null && m_WishPoolBroad.m_BoxHuoBan.enabled)
		{
			if( Time.realtimeSinceStartup - m_beginTime >= 6f)
			{
				m_beginTime = -1;
				m_WishPoolBroad.ClearModelData();
			}

		}
		
		//这几个方法之中都带有if判断是否处于界息面中--防止增加额外开销
		UpdateBroadTime();
		UpdateTenTime();
		UpdateSingleTime();
		UpdateLingQiValue();
		
		UpdatePartnerHeadState();
	}
	
	//---------------------------------------
	private void UpdateSingleTime()
	{
		if(m_SingleRemainTime > 0)
		{
			// The start time is captured on the first frame after SetSingleRemainTime, which
			// resets it to -1. For example, setting 30 gives a remaining time of 25 after 5 real
			// seconds. Once the value reaches 0 or less, the countdown stops updating and the
			// sentinel returns.
			if (m_SingleStartTime == -1)
			{
				m_SingleStartTime = Time.realtimeSinceStartup;	
			}
			m_SingleRemainTime = m_SingleBeginRemainTime - (Time.realtimeSinceStartup - m_SingleStartTime);	
		}
		else
		{
			m_SingleStartTime = -1;
		}
	}
	/// <summary>
	/// Sets both the displayed remaining time and the base that UpdateSingleTime subtracts elapsed
	/// time from.
	/// </summary>
	public void SetSingleRemainTime(float time)
	{
		m_SingleRemainTime = time;
		m_SingleBeginRemainTime = time;
		m_SingleStartTime = -1;
	}
	
	private void UpdateTenTime()
	{
		if(m_TenRemainTime > 0)
		{
			if (m_TenStartTime == -1)
			{
				m_TenStartTime = Time.realtimeSinceStartup;	
			}
			// Works the same as the single countdown, using the ten-wish fields.
			m_TenRemainTime = m_TenBeginRemainTime - (Time.realtimeSinceStartup - m_TenStartTime);	
		}
		else
		{
			m_TenStartTime = -1;
		}
	}
	public void SetTenRemainTime(float time)
	{
		m_TenRemainTime = time;
		m_TenBeginRemainTime = time;
		m_TenStartTime = -1;
	}
	
	private void UpdateBroadTime()
	{
		if(m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
		{
			if(m_SingleRemainTime > 0)
			{
				// The remaining seconds are cast to int before multiplying by 1000, so 12.7
				// becomes 12000 milliseconds.
				m_RemainTimeLabel11.text = string.Format(GameUI.Get().GetDicText(10656),BufferBroad.Get().TimeFormat((int)m_SingleRemainTime*1000));
			}
			else
			{
				m_RemainTimeLabel11.text = GameUI.Get().GetDicText(10659);
			}
			if(m_TenRemainTime > 0)
			{
				m_RemainTimeLabel22.text = string.Format(GameUI.Get().GetDicText(10657),BufferBroad.Get().TimeFormat((int)m_TenRemainTime*1000));
			}
			else
			{
			
				m_RemainTimeLabel22.text = GameUI.Get().GetDicText(10660);
			}
		}
	}
	
	public void SetPartner(int id)
	{
		// The id is stored even when the panel is hidden, because FlyPartnerHead later uses it to
		// build the flying item.
		m_RewardPartnerId = id;
		
		if(m_WishPoolBroad != null  && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
		{
			m_RewardPartnerHead.m_IsShowRank = true;
			Item item = Item.GetItem(m_RewardPartnerId,0);
			item.m_bIsPartnerSoul = true;
			m_RewardPartnerHead.Refresh(item);
		}
		
	}
	
		
	public void UpdatePartnerHeadState()
	{
		if(m_WishPoolBroad != null  && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
		{
			// The head pulses only when progress is exactly 100; any other value keeps it fully
			// opaque.
			if(Math.Abs(m_CurProgressValue - 100) == 0)
			{
				UpdatePartnerHeadColor(true);
			}else
			{
				UpdatePartnerHeadColor(false);
			}
		}
	}
	//玩家对上香进行操作
	public void DealShangXiangEvent(int type)
	{
		if(m_WishPoolBroad != null)
		{
			m_WishPoolBroad.DealShangXiangEvent(type);
		}
	}
	private void UpdatePartnerHeadColor(bool isAni)
	{
		Color nowColor = m_RewardPartnerHead.m_iconSprite.color;
		if(isAni)
		{
			// Alpha rises by the frame time and wraps back toward 0 after passing 1, so 0.98 plus
			// 0.03 gives 1.01, which becomes 0.01. The result is a pulse of about one second.
			nowColor.a += Time.deltaTime;
			nowColor.a = ((nowColor.a*1000)%1000) /  1000;
		}
		else
		{
			nowColor.a = 1;
		}
		m_RewardPartnerHead.m_iconSprite.color = nowColor;
	}

	private void UpdateLingQiValue()
	{
		if(m_WishPoolBroad != null)
		{
			if(m_ProgressValueList.Count != 0)
			{
				// Progress below the target climbs by 60 per second, which is about 1 per frame at
				// 60 fps. Landing exactly on the target or overshooting it hands off to
				// MoveNextValue, which snaps to the target.
				if(m_ProgressValueList[0] != m_CurProgressValue)
				{
					if(m_CurProgressValue > m_ProgressValueList[0])
					{
						MoveNextValue();
					}
					else
					{
						m_CurProgressValue += 60 * Time.deltaTime;
					}
				}else if(m_ProgressValueList[0] == m_CurProgressValue)
				{
					MoveNextValue();
				}
			}
		}
	}

	private void MoveNextValue()
	{
		// The target is applied before FlyPartnerHead runs, and FlyPartnerHead may then reset
		// progress to 0 when the target is 100. After that the target is dequeued and the currency
		// labels are refreshed.
		m_CurProgressValue = m_ProgressValueList[0];
		FlyPartnerHead(m_ProgressValueList[0]);

		m_ProgressValueList.RemoveAt(0);
		
		UpdateYuanBao();
	}

	private void UpdateYuanBao()
	{
		if(m_lblYuanBaoCnt != null)
		{
			m_lblYuanBaoCnt.text = GameMain.m_sGameMain.m_Me.GetYuanBao()+"";
		}

		if(m_lblXiangCnt != null)
		{
			// Counts the bag items of type 2200048 for the second label.
			int tyep =  BagManager.Get().GetTypeItemCountInBag(2200048);
			m_lblXiangCnt.text = tyep+"";
		}
	}

	public void beginShowGeneral()
	{
		if(m_ProgressValueList.Count != 0)
		{
			if(m_WishPoolBroad != null)
			{
				// Starts the board's sequence only when targets are queued and the PuSa panel is
				// active; m_PuSaPanel is not null-checked here.
				if(m_WishPoolBroad.m_PuSaPanel.active)
				{
					m_WishPoolBroad.begin();
				}
			}
		}
	}

	public void ResetLingQiValue()
	{
		if(m_ProgressValueList.Count != 0)
		{
			// Jumps straight to the last queued target and drops the rest, skipping the animation
			// and every FlyPartnerHead call.
			m_CurProgressValue = m_ProgressValueList[m_ProgressValueList.Count - 1];
			m_ProgressValueList.Clear();
		}
	}

	//通过浮动传入的值进行判断
	//fromclick 这个值是 防止第一次进入系统时，传入的值可以形成一个转动奖励的飞人动态效果
	public void FlyPartnerHead(float temp, bool fromclick = false)
	{
		if(m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
		{
			// The fly happens only at exactly 100, and only for a ten-wish or for a single wish
			// flagged fromclick. After a fly, progress restarts from 0.
			if(Math.Abs(temp - 100) == 0)
			{
				//执飞行效果
				if (curType == 10 ||
				    (curType == 1 && fromclick))
				{
					m_CurProgressValue = 0;
					Item item = Item.GetItem(m_RewardPartnerId, 0);
					ItemFlyIntoBagManager.m_sItemFly.Fly(item);
					
					ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10662), item.attribute_normal.name), 0);
				}
			}
		}
	}

	public void NotBusy()
	{
		if(m_WishPoolBroad != null)
		{
			m_WishPoolBroad.busy = false;
		}
	}

	public override void Clear()
	{
		base.Clear();
		m_SingleBeginRemainTime = 0;
		m_TenBeginRemainTime = 0;
		m_SingleRemainTime = 0;
		m_TenRemainTime = 0;
		m_SingleStartTime = -1;
		m_TenStartTime = -1;
		m_RewardPartnerId = 0; 
		canbegin = false;
		curType = 1;
		if(m_ProgressValueList.Count != 0)
		{
			m_ProgressValueList.Clear();
		}
		// Writes the backing field directly, so the setter does not run and the slider and label
		// keep their last text until the next assignment.
		m_curProgressValue = 0;
		m_beginTime = -1;
	}
}
