/*
 * Drives the pre-battle preparation panel for this instance mode, keeping the countdown, invite
 * throttle and phase state in the shared LunHuiShiLianData that it takes from
 * LunHuiShiLianManager. Server state updates come in through UpdateInstanceState and
 * UpdateSpcState, which show the board in every phase except fighting and refresh it on each show.
 * BeginPrepare and SendInvite send requests to the server. KickHome picks how the player leaves
 * when removed, timed out or cleared. Init must run before any other member because it fills
 * m_Data and the globalconf table; Get does this on first use.
 */
using UnityEngine;

public class LunHuiShiLianPrepareManager:UIBase
{
	private static LunHuiShiLianPrepareManager m_Manager;
	public LunHuiShiLianPrepareBoard m_Board;
	public LunHuiShiLianData m_Data;
	
	private Table m_globalconfTable;
	private ETimer m_etimer = new ETimer();
	
	public LunHuiShiLianPrepareManager()
	{
	}
	
	public static LunHuiShiLianPrepareManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new LunHuiShiLianPrepareManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "LunHuiShiLianPrepareManager";
		m_SrcName = "LunHuiShiLianPrepareBoard";
		
		m_Data = LunHuiShiLianManager.Get().m_Data;
		
		m_globalconfTable = TableManager.Get().GetTableFrom("globalconf");
		// The prepare time is read here and again in UpdateInstanceState when the ready phase
		// begins, so each new preparation starts from the configured value.
		m_Data.m_prepareTime = (float)System.Convert.ToDouble(m_globalconfTable.GetIniData("TeamworkPrepareTime", "Value"));
		// Minimum gap between invites, later passed to ETimer.TimePass in CheckInviteCondition.
		m_Data.sendinviteinterval = System.Convert.ToInt32(m_globalconfTable.GetIniData("duorenfubenyaoqingjiange", "Value"));
	}
	
	public override void Show(bool isShow)
	{
		// A hide request before the board load has ever been requested does nothing, so hiding
		// never triggers a load.
		if(!isShow && !m_is_SendLoad)
		{
			return;
		}
		
		m_isOpen = isShow;
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		// m_Board stays null until the load finishes; until then only m_isOpen records the wanted
		// state.
		if(m_Board != null)
		{
			m_Board.gameObject.SetActiveRecursively(isShow);
			
			if(isShow)
			{
				m_Board.UpdateUI();
			}
		}
	}
	
	//开始前状态更改
	public void UpdateInstanceState(BP_INSTANCE_STATE temp)
	{
		m_Data.m_prepareState = temp;
		if(m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING)	//战斗中隐藏战前选将界面
		{
			Show(false);
		}
		else
		{
			//刚开始准备时获取准备时间信息
			if(m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_READY)
			{
				m_Data.m_prepareTime = (float)System.Convert.ToDouble(m_globalconfTable.GetIniData("TeamworkPrepareTime", "Value"));
			}
			
			Show(true);
		}
		
		// Runs on every state change, whichever branch was taken.
		MainManager.Get().SetExitBut();
	}
	
	public void UpdateSpcState(TeamWorkMapSpcState state)
	{
		m_Data.m_spcState = state;
		if(m_Data.m_prepareState != BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING)	//战斗中隐藏战前选将界面
		{
			Show(true);
		}
	}
	
	//开始战斗
	public void BeginPrepare()
	{
		SeReLHSLBeginFightMsg temp = new SeReLHSLBeginFightMsg();
		temp.Send();
		
		// Sets the local state to started at once instead of waiting for the server, and shows the
		// board if it is not in the fighting phase.
		UpdateSpcState(TeamWorkMapSpcState.SPCSTATE_START);
		
		m_Board.UpdateUI();
	}
	
	//被踢或时间到了返回，或者通关
	public void KickHome(TeamWorkInstaceKickType kicktype)
	{
		switch(kicktype)
		{
		case TeamWorkInstaceKickType.JUSTKICK:
			Exit();
			break;
		case TeamWorkInstaceKickType.TIMEISOVER:
			ScreenFlowWordMgr.Get().Add(10156);
			Exit();
			break;
		case TeamWorkInstaceKickType.SUCCESS:
			ScreenFlowWordMgr.Get().Add(10546);
			Deploy temp = new Deploy();
			temp.m_needXBtn = false;
			temp.m_bIsFoibidOtherOperate = true;
			temp.m_bIsShowNotNotice = false;
			temp.m_sCenterNotice = GameUI.Get().GetDicText(10546);
			temp.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			temp.m_sButText1 = GameUI.Get().GetDicText(10078);
			temp.m_Function1 = Exit;
			Popbox1Manager.Get().Show(temp, true);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// The bool parameter lets this method be assigned to the popup's m_Function1, while the kick
	/// cases call it with no argument.
	/// </summary>
	private void Exit(bool b = false)
	{
		GameMain.m_sGameMain.RequestChangeScene(8100, false);
	}
	
	//邀请
	public void CheckInviteCondition()
	{
		// A stopped timer means no invite has been sent since the last Clear, so the first invite
		// goes out at once and starts the timer. Later invites go out only once the configured
		// interval has passed, and the timer restarts each time; otherwise a notice is shown.
		if(m_etimer.m_IsStop)
		{
			SendInvite();
			m_etimer.Start();
		}
		else
		{
			if(m_etimer.TimePass(m_Data.sendinviteinterval))
			{
				SendInvite();
				m_etimer.Stop();
				m_etimer.Start();
			}
			else
			{
				ScreenFlowWordMgr.Get().Add(10583);
			}
		}
	}
	
	private void SendInvite()
	{
		ScreenFlowWordMgr.Get().Add(10580);
		SeReLHSLInviteInfoMsg temp = new SeReLHSLInviteInfoMsg();
		temp.Send();
	}
	
	public override void Clear()
	{
		// Stopping the timer lets the first invite after a reset go out without waiting.
		m_etimer.Stop();
		if(m_Board!=null)
		{
			m_Board.ResetUI();
		}
	}

}
