/*
 * Runs one scene actor on the client by tying its data record (m_MonsterData) to an EDrawObj
 * model, a name and blood board, action and AI state machines, a waypoint mover and a buff list.
 * Tick drives it every frame: it places the board, ticks the CD manager, runs the AI machine and
 * then the action machine, lets UpdateAction start whatever the Do* and On* handlers queued with
 * SetNextAction, and finally ticks the buffs. Movement runs from MoveTo through PathFind into
 * OnPathFindOver, which fills m_WayPointList; Walk and CheckPos then step the model each frame
 * until StopMoving ends the move, sending position or stop messages when this client owns the
 * motion. m_Timer is shared by the speech bubbles, stun, summon and whirlwind handlers, so
 * starting it for one restarts the clock the others read.
 */
using System;
using System.Collections;
using UnityEngine;
using StepData;

/// <summary>
/// 绑定ObjMonster有责任管理EDrawObj
/// </summary>
public class ObjMonster : MyObj
{
	/// <summary>
	/// Board made by CreateNameBoard; it stays null until then, when no board type applies, and
	/// after Destroy, so nearly every use checks it first.
	/// </summary>
	public BloodBar m_BillBorad;
	/// <summary>
	/// Target for collecting, talking and attacking; DoSiWang and Destroy clear it.
	/// </summary>
	public MyObj m_Target;
	/// <summary>
	/// Speed that CheckPos actually steps with. StopMoving copies m_SpeedMag back into it, so a
	/// changed value lasts only until the current move ends.
	/// </summary>
	public float m_CurSpeedMag;
	public float m_Accel;
	/// <summary>
	/// Written by CheckPos from Time.smoothDeltaTime and read again by CheckPos_Direct, which
	/// therefore relies on CheckPos having run at least once.
	/// </summary>
	public float m_AvrDeltaTime;
	public int m_CurSkillID;
	private Table temp;
	/// <summary>
	/// One-shot arrival callback and its argument. Walk or MoveTo calls it once the goal is reached
	/// and then nulls it, so it fires at most once per MoveTo.
	/// </summary>
	public OnArriveFunc m_ArriveFunc;
	public int m_ArriveAttr;
	/// <summary>
	/// Created lazily by DoSiWang and read by OnSiWang to time the hide after death.
	/// </summary>
	public ETimer m_DeadTimer;
	public EEffect m_RideEffect;
	/// <summary>
	/// Read by AddBuff for the motivation and disWhenDie columns of each new buff.
	/// </summary>
	private Table m_BuffTable;
	private bool m_OnFire;
	private BossCDManager m_BossCDManager;
	/// <summary>
	/// Backing flag for BeAttackForBloodBar; UpdateNameTitlePos copies it into board visibility for
	/// some monster types.
	/// </summary>
	private bool m_BeAttackForBloodBar;
	public DataMonster m_MonsterData = new DataMonster();
	/// <summary>
	/// Boxed Vector3 waypoints, so every read needs a cast. Index 0 is the next point to reach, and
	/// CheckPos removes points as they are passed.
	/// </summary>
	public ArrayList m_WayPointList = new ArrayList();
	/// <summary>
	/// Horizontal distance at which a point counts as reached. It is also sent as m_Dist in run
	/// messages.
	/// </summary>
	public float m_ReachTargetDist = 0.01f;
	public Vector3 m_Speed = Vector3.zero;
	/// <summary>
	/// Base speed in units per second; CheckPos multiplies it by the frame time, e.g. 4 × 0.02 s =
	/// 0.08 units per frame.
	/// </summary>
	public float m_SpeedMag = 4f;
	/// <summary>
	/// When this equals my player's GUID, this client reports the object's moves with NPCToPosMsg
	/// (see Move, ShouldSendPos and SendStopMsg).
	/// </summary>
	public long m_SyncGUID = -1L;
	/// <summary>
	/// Seconds measured from DoSiWang before OnSiWang hides a dead monster or soldier.
	/// </summary>
	public float m_fDeadStayTime = 5f;
	/// <summary>
	/// Shared by ShowMaoPao, DoJiYun/OnJiYun, DoZhaoBing/OnZhaoBing and
	/// DoFengYingJianLan/OnFengYingJianLan; whichever restarts it last sets the clock for all of
	/// them.
	/// </summary>
	private ETimer m_Timer = new ETimer();
	/// <summary>
	/// Short visibility window for the hit blood bar, restarted each time BeAttackForBloodBar is
	/// set true.
	/// </summary>
	private ETimer m_TimerForBloodBar = new ETimer();

	/// <summary>
	/// Builds the fixed parts: table handles, object type, a new EDrawObj bound back to this
	/// object, and one instance of each action and AI state. All of this happens before Init issues
	/// its first commands.
	/// </summary>
	public ObjMonster()
	{
		// Kept for GetName, which looks names up here by NPC ID.
		temp = TableManager.Get().GetTableFrom("npc_main");
        m_BuffTable = TableManager.Get().GetTableFrom("buff");

		m_Type = OBJ_TYPE.OBJ_TYPE_MONSTER;

		m_DrawObj = new EDrawObj(this);//让EDrawObj管理ObjMonster.m_DrawObj

		// One state object per action. The On* handlers below move between them by calling
		// m_StateMac.ChangeState with OBJ_STATE values.
		ActionState_ZhanLi zhanLi = new ActionState_ZhanLi(this);
		m_StateMac.RegState(zhanLi);
		ActionState_XiuXian xiuXian = new ActionState_XiuXian(this);
		m_StateMac.RegState(xiuXian);
		ActionState_GuiBai guiBai = new ActionState_GuiBai(this);
		m_StateMac.RegState(guiBai);
		ActionState_TiaoYue1 tiaoYue1 = new ActionState_TiaoYue1(this);
		m_StateMac.RegState(tiaoYue1);
		ActionState_TiaoYue2 tiaoYue2 = new ActionState_TiaoYue2(this);
		m_StateMac.RegState(tiaoYue2);
		ActionState_TiaoYue3 tiaoYue3 = new ActionState_TiaoYue3(this);
		m_StateMac.RegState(tiaoYue3);

		ActionState_CaiJi caiJi = new ActionState_CaiJi(this);
		m_StateMac.RegState(caiJi);
		ActionState_XingLi xingLi = new ActionState_XingLi(this);
		m_StateMac.RegState(xingLi);
		ActionState_TiaoXin tiaoXin = new ActionState_TiaoXin(this);
		m_StateMac.RegState(tiaoXin);
		ActionState_DaZuo1 daZuo1 = new ActionState_DaZuo1(this);
		m_StateMac.RegState(daZuo1);
		ActionState_DaZuo2 daZuo2 = new ActionState_DaZuo2(this);
		m_StateMac.RegState(daZuo2);
		ActionState_DaZuo3 daZuo3 = new ActionState_DaZuo3(this);
		m_StateMac.RegState(daZuo3);
		ActionState_PaoBu paoBu = new ActionState_PaoBu(this);
		m_StateMac.RegState(paoBu);
		ActionState_Ride Ride = new ActionState_Ride(this);
		m_StateMac.RegState(Ride);
		ActionState_JingJie jingJie = new ActionState_JingJie(this);
		m_StateMac.RegState(jingJie);
		ActionState_ShouJi shouJi = new ActionState_ShouJi(this);
		m_StateMac.RegState(shouJi);
		ActionState_GongJi1 gongJi1 = new ActionState_GongJi1(this);
		m_StateMac.RegState(gongJi1);
		ActionState_GongJi2 gongJi2 = new ActionState_GongJi2(this);
		m_StateMac.RegState(gongJi2);
		ActionState_GongJi3 gongJi3 = new ActionState_GongJi3(this);
		m_StateMac.RegState(gongJi3);
		ActionState_JiDao jiDao = new ActionState_JiDao(this);
		m_StateMac.RegState(jiDao);
		ActionState_ShiFa shiFa = new ActionState_ShiFa(this);
		m_StateMac.RegState(shiFa);
		ActionState_JiYun jiYun = new ActionState_JiYun(this);
		m_StateMac.RegState(jiYun);
		ActionState_SiWang siWang = new ActionState_SiWang(this);
		m_StateMac.RegState(siWang);

		ActionState_FengYingJianLan fengYingJianLan = new ActionState_FengYingJianLan(this);
		m_StateMac.RegState(fengYingJianLan);
		ActionState_JueYingZhan jueYingZhan = new ActionState_JueYingZhan(this);
		m_StateMac.RegState(jueYingZhan);
		ActionState_HuanMieSha huanMieSha = new ActionState_HuanMieSha(this);
		m_StateMac.RegState(huanMieSha);
		ActionState_JianQiZongHeng jianQiZongHeng = new ActionState_JianQiZongHeng(this);
		m_StateMac.RegState(jianQiZongHeng);
		ActionState_ShiPoTianJing shiPoTianJing = new ActionState_ShiPoTianJing(this);
		m_StateMac.RegState(shiPoTianJing);
		ActionState_CangLeiPo cangLeiPo = new ActionState_CangLeiPo(this);
		m_StateMac.RegState(cangLeiPo);
		ActionState_SanWeiZhenHuo sanWeiZhenHuo = new ActionState_SanWeiZhenHuo(this);
		m_StateMac.RegState(sanWeiZhenHuo);
		ActionState_YuJianShu yuJianShu = new ActionState_YuJianShu(this);
		m_StateMac.RegState(yuJianShu);
		ActionState_JiuTianLeiDong jiuTianLeiDong = new ActionState_JiuTianLeiDong(this);
		m_StateMac.RegState(jiuTianLeiDong);
		ActionState_XuanHuJiShi xuanHuJiShi = new ActionState_XuanHuJiShi(this);
		m_StateMac.RegState(xuanHuJiShi);
		ActionState_DianYao dianYao = new ActionState_DianYao(this);
		m_StateMac.RegState(dianYao);
		ActionState_YanBoJingYing yanBoJingYing = new ActionState_YanBoJingYing(this);
		m_StateMac.RegState(yanBoJingYing);
		ActionState_ZhouTianNiXing zhouTianNiXing = new ActionState_ZhouTianNiXing(this);
		m_StateMac.RegState(zhouTianNiXing);
		ActionState_ZhuFaGuiYuan zhuFaGuiYuan = new ActionState_ZhuFaGuiYuan(this);
		m_StateMac.RegState(zhuFaGuiYuan);
		ActionState_TianRenHeYi tianRenHeYi = new ActionState_TianRenHeYi(this);
		m_StateMac.RegState(tianRenHeYi);
		ActionState_Talk talkState = new ActionState_Talk(this);
		m_StateMac.RegState(talkState);
		ActionState_Combo1 combo1 = new ActionState_Combo1(this);
		m_StateMac.RegState(combo1);
		ActionState_Combo1_Post combo1Post = new ActionState_Combo1_Post(this);
		m_StateMac.RegState(combo1Post);
		ActionState_Combo2 combo2 = new ActionState_Combo2(this);
		m_StateMac.RegState(combo2);
		ActionState_Combo2_Post combo2Post = new ActionState_Combo2_Post(this);
		m_StateMac.RegState(combo2Post);
		ActionState_Combo3 combo3 = new ActionState_Combo3(this);
		m_StateMac.RegState(combo3);
		ActionState_Combo3_Post combo3Post = new ActionState_Combo3_Post(this);
		m_StateMac.RegState(combo3Post);
		ActionState_JinGangBuHuai jinGangBuHuai = new ActionState_JinGangBuHuai(this);
		m_StateMac.RegState(jinGangBuHuai);
		ActionState_HuanMieLuanWu huanMieLuanWu = new ActionState_HuanMieLuanWu(this);
		m_StateMac.RegState(huanMieLuanWu);
		ActionState_WuXiangMieSha wuXiangMieshaState = new ActionState_WuXiangMieSha(this);
		m_StateMac.RegState(wuXiangMieshaState);
        ActionState_TianDiBengHuai TianDiBengHuaiState = new ActionState_TianDiBengHuai(this);
        m_StateMac.RegState(TianDiBengHuaiState);
        ActionState_ShenHunJuJi ShenHunJuJiState = new ActionState_ShenHunJuJi(this);
        m_StateMac.RegState(ShenHunJuJiState);
        ActionState_ZhuXingWuChang zxwcState = new ActionState_ZhuXingWuChang(this);
        m_StateMac.RegState(zxwcState);
        ActionState_JiuSiYiSheng jssesState = new ActionState_JiuSiYiSheng(this);
        m_StateMac.RegState(jssesState);
        ActionState_YiLianTuoSheng yltsState = new ActionState_YiLianTuoSheng(this);
        m_StateMac.RegState(yltsState);
        ActionState_ZhaoBing zhaobingState = new ActionState_ZhaoBing(this);
        m_StateMac.RegState(zhaobingState);

		// From here a single reusable variable registers further skill states; the machine holds
		// its own reference to each one.
		StateBase actionstate = null;
		actionstate = new ActionState_HanTianDongDi(this);
		m_StateMac.RegState(actionstate); //寒天动地状态
		actionstate = new ActionState_XuanFengYingZhan(this);
		m_StateMac.RegState(actionstate); //旋风影斩状态
		actionstate = new ActionState_HaiNaTianDi(this);
		m_StateMac.RegState(actionstate); //海纳天地状态
		actionstate = new ActionState_NiePanZhiQu(this);
		m_StateMac.RegState(actionstate); //涅磐之曲状态
		actionstate = new ActionState_HuiChun(this);
		m_StateMac.RegState(actionstate); //回春状态
        actionstate = new ActionState_YaoQianShu(this);
        m_StateMac.RegState(actionstate); //摇钱树状态

		// AI states go into the separate m_AIMac, which RunAI drives during Tick.
		AIState_Idle idleAI = new AIState_Idle(this);
		m_AIMac.RegState(idleAI);
		AIState_Attack attackAI = new AIState_Attack(this);
		m_AIMac.RegState(attackAI);
		AIState_RideUp rideup = new AIState_RideUp(this);
		m_AIMac.RegState(rideup);
		AIState_RideDown ridedown = new AIState_RideDown(this);
		m_AIMac.RegState(ridedown);
		AIState_Ride rideAI = new AIState_Ride(this);
		m_AIMac.RegState(rideAI);
	}

	public override void Init()
	{
		// The base class is reset first, and the fields below then override what this type needs.
		base.Init();

		// Setting the goal to the current position makes CheckPos report arrival, so no stale move
		// continues after a respawn.
		m_GPos = this.GetPosition();
		m_CurSpeedMag = m_SpeedMag;

		m_IsDead = false;

		//初始默认状态
		new ObjActionCommond_ZhanLi(this);
		// These two command objects put the object into the standing action and the idle AI as its
		// starting state.
		new AICommond_Idle(this);
	}

	//播放动作:判断是否继续播放动作或切换动作
	public override void UpdateAction()
	{
		// Last frame's progress is saved before the model check, so it is kept even on frames that
		// return early because the model or its animation is missing.
		m_CurrentAction.m_LastPercent = m_CurrentAction.m_CurrentPercent;

		if (m_DrawObj == null || m_DrawObj.m_Model == null || m_DrawObj.m_Model.m_Anim == null)
		{
			return;
		}

		// If the queued ID equals the playing one, progress is read from the clip's
		// normalizedTime, or set to 1.0 and marked over once Unity stops playing it. A different
		// ID copies the queued fields, resets progress to 0 and starts playback, so a new action
		// always reports 0 on its first frame.
		if (m_CurrentAction.m_ActionIDS == m_NextAction.m_ActionIDS)
		{
			if (m_DrawObj.m_Model.m_Anim.IsPlaying(m_CurrentAction.m_ActionIDS) == false)
			{
				m_CurrentAction.m_CurrentPercent = 1.0f;
				m_CurrentAction.m_IsOver = true;
			}
			else
			{
				m_CurrentAction.m_CurrentPercent = m_DrawObj.m_Model.m_Anim[m_CurrentAction.m_ActionIDS].normalizedTime;
			}
		}
		else
		{
			m_CurrentAction.m_ActionIDS = m_NextAction.m_ActionIDS;
			m_CurrentAction.m_ActMode = m_NextAction.m_ActMode;
			m_CurrentAction.m_CurrentPercent = 0f;
			m_CurrentAction.m_IsOver = false;
			m_CurrentAction.m_ActType = m_NextAction.m_ActType;
			m_CurrentAction.m_bRewind = m_NextAction.m_bRewind;
			m_DrawObj.PlayAction(m_CurrentAction);
		}
	}

    /// <summary>
    /// Setting this true restarts m_TimerForBloodBar. UpdateNameTitlePos sets it false again once
    /// 0.05 s have passed, so the bar stays up only while hits keep arriving.
    /// </summary>
    public bool BeAttackForBloodBar
    {
        get
        {
            return m_BeAttackForBloodBar;
        }

        set
        {
            m_BeAttackForBloodBar = value;

            if (value == true)
            {
                m_TimerForBloodBar.Reset();
                m_TimerForBloodBar.Start();
            }
            else
            {
                m_TimerForBloodBar.Stop();
            }
        }
    }

	public void CreateName()
	{
		// Board creation is handed to a LoadCommond as CreateNameBoard, which reports true once a
		// board exists and false while none could be made.
		new LoadCommond(CreateNameBoard);
	}


	/// <summary>
	/// 创建周边NPC的公告栏，返回值表明该次操作是否完成
	/// </summary>
	/// <returns></returns>
	public bool CreateNameBoard()
	{
		//已经生成了，不用继续, 公告板就没有加载呢
		if (m_BillBorad != null)
		{
			// A board that already exists counts as done, so repeated calls do not create
			// duplicates.
			return true;
		}


		// The board type is chosen by NPC type first and object type second, so an NPC-type match
		// wins regardless of object type. Type 5 gets a LARGE board and starts m_Timer for speech
		// bubbles.
		if (GetNPCType() == 5)//是boss就创建boss血条
		{
			m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.LARGE);
			m_Timer.Start();
			if (m_BillBorad != null)
			{
				ShowMaoPao();
			}
		}
		else if (GetNPCType() == 2)
		{
			// Type 2 gets an NPC board when the maopao table has a MaoPao1 line for this NPC ID
			// (anything except empty or "0"); otherwise it gets a name-only NORMAL board.
			Table tableMaoPao = TableManager.Get().GetTableFrom("maopao");
			string sValue = tableMaoPao.GetIniData(GetNPCID().ToString(), "MaoPao1");

			if (string.IsNullOrEmpty(sValue) == false && sValue != "0")
			{//任务交互
				m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.NPC);
				m_Timer.Start();
				if (m_BillBorad != null)
				{
					ShowMaoPao();
				}
			}
			else
			{//搭话
				m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.NORMAL);
				if (m_BillBorad != null)
				{
					m_BillBorad.displayNameOnly = true;
				}
			}
		}
		else if (GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
		{//其它玩家名字
			m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.NORMAL);
			if (m_BillBorad != null)
			{
				// Other players are named in their rank color and show no blood bar.
				Color name_color = GetRankColor();
				m_BillBorad.SetNameColor(name_color);

				m_BillBorad.displayNameOnly = true;
			}
		}
		else if (GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
		{
			//单机的时候不画自己的将领
			if (((ObjSoldiers)this).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID() ||
				((ObjSoldiers)this).m_GeneralData.m_i64GeneralGUID == HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid)
			{
				// A board is made only for soldiers whose master is not me, or for my current
				// helper partner's general. My other soldiers get none, so the method falls
				// through and returns false.
				m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.BLUE);
				if (m_BillBorad != null)
				{
					// Name color by m_iPinJie: 1 white, 2 green, 3 blue, 4 magenta. Any other
					// value keeps the board's default color.
					if (((ObjSoldiers)this).m_GeneralData.m_iPinJie == 1)
					{
						m_BillBorad.SetNameColor(Color.white);
					}
					else if (((ObjSoldiers)this).m_GeneralData.m_iPinJie == 2)
					{
						m_BillBorad.SetNameColor(Color.green);
					}
					else if (((ObjSoldiers)this).m_GeneralData.m_iPinJie == 3)
					{
						m_BillBorad.SetNameColor(Color.blue);
					}
					else if (((ObjSoldiers)this).m_GeneralData.m_iPinJie == 4)
					{
						m_BillBorad.SetNameColor(Color.magenta);
					}
				}
			}
		}
		else if (GetObjType() == OBJ_TYPE.OBJ_TYPE_FENSHEN)
		{
			// FENSHEN objects get a VIP board when their VIP level is above 0, otherwise a
			// name-only NORMAL board. Both kinds then take the rank color.
			if (GetVipLv() > 0)
			{
				m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.VIP);
			}
			else
			{
				m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.NORMAL);
				if (m_BillBorad != null)
				{
					m_BillBorad.displayNameOnly = true;
				}
			}

			if (m_BillBorad != null)
			{
				Color name_color = GetRankColor();
				m_BillBorad.SetNameColor(name_color);
			}
		}
		else
		{//如果有怪物，杂兵，动态物体的话
			// Every remaining object gets a NORMAL board showing either only the name or only the
			// blood bar.
			m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.NORMAL);
			if (m_BillBorad != null)
			{//只有名字没有血条
				// The listed NPC types show the name; every other type shows only the blood bar.
				if (GetNPCType() == 0 || GetNPCType() == 2 || GetNPCType() == 14 || GetNPCType() == 12)
				{
					m_BillBorad.displayNameOnly = true;
				}
				else
				{
					m_BillBorad.displayBloodOnly = true;
				}
			}

			// This one NPC type and ID pair gets a black name.
			if (m_BillBorad != null && (GetNPCType() == 14) && (GetNPCID()==29004002))//行商
			{
				m_BillBorad.SetNameColor(Color.black);
			}
		}

		if (m_BillBorad != null)
		{
			// Labeling. Soldiers on battleground, offline battleground or teamwork maps get
			// dictionary format 10191, filled with the general's name from general_main and the
			// master's name.
			if (GetObjType() != OBJ_TYPE.OBJ_TYPE_ME)
			{
				if (GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
				{
					if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
						GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
						GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
					{
						m_BillBorad.name =  string.Format(GameUI.Get().GetDicText(10191), 
							TableManager.Get().GetTableFrom("general_main").GetIniData(((ObjSoldiers)this).m_GeneralData.m_iGeneralId.ToString(), "name"), ((ObjSoldiers)this).m_GeneralData.m_sMasterName);
					}
					else if (HelpfulPartnerManager.Get().HasHelpfulPartner() && ((ObjSoldiers)this).m_GeneralData.m_sMasterName != GameMain.m_sGameMain.m_Me.GetName())
					{
						// With a helper partner present and a master other than me, scene 9206
						// shows the general's own name and other scenes use format 10191. Soldiers
						// that match neither condition keep the board's default name.
						if (GameMain.m_sGameMain.m_CurSceneID == 9206)
						{
							m_BillBorad.name = ((ObjSoldiers)this).m_GeneralData.m_sName;
						}
						else
						{
							m_BillBorad.name = string.Format(GameUI.Get().GetDicText(10191), 
								TableManager.Get().GetTableFrom("general_main").GetIniData(((ObjSoldiers)this).m_GeneralData.m_iGeneralId.ToString(), "name"), ((ObjSoldiers)this).m_GeneralData.m_sMasterName);
						}
					}
				}
				else
				{
					// Non-soldiers use GetBoardName. Other players also hand the label to their
					// name-and-title update, and FENSHEN objects show their VIP level.
					m_BillBorad.name = GetBoardName();

					// A player's board label shows its title over its name (ObjOther.updateNameAndTitle).
					if (GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
					{
						((ObjOther)this).m_NameAndTitle = m_BillBorad.UIName;
						((ObjOther)this).updateNameAndTitle();
					}

					if (GetObjType() == OBJ_TYPE.OBJ_TYPE_FENSHEN)
					{
						m_BillBorad.SetVipLevel(GetVipLv());
					}
				}
			}
			else
			{
				// My own object gets a fixed RGBA label color with channels given out of 255, and
				// a label size of 30.
				m_BillBorad.UIName.color = new Color(137f / 255f, 22f / 255f, 121f / 255f, 171f / 255f);
        		m_BillBorad.UIName.SetLabelSize(30);	
			}

			// The board is parked at a far screen position until UpdateNameTitlePos places it on
			// the next Tick.
			m_BillBorad.SetPosition(new Vector3(10000f, 10000f, 10f));
			m_BillBorad.active = true;

			// The NPC whose ID matches WindowTaskManager.m_xunhuanNPCID goes to LoopTaskManager;
			// every other object goes to WindowTaskManager.NewNpc.
			if (GetNPCID() == WindowTaskManager.m_xunhuanNPCID)
			{
				LoopTaskManager.Get().XunHuanNpcState(this);
			}
			else
			{
				//刷新NPC血条的状态
				WindowTaskManager.Get().NewNpc(this);
			}
			return true;
		}

		// Reached only when no branch produced a board.
		return false;
	}

	public string GetBoardName()
	{
		// The name is wrapped by dictionary format 10192 for a magenta rank color or 10193 for
		// blue. Any other color returns the plain table name; for example, a magenta NPC named N
		// becomes string.Format(text10192, N).
		string temp_name = GetName();
		Color clr = GetRankColor();

		if (clr == Color.magenta)
		{
			temp_name = string.Format(GameUI.Get().GetDicText(10192), temp_name);
		}
		else if (clr == Color.blue)
		{
			temp_name = string.Format(GameUI.Get().GetDicText(10193), temp_name);
		}
		return temp_name;
	}

	public void TaskEffect(TaskEffectType type)
	{
		// Acts only for NPC type 2 with a board, and only when the requested type differs from the
		// current one. Passing the current type therefore does nothing.
		if (GetNPCType() == 2 && m_BillBorad !=null && m_BillBorad.taskType != type)
		{
			// The old effect is destroyed before a new one is made, so at most one task effect
			// hangs on the board.
			if (m_BillBorad.taskType != TaskEffectType.NULL && m_BillBorad.taskEffect != null )
			{
				m_BillBorad.taskEffect.Destroy();
				m_BillBorad.taskEffect = null;
				m_BillBorad.taskType = TaskEffectType.NULL;
			}

			// Passing NULL just clears the marker and creates no new effect.
			if (type != TaskEffectType.NULL)
			{
				ObjEffect_Task oet = new ObjEffect_Task(this, type);
				oet.start();
				m_BillBorad.taskEffect = oet;
				m_BillBorad.taskType = type;
			}
		}
	}
	public Color getNameColor()
	{
		// Fixed name colors by NPC type: 0 a custom blue, 2 white, 1/3/4/7 red, 5 yellow, and
		// every other type green.
		switch(GetNPCType())
		{
		case 0:
			return new Color(55/255f,97/255f,181/255f);  //将文字的颜色和GC中UI设计的颜色弄一致
		case 2:
			return Color.white;
		case 1:
		case 3:
		case 4:
		case 7:
			return Color.red;
		case 5:
			return Color.yellow;
		default:
			return Color.green;
		}

	}

	/// <summary>
	/// boss的CD管理器
	/// </summary>
    public BossCDManager BossCDManager
    {
        get
        {
            // Created on first access. Tick only ticks it after something has read this property,
            // such as UpdateNameTitlePos for types 5 and 2, or OnFire.
            if (null == m_BossCDManager)
            {
                m_BossCDManager = new BossCDManager(this);
            }

            return m_BossCDManager;
        }
    }

    /// <summary>
    /// Setting either value also reads this NPC's initCD2 cell from npc_main and passes it to
    /// setCD. int.Parse throws if that cell is missing or not a number.
    /// </summary>
    public bool OnFire
    {
        set
        {
            m_OnFire = value;
            Table table = TableManager.Get().GetTableFrom("npc_main");
            int npcID = int.Parse(table.GetIniData(GetNPCID().ToString(), "initCD2"));
            BossCDManager.setCD(npcID);
        }

        get
        {
            return m_OnFire;
        }
    }

	/// <summary>
	/// 更新NPC的血条，名字，头衔
	/// </summary>
	public void UpdateNameTitlePos()
	{
        // This expiry check runs before the board null check, so the hit flag still clears for
        // objects without a board.
        if (m_TimerForBloodBar.TimePass(0.05f))
        {
            BeAttackForBloodBar = false;
        }

		if (m_BillBorad == null)
		{
			return;
		}

		//计算附加值	model里面有血条，名字，头衔公告板
		Vector3 posGC = GetPosition();
		Vector3 screenPos;
		// FENSHEN objects anchor 1.1 units above their position and then add model height × 20 in
		// screen space. All others anchor at model height above their position in world space.
		if (GetObjType() == OBJ_TYPE.OBJ_TYPE_FENSHEN)
		{
			posGC.y += 1.1f;
			screenPos = Util.getUINameScreenPosition(posGC);
			screenPos.y += GetModelHeight() * 20.0f;
		}
		else
		{
			posGC.y += GetModelHeight();
			screenPos = Util.getUINameScreenPosition(posGC);
		}

		screenPos.z = 10.0f;//硬编码，防止出现被遮挡
		m_BillBorad.SetPosition(screenPos);
		m_BillBorad.SetLevel(GetLevel());
		// Blood fraction as a float, e.g. 300 of 1200 HP gives 0.25.
		m_BillBorad.SetBlood((GetHp()*1.0f) / GetMaxHp());

		if (GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
		{
			// Rage fraction for soldiers, e.g. 50 of 200 anger gives 0.25.
			m_BillBorad.SetRage(((ObjSoldiers)this).m_GeneralData.m_iCurAnger * 1.0f / ((ObjSoldiers)this).m_GeneralData.m_iMaxAnger);
		}

		// Types 5 and 2 show the CD fill from BossCDManager.getPercent(1500), forced to 0 when
		// dead.
		if (GetNPCType() == 5 || GetNPCType() == 2)
		{
			m_BillBorad.setCD(this.BossCDManager.getPercent(1500)); 
			if(IsDead())
			{
				m_BillBorad.setCD(0);
			}

			// Talk text clears after 5 s on the board's own timer. Resetting m_Timer then delays
			// the next bubble by another 10 s.
			string talk = m_BillBorad.GetTalk();
			if (talk != string.Empty && m_BillBorad.m_Timer.TimePass(5f))
			{
				m_BillBorad.SetTalk(string.Empty);
				m_Timer.Reset();
			}

			// New bubbles are tried every 10 s on m_Timer, for type 5 and for boards created as
			// NPC.
			if (GetNPCType() == 5 || m_BillBorad.type == BloodBarBoardManager.BloodBarType.NPC)
			{
				if (m_Timer.TimePass(10f))
				{
					ShowMaoPao();
				}
			}
		}

		// For monsters of NPC types 1, 4 and 6, the board is visible only inside the short hit
		// window set by BeAttackForBloodBar.
		if (GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
		{//对主角, 小怪
			if (GetNPCType() == 1 ||
				GetNPCType() == 4 ||
				GetNPCType() == 6)
			{
				m_BillBorad.active = m_BeAttackForBloodBar;
			}
		}
	}

	/// <summary>
	/// 周边NPC冒气泡
	/// </summary>
	private void ShowMaoPao()
	{
		// Bubbles appear only within 15 units of my player.
		if (Vector3.Distance(GetPosition(), GameMain.m_sGameMain.m_Me.GetPosition()) < 15f)
		{
			Table tableMaoPao = TableManager.Get().GetTableFrom("maopao");

			int index = 0;
			// Type 5 picks its line from the HP fraction: above 0.8 gives 1, above 0.5 gives 2,
			// above 0.2 gives 3, and anything lower gives none. For example, 600/1000 = 0.6
			// selects MaoPao2 and YuYin2.
			if (GetNPCType() == 5)
			{
				float percent = (float)GetHp() / GetMaxHp();
				if (percent > 80f / 100f)
				{
					index = 1;
				}
				else if (percent > 50f / 100f)
				{
					index = 2;
				}
				else if (percent > 20f / 100f)
				{
					index = 3;
				}
			}
			else if (GetNPCType() == 2)
			{
				// The cast truncates Range(1, 3.99), so the result is always 1, 2 or 3.
				index = (int)UnityEngine.Random.Range(1f, 3.99f);
			}

			if (index > 0)
			{
				string resultMaoPao = tableMaoPao.GetIniData(GetNPCID().ToString(), "MaoPao" + index);
				string sound = tableMaoPao.GetIniData(GetNPCID().ToString(), "YuYin" + index);
				
				// Empty or "0" means no line. Shown text is also copied to chat as "name:text".
				if (string.IsNullOrEmpty(resultMaoPao) == false && resultMaoPao != "0")
				{
					m_BillBorad.SetTalk(resultMaoPao);
					ChatManager.Get().AddBossText(GetName() + ":" + resultMaoPao);
				}
				
				// Voice plays only for type 5, at this object's position.
				if (GetNPCType() == 5 && string.IsNullOrEmpty(sound) == false && sound != "0")
				{
					ESoundManager.Get().PlaySoundEffect(sound, GetPosition());
				}

				// The timer restarts only when a line was chosen. A type 5 below 0.2 HP is
				// therefore retried whenever 10 s still read as passed.
				m_Timer.Reset();
			}
		}
	}


	public void ChangeElement(CHAR_PART type, string name)
	{
		if (m_DrawObj == null)
		{
			return;
		}

		m_DrawObj.ChangeElement(type, name);
	}

	public void ChangeWeapon(string name)
	{
		if (m_DrawObj == null)
		{
			return;
		}

		m_DrawObj.ChangeWeapon(name);
	}

	public void SetPosition(Vector3 pos)
	{
		if (m_DrawObj == null)
		{
			// Without a model the position is stored through SetBorn instead of moving anything.
			this.SetBorn(pos);
			return;
		}

		m_DrawObj.SetPosition(pos);
	}

	//默认朝向
	public Vector3 GetBornDir()
	{
		// Yaw in degrees from m_iBornDir; LeaveTalk turns the talk target back to it.
		return new Vector3(0f, (float)m_MonsterData.m_iBornDir, 0f);
	}

	public void SetDirection(Vector3 dir)
	{
		// The yaw is stored even without a model, so GetDirection-based code still sees it.
		m_CurrentDir = dir.y;

		if (m_DrawObj != null)
		{
			m_DrawObj.SetDirection(dir);
		}
	}

	public void SetDraw(EDrawObj obj)
	{
		// Takes over an existing model: detaches it from any parent, resets its scale and
		// activates it.
		obj.m_Obj.transform.parent = null;
		obj.m_Obj.transform.localScale = Vector3.one;
		obj.m_Obj.SetActiveRecursively(true);

		m_DrawObj = obj;
		// The model is linked back to this object, then moved to the last known position m_CPos.
		m_DrawObj.m_MObj = this;

		SetPosition(m_CPos);
	}

	public override long GetGUID()
	{
		return m_MonsterData.m_GUID;
	}

	public override int GetNPCID()
	{
		return m_MonsterData.m_NpcID;
	}

	public override byte GetNPCType()
	{
		return m_MonsterData.m_NpcType;
	}

	public override int GetHp()
	{
		return m_MonsterData.m_CurHp;
	}

	public override int GetMaxHp()
	{
		return m_MonsterData.m_MaxHp;
	}

	public override void SetHp(int hp)
	{
		//>0
		m_MonsterData.m_CurHp = Math.Min(Math.Max(0, hp), m_MonsterData.m_MaxHp);
	}

	public override short GetLevel()
	{
		return m_MonsterData.m_Level;
	}

	public override string GetName()
	{
		// Returns empty when the NPC ID is 0, or when the table lookup throws; the exception is
		// logged.
		string name = string.Empty;

		try
		{
			if (GetNPCID() != 0)
			{
				//从table中查询怪物名称
				name = temp.GetIniData(GetNPCID().ToString(), "name");

			}
		}
		catch (System.Exception e)
		{
			Debug.LogError(": " + e.Source + ": " + e.Message);
		}

		return name; 
	}

	public override void OnRelive(float m_X, float m_Y)
	{
		m_IsDead = false;

		// m_X and m_Y are ground-plane coordinates: they become world x and z, and the height
		// comes from GetHitPoint.
		SetPosition(GetHitPoint(new Vector3(m_X, 0, m_Y)));

		if (m_DrawObj != null)
		{
			m_DrawObj.UpdatePos();
		}

		// Back to standing. Monsters and soldiers then Show again, re-enabling the model and board
		// that OnSiWang hid.
		m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);

		if (m_Type == OBJ_TYPE.OBJ_TYPE_MONSTER || 
			m_Type == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
		{//怪死亡显示转身效果
			Show();	
		}
	}

	public override int GetMp()
	{
		return m_MonsterData.m_CurMp;
	}

	public override int GetMaxMp()
	{
		return m_MonsterData.m_MaxMp;
	}

	public override void SetMp(int mp)
	{
		m_MonsterData.m_CurMp = Math.Min(Math.Max(0, mp), m_MonsterData.m_MaxMp);
	}

	public override int GetAnger()
	{
		// These four getters return -1 for every ObjMonster.
		return -1;
	}

	public override int GetMaxAnger()
	{
		return -1;
	}

	public override short GetFastAdd()
	{
		return -1;
	}

	public override int GetHead()
	{
		return -1;
	}

	public void Move(Vector3 moveSpeed)
	{
		if (m_DrawObj == null)
		{
			return;
		}

		// When this client controls the object, an NPCToPosMsg goes out only when the truncated x
		// or z changes. For example, 3.9 to 4.1 sends, but 3.1 to 3.8 does not.
		if (m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			Vector3 pos = GetPosition();
			Vector3 newPos = pos + moveSpeed;

			if ((int)(newPos.x) != (int)(pos.x) || (int)(newPos.z) != (int)(pos.z))
			{
				SendNPCToPosMsg(newPos);
			}
		}

		m_DrawObj.Move(moveSpeed);
	}

	public void Rotate(Vector3 rotateSpeed)
	{
		if (m_DrawObj == null)
		{
			return;
		}

		m_DrawObj.Rotate(rotateSpeed);
	}

    // 战立状态
	public override void DoZhanLi()
	{
		// Each Do* queues a clip with SetNextAction; UpdateAction starts it on the next Tick.
		// houbei_link and shou_link are the weapon positions passed to ChangeWeaponPos.
		SetNextAction("jc_zhan_li", 1, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 休闲
	public override void DoXiuXian()
	{
        SetNextAction("jc_xiu_xian", 0, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 鞠躬状态
	public override void DoGuiBai()
	{
		SetNextAction("jc_gui_bai", 0, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 跳跃1
	public override void DoTiaoYue1()
	{
		SetNextAction("jc_tiao_yue_1", 0, 0);
		ChangeWeaponPos("houbei_link");
	}

	public override void DoTiaoYue2()
	{
		SetNextAction("jc_tiao_yue_2", 1, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 跳跃3:震动
	public override void DoTiaoYue3()
	{
		SetNextAction("jc_tiao_yue_3", 0, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 采集
	public override void DoCaiJi()
	{
		// Without a model or a target, collecting falls straight back to standing.
		if (m_DrawObj == null || m_Target == null)
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
			return;
		}

		SetNextAction("jc_cai_ji", 1, 0);
		ChangeWeaponPos("houbei_link");
		// The object turns toward the target before the 3-second progress bar starts.
		PointTo(m_Target);//对准采集物

		CaijiManager.Get().BeginCaiji(3f);//读条效果
	}

    // 召兵
	public override void DoZhaoBing()
	{
        SetNextAction("jc_wq_zhao_bing", 1, 0);
        ChangeWeaponPos("houbei_link");

		// Restarting m_Timer gives OnZhaoBing its 3-second wait.
		m_Timer.Stop();
		m_Timer.Start();

        SendArrangeOkMsg tmp = new SendArrangeOkMsg();
        tmp.m_iArrangeState = 0;
        tmp.Send();

        // The effect is started with the current play-attack-effect setting.
        new ObjEffect_ZhaoBing(this).start(SystemSettingBoardManager.playAttackEffect);//召兵特效
	}
    // 行礼
	public override void DoXingLi()
	{
		SetNextAction("jc_xing_li", 0, 0);
		ChangeWeaponPos("houbei_link");
	}

    // 挑衅
	public override void DoTiaoXin()
	{
		SetNextAction("jc_tiao_xin", 0, 0);
		ChangeWeaponPos("houbei_link");
	}

    // 打坐
	public override void DoDaZuo1()
	{
		SetNextAction("jc_da_zuo_01", 0, 0);
		ChangeWeaponPos("houbei_link");
	}

	public override void DoDaZuo2()
	{
		SetNextAction("jc_da_zuo_02", 1, 1);
		ChangeWeaponPos("houbei_link");
	}

    // 打坐3
	public override void DoDaZuo3()
	{
		SetNextAction("jc_da_zuo_3", 0, 1);
		ChangeWeaponPos("houbei_link");
	}

	public override void DoPaoBu()
	{
		SetNextAction("jc_pao_bu", 1, 0, false);
		ChangeWeaponPos("houbei_link");
	}

	public override void DoFeiXing()
	{
		SetNextAction("jc_fei_xing", 1, 1, false);
		ChangeWeaponPos("houbei_link");
	}

    // 进阶动作
	public override void DoJingJie()
	{
        // The weapon version of the clip is used when the model has a weapon and the object is not
        // a soldier.
        if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
            if (this.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME
                || this.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                // For player objects the third SetNextAction argument is 3 when the current
                // m_ActMode is 0, and 1 otherwise. Other objects always use 1.
                if (this.m_CurrentAction.m_ActMode == 0)
                {
                    SetNextAction("jc_wq_jing_jie", 1, 3);
                }
                else
                {
                    SetNextAction("jc_wq_jing_jie", 1, 1);
                }
            }
            else
            {
                SetNextAction("jc_wq_jing_jie", 1, 1);
            }

            ChangeWeaponPos("shou_link");
		}
		else
		{
            if (this.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME
                || this.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                if (this.m_CurrentAction.m_ActMode == 0)
                {
                    SetNextAction("jc_jing_jie", 1, 3);
                }
                else
                {
                    SetNextAction("jc_jing_jie", 1, 1);
                }
            }
            else
            {
                SetNextAction("jc_jing_jie", 1, 1);
            }
		}
	}

    // 守备
	public override void DoShouJi()
	{
		// ClearAction runs before the hit clip is queued. Hit and attack handlers all start this
		// way.
		ClearAction();
		
		if (m_DrawObj != null
		    && null != m_DrawObj.m_Model
		    && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
			SetNextAction("jc_wq_shou_ji", 0, 0);
			ChangeWeaponPos("shou_link");
			}
		else{
			SetNextAction("jc_shou_ji", 0, 0);
			}

	}

    // 攻击1
	public override void DoGongJi1()
	{
		ClearAction();

		if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
			SetNextAction("jc_wq_gong_ji_1", 0, 1);
			ChangeWeaponPos("shou_link");
			}
		else {
			SetNextAction("jc_gong_ji_1", 0, 1);
			}

	}

    // 攻击2
	public override void DoGongJi2()
	{
		ClearAction();
		

		if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
			SetNextAction("jc_wq_gong_ji_2", 0, 1);
			ChangeWeaponPos("shou_link");
			}
		else {
			SetNextAction("jc_gong_ji_2", 0, 1);
			}

	}

    // 攻击3
	public override void DoGongJi3()
	{
		ClearAction();
		

		// Unlike the other attacks, this check has no soldier test, so a soldier with a weapon
		// model gets jc_wq_gong_ji_3. ChangeWeaponPos still returns early for soldiers.
		if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon)
        {
			SetNextAction("jc_wq_gong_ji_3", 0, 1);
			ChangeWeaponPos("shou_link");
			}
		else {
			SetNextAction("jc_gong_ji_3", 0, 1);
			}

	}

    // 给倒
	public override void DoJiDao()
	{
        if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
			SetNextAction("jc_wq_ji_dao", 0, 0);
			ChangeWeaponPos("shou_link");
			}
		else{
			SetNextAction("jc_ji_dao", 0, 0);
			}


	}

    // 施法
	public override void DoShiFa()
	{
		SetNextAction("jc_shi_fa", 0, 0);
		ChangeWeaponPos("houbei_link");
		
	}

    // 击晕
	public override void DoJiYun()
	{
		ClearAction();
		
        // Player objects play jc_ji_yun; all others reuse jc_shou_ji for a stun.
        if (this.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME
            || this.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
			SetNextAction("jc_ji_yun", 1, 0);
			ChangeWeaponPos("shou_link");
			}
		else{
			SetNextAction("jc_shou_ji", 1, 0);
			}

		// The restart gives OnJiYun its 3-second stun.
		m_Timer.Stop();
		m_Timer.Start();
	}

    // 死亡
	public override void DoSiWang()
	{
		if (m_DrawObj != null
            && null != m_DrawObj.m_Model
            && null != m_DrawObj.m_Model.m_Weapon
            && this.GetObjType() != OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
			SetNextAction("jc_wq_si_wang", 0, 0);
			ChangeWeaponPos("shou_link");
        }
        else if (m_DrawObj != null
            && null != m_DrawObj.m_Model
			&& m_DrawObj.m_Model.m_Anim != null)
		{
			// If the model has a jc_si_wang_1 clip, ObjEffect_SiWang is created instead of queuing
			// jc_si_wang. OnSiWang then does nothing, because it acts only on jc_si_wang and
			// jc_wq_si_wang.
			if (m_DrawObj.m_Model.m_Anim.GetClip("jc_si_wang_1") != null)
			{
				new ObjEffect_SiWang(this);
			}
			else
			{
                SetNextAction("jc_si_wang", 0, 0);
			}
		}
		else
		{
            SetNextAction("jc_si_wang", 0, 0);
		}

        // After the clip is chosen, the AI is reset to idle and every reference to this object as
        // a target is dropped: the selection circle and my player's target.
        new AICommond_Idle(this);
        m_Target = null;

		if (GameMain.m_sGameMain.m_SelectedCircle != null
            && GameMain.m_sGameMain.m_SelectedCircle.m_FireObj.GetGUID() == this.GetGUID())
        {
			GameMain.m_sGameMain.m_SelectedCircle.Hide();
		}

        if (GameMain.m_sGameMain.m_Me.m_Target != null
            && GameMain.m_sGameMain.m_Me.m_Target.GetGUID() == this.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_Target = null;
        }

        // The timer is created on the first death and reset on later ones; OnSiWang measures
        // m_fDeadStayTime from here.
        if (m_DeadTimer == null)
        {
            m_DeadTimer = new ETimer();
            m_DeadTimer.Start();
        }
        else
        {
            m_DeadTimer.Reset();
        }

	}

	public override void DoJueYingZhan()
	{
		SetNextAction("jc_wq_mp_jue_ying_zhan", 1, 1);
		ChangeWeaponPos("shou_link");
	}

	public override void DoHuanMieSha()
	{
		SetNextAction("jc_wq_mp_huan_mie_sha", 1, 1);
		ChangeWeaponPos("shou_link");
	}

	public override void DoJianQiZongHeng()
	{
		SetNextAction("jc_wq_nq_nu_chi_qi_xin", 0, 1);
		ChangeWeaponPos("shou_link");
	}

	public override void DoShiPoTianJing()
	{
		SetNextAction("jc_wq_mp_shi_po_tian_jing", 0, 1);
		ChangeWeaponPos("shou_link");
	}

	public override void DoFengYingJianLan()
	{
		// Restarting m_Timer lets OnFengYingJianLan end the move after 3 s.
		m_Timer.Stop();
		m_Timer.Start();
		SetNextAction("jc_wq_nq_xuan_feng_ying_zhan", 1, 1);
		ChangeWeaponPos("shou_link");
	}

    // 交谈开始时
	public override void DoTalk()
	{
		// Talking first queues the standing clip. Outside the home map, the target and this object
		// then turn to face each other.
		DoZhanLi();
		
		if (m_Target == null)
		{
			return;
		}
		
		//npc面向玩家
		if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME)
		{
			m_Target.PointTo(this);
			this.PointTo(m_Target);
		}

	}

    // 默认动作第一个状态
	public override void OnZhanLi()
	{
		
	}

    // 休闲状态
	public override void OnXiuXian()
	{
		// One-shot idle clips return to standing once PlayActionOK reports them finished; the
		// handlers below that go to STATE_ZHANLI work the same way.
		if (PlayActionOK("jc_xiu_xian"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}
	}

    //鞠躬的动作
	public override void OnGuiBai()
	{
		if (PlayActionOK("jc_gui_bai"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}
	}

    // 跳跃
	public override void OnTiaoYue1()
	{
		// Jump part 1 chains into jump part 2.
		if (PlayActionOK("jc_tiao_yue_1"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_TIAOYUE2);
		}
	}

	public override void OnTiaoYue2()
	{

	}

    // 震动
	public override void OnTiaoYue3()
	{
		if (PlayActionOK("jc_tiao_yue_3"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}
	}

	public override void OnCaiJi()
	{

	}

	public override void OnZhaoBing()
	{
		// After 3 s on m_Timer, my player (not this object) is set to standing, and the queued
		// next-scene command runs.
		if (m_Timer.TimePass(3.0f))
		{
			m_Timer.Stop();
			GameMain.m_sGameMain.m_Me.m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);

			NextSceneCommondManager.Get().Excute();
		}
	}

	public override void OnXingLi()
	{
		if (PlayActionOK("jc_xing_li"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}

	}

    // 挑衅的动作
	public override void OnTiaoXin()
	{
		if (PlayActionOK("jc_tiao_xin"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}

	}

    // 打坐
	public override void OnDaZuo1()
	{
		// Once the first sitting clip finishes, this goes to STATE_JIDAO.
		if (PlayActionOK("jc_da_zuo_01"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_JIDAO);
		}
	}

    // 打坐2
	public override void OnDaZuo2()
	{
	}

    // 打坐3
	public override void OnDaZuo3()
	{
		if (PlayActionOK("jc_da_zuo_3"))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}
	}

    // 跑步或者起飞时的效果
	public override void OnPaoBu()
	{
		// Re-queues the run clip if another action replaced it, then steps along the path.
		if (m_CurrentAction.m_ActionIDS != "jc_pao_bu")
		{
			SetNextAction("jc_pao_bu", 1, 0, false);
		}

		Walk();
	}

    // 飞翔
	public override void OnFeiXing()
	{
		if (m_CurrentAction.m_ActionIDS != "jc_fei_xing")
		{
			SetNextAction("jc_fei_xing", 1, 0, false);
		}

		Walk();
	}

    // 骑行
	public override void OnRide()
	{
		// Riding only moves; Walk ends the state on arrival.
		Walk();
	}

	public override void OnJingJie()
	{
		
	}

    // 守备
	public override void OnShouJi()
	{
		//检测播放下个动作是否完毕
		if ("jc_shou_ji" != m_CurrentAction.m_ActionIDS && "jc_wq_shou_ji" != m_CurrentAction.m_ActionIDS)
			return;

		// The guard above skips frames where another action has replaced the hit clip. When the
		// clip finishes, the object resumes moving if waypoints remain, and otherwise enters
		// STATE_GONG_JI_DONG_HUA_JI_NV; most skill On* handlers below end the same way.
		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}

    // 攻击
	public override void OnGongJi1()
	{
        if ("jc_gong_ji_1" != m_CurrentAction.m_ActionIDS && "jc_wq_gong_ji_1" != m_CurrentAction.m_ActionIDS)
            return;

		// The object keeps facing its target on every frame while the attack plays.
		if (m_Target != null && m_DrawObj != null)
		{
			this.PointTo(m_Target);
		}

		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}

    // 攻击
    public override void OnGongJi2()
	{
        if ("jc_gong_ji_2" != m_CurrentAction.m_ActionIDS && "jc_wq_gong_ji_2" != m_CurrentAction.m_ActionIDS)
            return;

		if (m_Target != null && m_DrawObj != null)
		{
			this.PointTo(m_Target);
		}
		
		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}


	public override void OnGongJi3()
	{
        if ("jc_gong_ji_3" != m_CurrentAction.m_ActionIDS && "jc_wq_gong_ji_3" != m_CurrentAction.m_ActionIDS)
            return;

		if (m_Target != null && m_DrawObj != null)
		{
			this.PointTo(m_Target);
		}
		
		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}

	}


	public override void OnJiDao()
	{
        if ("jc_ji_dao" != m_CurrentAction.m_ActionIDS && "jc_wq_ji_dao" != m_CurrentAction.m_ActionIDS)
            return;
		
		// A knockdown always returns to STATE_GONG_JI_DONG_HUA_JI_NV, whether or not waypoints
		// remain.
		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
		}
		
	}

	public override void OnShiFa()
	{
		if (PlayActionOK("jc_shi_fa"))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
		
	}

	public override void OnJiYun()
	{
		// The stun ends 3 s after DoJiYun restarted m_Timer.
		if (m_Timer.TimePass(3.0f))
		{
			m_Timer.Stop();
			m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
		}
		
	}

    // 死亡
	public override void OnSiWang()
	{
		if ("jc_si_wang" != m_CurrentAction.m_ActionIDS && "jc_wq_si_wang" != m_CurrentAction.m_ActionIDS)
			return;

		if (PlayActionOK(m_CurrentAction.m_ActionIDS))
		{
			// Only monsters and soldiers hide. The stay time counts from DoSiWang, not from the
			// clip's end: a 5 s stay with a 2 s clip hides about 5 s after death.
			if (m_Type == OBJ_TYPE.OBJ_TYPE_MONSTER || m_Type == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
			{
				if(m_DeadTimer.TimePass(m_fDeadStayTime))
				{
					Hide();
				}
			}
		}
		
	}

	public override void OnJueYingZhan()
	{
		if (PlayActionOK("jc_wq_mp_jue_ying_zhan"))
		{
			if (m_WayPointList.Count>0)
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			else
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
		}
	}

	public override void OnHuanMieSha()
	{
		// Moving skills only Walk. They end when CheckPos reports arrival and StopMoving changes
		// state.
		Walk();
	}

	public override void OnJianQiZongHeng()
	{
		if (PlayActionOK("jc_wq_nq_nu_chi_qi_xin"))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}

	public override void OnShiPoTianJing()
	{
		if (PlayActionOK("jc_wq_mp_shi_po_tian_jing"))
		{
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}

	public override void OnFengYingJianLan()
	{
		// The whirlwind walks along the path, but leaves after 3 s of m_Timer even if waypoints
		// remain.
		Walk();
		
		if (m_Timer.TimePass(3.0f))
		{
			m_Timer.Stop();
			if (m_WayPointList.Count>0)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
		}
	}

    // 交谈中
	public override void OnTalk()
	{
		// The object reverts to standing once it is more than m_ReachTargetDist (0.01 by default)
		// from its talk target.
		if (m_Target == null)
		{
			return;
		}
		Vector3 vec3 = GetPosition();
		float distance = Vector3.Distance(vec3, m_Target.GetPosition());
		if (distance > m_ReachTargetDist)
		{
			new ObjActionCommond_ZhanLi(this);
		}

	}

	/// <summary>
	/// 离开npc
	/// </summary>
	public override void LeaveTalk()
	{
		// m_Target must be an ObjMonster here; the cast throws otherwise.
		if (m_Target != null)
		{
			//让npc返回默认朝向
			m_Target.SetDirection(((ObjMonster)m_Target).GetBornDir());
		}

		// Any open NPC dialog, loop-task or cultivate window is closed.
		if (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active)
		{
			NPCDialogManager.Get().Show(false);
		}


		if (LoopTaskManager.Get().m_isOpen)
		{
			LoopTaskManager.Get().Show(false);
		}

		if(CultivateManager.Get().m_isOpen)
		{
			CultivateManager.Get().Show(false);
		}
	}

	/// <summary>
	/// 得到目前坐标，检测移动距离
	/// </summary>
	/// <returns>
	/// 0: 在移动
	/// 1: 到位了
	/// </returns>
	public override int CheckPos()
	{
		//model上面没有EDrawObj，表示目前没有模型以可视化
		if (m_DrawObj == null)
		{
			// Without a model the goal is adopted as the current position and arrival is reported
			// at once.
			m_CPos = m_GPos;
			return 1;//m_GPos=m_CPos，表示已经避到终点了
		}

		//采集物直接用中心
		m_CPos = m_DrawObj.GetPosition();//m_CPos得到当前当前的位置

		m_AvrDeltaTime = Time.smoothDeltaTime;//得到一帧的平均时间单位是秒

		// Arrival is reported when within reach of the goal, or when no waypoints are left.
		if (Vector3.Distance(m_CPos, m_GPos) < m_ReachTargetDist)
		{
			return 1;
		}

		if (m_WayPointList.Count == 0)
		{
			return 1;
		}

		Vector3 subPos = (Vector3)m_WayPointList[0] - m_CPos;
		subPos.y = 0.0f;
		// Step length for this frame, never below 0.01. For example, speed 4 and a smoothed 0.02 s
		// frame give 0.08 units.
		float currentMoveDist = Mathf.Max(0.01f, m_CurSpeedMag*m_AvrDeltaTime);

		// Every waypoint closer than one step is consumed, so a fast mover can pass several points
		// in one frame.
		while (subPos.magnitude < currentMoveDist)
		{
			//到达点，移除点
			m_WayPointList.RemoveAt(0);

			if (m_WayPointList.Count == 0)
			{
				// After the last point is consumed, the leftover offset is moved and 0 is
				// returned. The next call finds the list empty and reports arrival.
				Move(subPos);//移动剩余的距离
				//剩下的距离已经不需要移动了,但是GC中的视觉效果还没有到那里
				return 0;
			}

			// My own moving object reports each newly current waypoint to the server.
			if (m_Type == OBJ_TYPE.OBJ_TYPE_ME && m_bSendMove == true)
			{
				SendSPCPosMsg(0);
			}

			subPos = (Vector3)m_WayPointList[0] - m_CPos;
			subPos.y = 0.0f;
		}

		subPos.Normalize();//单位方向向量
		// Movement goes toward the next waypoint at exactly one step length.
		m_Speed = subPos * (currentMoveDist);//产生位移向量给m_Speed

		Move(m_Speed);//让model移动

		return 0;
	}

	/// <summary>
	/// Checks the pos_ direct.
	/// </summary>
	/// <returns><c>true</c>, if pos_ direct was checked, <c>false</c> otherwise.</returns>
	public bool CheckPos_Direct()
	{
		// Goes straight to m_GPos, ignoring waypoints. It needs m_DrawObj and uses the frame time
		// last stored by CheckPos.
		m_CPos = m_DrawObj.GetPosition();
		Vector3 SubPos = m_GPos - m_CPos;
		SubPos.y = 0.0f;
		// The final step snaps onto the goal and returns true. For example, 0.05 left with a 0.08
		// step moves 0.05.
		if (SubPos.magnitude < m_CurSpeedMag * m_AvrDeltaTime)
		{
			Move(SubPos);
			return true;
		}
		SubPos.Normalize();
		m_Speed = SubPos * m_CurSpeedMag * m_AvrDeltaTime;
		Move(m_Speed);

		return false;
	}

	/// <summary>
	/// 是否该发该对象的坐标包/移动包
	/// </summary>
	/// <returns></returns>
	public bool ShouldSendPos()
	{
		//控制对象不是自己，由自己来发送（通过GC服务器中转）
		//为了解决即时性
		if (m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			// True when this client controls the object, or when it is my own object with sending
			// enabled.
			return true;
		}

		//控制对象是自己，发送
		//为了效率
		if (m_Type == OBJ_TYPE.OBJ_TYPE_ME && m_bSendMove == true)
		{
			return true;
		}

		return false;
	}

    // 发送路径通知给服务器
	public void SendSPCRunMsg()
	{
		// Sends the second waypoint, and does nothing with fewer than two.
		if (m_WayPointList.Count > 1)
		{
			SPCRunMsg msg = new SPCRunMsg();
			msg.m_GUID = GetGUID();
			msg.m_Pos = (Vector3)m_WayPointList[1];
			msg.m_Dist = m_ReachTargetDist;
			msg.Send();
		}
	}

	public void SendSPCRunMsg(Vector3 pos)
	{
		SPCRunMsg msg = new SPCRunMsg();
		msg.m_GUID = GetGUID();
		msg.m_Pos = pos;
		msg.m_Dist = m_ReachTargetDist;
		msg.Send();
	}

    // 发送停止路径通知给服务器
	public void SendSPCStopMsg(Vector3 pos, float dir)
	{
		SPCStopMsg msg = new SPCStopMsg();
		msg.m_GUID = GetGUID();
		msg.m_Pos = pos;
		msg.m_Dir = dir;
		msg.Send();

	}

    // 发送启动和到达的路径点路径通知给服务器
	public void SendSPCPosMsg(int index)
	{
		// Out-of-range indices are ignored, and only my own object sends this message.
		if (index >= m_WayPointList.Count || index < 0)
		{
			return;
		}

		Vector3 pos = (Vector3)m_WayPointList[index];

		if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
		{
			float dir = GetDirection().y;
			Vector3 forwardVector = Vector3.forward;
			
			// The heading comes from the current position to point 0, or from the previous point
			// to this one.
			if (index == 0)
			{//第一个点,计算实际的方向角
				if (m_WayPointList.Count > 0)
				{
					forwardVector = ((Vector3)m_WayPointList[0]) - GetPosition();
					forwardVector.y = 0.0f;
					dir = Vector3.Angle(Vector3.forward, forwardVector);
				}
			}
			else
			{
				forwardVector = ((Vector3)m_WayPointList[index]) - ((Vector3)m_WayPointList[index - 1]);
				forwardVector.y = 0.0f;
				dir = Vector3.Angle(Vector3.forward, forwardVector);
			}
			
			// Vector3.Angle is unsigned (0 to 180), so the cross product's y gives the sign.
			// Heading +x gives cross y = 1, so +90; heading -x gives -1, so -90.
			if (Vector3.Cross(Vector3.forward, forwardVector).y < 0.0f)
			{
				dir = dir * (-1f);
			}
			
			SPCPosMsg msg = new SPCPosMsg();
			msg.m_GUID = GetGUID();
			msg.m_Pos = pos;
			msg.m_Dir = dir;
			msg.Send();
		}
	}


    // 发送一个移动的点路径通知给服务器
	public void SendSPCPosMsg(Vector3 pos)
	{
		SPCPosMsg msg = new SPCPosMsg();
		msg.m_GUID = GetGUID();
		msg.m_Pos = pos;
		// Heading taken from the object's current yaw.
		msg.m_Dir = GetDirection().y;
		msg.Send();

	}

	/// <summary>
	/// 发送NPC踏空位置消息
	/// </summary>
	public void SendNPCToPosMsg(Vector3 pos)
	{
		NPCToPosMsg msg = new NPCToPosMsg();
		msg.m_GUID = GetGUID();
		msg.m_Pos = pos;

		// The flag encodes the object kind: 0 for other kinds, 1 for soldiers, 2 for other
		// players.
		byte soldier = 0;
		if(m_Type == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
		{
			soldier = 1;
		}
        else if (m_Type == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
        	soldier = 2;
        }
		msg.m_bIsSoldier = soldier;

		msg.Send();
	}


	/// <summary>
	/// 得到一个正确的高度
	/// </summary>
	/// <param name="pos">Position.</param>
	public Vector3 GetHitPoint(Vector3 pos)
	{
		RaycastHit hit;
		
		// The ray is cast downward from y = 200, ignoring the Player layer, and returns the ground
		// hit. It returns the input unchanged on a miss, so ground above 200 is never found.
		Vector3 startPoint = new Vector3(pos.x, 200.0f, pos.z);
		
		if(Physics.Raycast(startPoint, -Vector3.up, out hit, Mathf.Infinity, ~((1 << GameMain.m_sGameMain.m_LayerDic["Player"]))))
		{
			return hit.point;
		}
		return pos;
	}


	/// <summary>
	/// 得到一个麻仓路面上正确的高度
	/// </summary>
	/// <param name="pos">Position.</param>
	public Vector3 GetStickHitPoint(Vector3 pos)
	{
		RaycastHit hit;
		Vector3 startPoint = new Vector3(pos.x, 200.0f, pos.z);
		// Only hits on colliders whose name contains "_xzm" count. Anything else returns the
		// far-off point (-10000, -10000, -10000).
		bool raycast_res = Physics.Raycast(startPoint, -Vector3.up, out hit, Mathf.Infinity, ~((1 << GameMain.m_sGameMain.m_LayerDic["Player"])));
		if (raycast_res)
		{
			if (hit.collider.name.Contains("_xzm"))
			{
				return hit.point;
			}
		}

		return new Vector3(-10000,-10000,-10000);
	}
	
    // 开始走路
	public override void Walk()
	{
		// On arrival the move is stopped, and the callback fires once, only if the horizontal
		// distance to the goal is within reach.
		if (CheckPos() > 0)
		{
			StopMoving();
			Vector3 subPos = (GetPosition() - m_GPos);
			subPos.y = 0.0f;
			
			if (m_ArriveFunc != null && subPos.magnitude < m_ReachTargetDist)
			{
				// 执行移动回调方法
				m_ArriveFunc(m_ArriveAttr);
				m_ArriveFunc = null;
			}
		}
	}

    // 停止走路
	public void StopMoving()
	{
		// Clearing the waypoints first means the next CheckPos reports arrival.
		m_WayPointList.Clear();

		//客户端恢复移动速度
		m_CurSpeedMag = m_SpeedMag;
		
		// During a skill move the state is left alone for the skill's handler. Otherwise an
		// attacking AI goes to STATE_GONG_JI_DONG_HUA_JI_NV and any other AI state goes to
		// standing.
		if (this.m_bSkillMove == false)
		{
			if (this.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
			}
		}
		
		// The stop message is sent and, for my own object outside guaji, the ground-click tip is
		// removed.
		SendStopMsg();
		
		//取消掉点击地面的特效
		if (this.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME
            && GuajiManager.Get().m_bGuaji == false)
        {
            TipsBoardManager.Get().DeleteTip();
		}
	}

    // 发送停止运动到服务器
	public void SendStopMsg()
	{
		//自己控制
		if (this.m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			// A controlled object reports its goal m_GPos; my own object reports its current
			// position and yaw.
			this.SendNPCToPosMsg(this.m_GPos);
		}
		else if(m_Type == OBJ_TYPE.OBJ_TYPE_ME)// 控制对象是自己，发送
		{
			SendSPCStopMsg(GetPosition(), GetDirection().y);
		}
	}

    // 停止移动并且进入战立状态
	public void StopToIdle()
	{
		// Unlike StopMoving, this sends no stop message and does not restore the speed.
		new AICommond_Idle(this);
		m_WayPointList.Clear();
		
		m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
	}

	public void Hide()
	{
		if (m_DrawObj != null)
		{
			m_DrawObj.Hide();
		}
		
		// The board is hidden only while IsModelVisible still reports true.
		if (m_BillBorad != null && IsModelVisible() == true)
		{
			m_BillBorad.active = false;
		}

		// A selection circle on this object is hidden as well.
		if (GameMain.m_sGameMain.m_SelectedCircle != null && GameMain.m_sGameMain.m_SelectedCircle.m_FireObj.GetGUID() == this.GetGUID())
		{
			GameMain.m_sGameMain.m_SelectedCircle.Hide();
		}
	}

	public void Show()
	{
		if (m_DrawObj != null)
		{
			m_DrawObj.Show();
			// The current action is replayed so the reshown model resumes its animation.
			m_DrawObj.PlayAction(m_CurrentAction);
		}
		
		if (m_BillBorad != null)
		{
			m_BillBorad.active = true;
		}
	}


    // 改变武器状态
	public void ChangeWeaponPos(string pos)
	{
		// Soldiers and models without a weapon keep the weapon where it is.
		if (GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
            return;
		}

		if (m_DrawObj == null ||
			m_DrawObj.m_Model == null ||
			m_DrawObj.m_Model.m_Weapon == null)
		{
			return;
		}
		
		m_DrawObj.m_Model.m_Weapon.ChangPosition(pos);
	}

	/// <summary>
	/// 实际上是可以将这儿的东西转移到MainProcessPlayerNode.cs中，效率会提高一点，逻辑看起来也更清晰一点
	/// </summary>
	public override void Tick()
	{
		// Objects waiting for deletion skip the whole frame.
		if (m_IsWaitToDel == true)
		{
			return;
		}
		UpdateNameTitlePos();

        if (null != m_BossCDManager)
        {
            m_BossCDManager.Tick();
        }

		// The order matters: AI decides, the state reacts and may queue a clip, and UpdateAction
		// then starts that clip in the same frame.
		RunAI();//逻辑层根据玩家操作来改变自己的行为
		RunState();//效果层看见自己的行为作出的效果
		UpdateAction();//更新动画
		Logic();
	}

	public override void Logic()
	{
		// Every buff ticks once per frame.
		for (int i = 0;i < m_BuffDataList.Count;i++)
		{
			m_BuffDataList[i].Tick();
		}
	}

	public override void FixedTick()
	{
		if (m_IsWaitToDel == true)
		{
			return;
		}
	}

    // A*寻路算法
	public void DoFindPath()
	{
		//怪物完全显示出来的时候执行
		if(m_DrawObj == null)
		{
			// Does nothing until a model exists. The path runs from the grounded model position to
			// m_GPos, and the result arrives in OnPathFindOver.
			return;
		}

		//去寻路
		PathFind.Get().FindPath(GetHitPoint(m_DrawObj.GetPosition()), m_GPos, new OnPathFindOverFunc(OnPathFindOver));
	}

	//移动到目标点 采集目标用
	public delegate void OnArriveFunc(int attr);
	public void MoveTo(Vector3 targetPos, OnArriveFunc func = null, int attr=0)
	{
		// Dead objects and objects without a model ignore move requests, and their callback is
		// never called.
		if (IsDead() == true)
		{
			return;
		}

		if (m_DrawObj == null)
		{
			return;
		}

		m_CPos = m_DrawObj.GetPosition();
		// The goal is snapped to the ground, and the callback is stored for Walk.
		m_GPos = GetHitPoint(targetPos);
		m_ArriveFunc = func;
        m_ArriveAttr = attr;
		
		// Distance is measured horizontally against the raw target. Within reach, the move stops
		// at once and the callback runs synchronously.
		Vector3 sub = m_CPos - targetPos;
		sub.y = 0.0f;
		
		if (sub.magnitude > m_ReachTargetDist)
		{
            //去寻路
            //怪物完全显示出来的时候执行
            if (m_DrawObj != null)
            {
                //去寻路
                PathFind.Get().FindPath(GetHitPoint(m_DrawObj.GetPosition()), m_GPos, new OnPathFindOverFunc(OnPathFindOver));
            }
		}
		else
		{
			StopMoving();
			if (m_ArriveFunc != null)
			{
				m_ArriveFunc(m_ArriveAttr);
				m_ArriveFunc = null;
			}
		}
	}

    // 寻路回调函数
	public void OnPathFindOver(Vector3[] Vs)
	{
		// With no path, or when dead, the goal becomes the current position, so CheckPos reports
		// arrival and any Walk ends the move.
		if (Vs == null || Vs.Length == 0 || IsDead() == true)
		{
			//将终点设置成和起点一样,相当于不需要寻路，直接就是终点
			m_GPos = GetPosition();

			return;
		}

		// The old path is replaced completely, not appended to.
		m_WayPointList.Clear();

		for (int i = 0;i < Vs.Length;i++)
		{
			m_WayPointList.Add(Vs[i]);
		}
		
		// Outside skill moves the state switches to riding if the AI is riding, and to moving
		// otherwise.
		if (this.m_bSkillMove == false)
		{
			// 状态设置为移动
			if (GetAIState() == OBJ_AI_STATE.STATE_RIDE)
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_CHI_QI);
			}
			else
			{
				m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
			}
		}

		// My own object announces the new route to the server.
		if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
		{
			SendSPCRunMsg();
		}
	}

	public void EnableCollider()
	{
		if (m_DrawObj != null)
		{
			m_DrawObj.GetCollider().enabled = true;
		}
	}

	public void DisableCollider()
	{
		if (m_DrawObj != null)
		{
			m_DrawObj.GetCollider().enabled = false;
		}
	}

	/// <summary>
	/// 返回对象的collider 用于导航等
	/// </summary>
	/// <returns></returns>
	public Collider GetCollider()
	{
		// Requires a model, unlike the enable and disable helpers above.
		return m_DrawObj.GetCollider();
	}


    public override void DoCangLeiPo()
    {
        SetNextAction("jc_wq_nq_hu_feng_huan_yu", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCangLeiPo()
    {
        if (PlayActionOK("jc_wq_nq_hu_feng_huan_yu"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoSanWeiZhenHuo()
    {
        SetNextAction("jc_wq_mp_san_wei_zhen_huo", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnSanWeiZhenHuo()
    {
        if (PlayActionOK("jc_wq_mp_san_wei_zhen_huo"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoYuJianShu()
    {
        SetNextAction("jc_wq_nq_gu_huo_qi_zhi", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnYuJianShu()
    {
        if (PlayActionOK("jc_wq_nq_gu_huo_qi_zhi"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoHanTianDongDi()
    {
        SetNextAction("jc_wq_nq_han_tian_dong_di", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnHanTianDongDi()
    {
        if (PlayActionOK("jc_wq_nq_han_tian_dong_di"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoXuanFengYingZhan()
    {
        SetNextAction("jc_wq_nq_xuan_feng_ying_zhan", 1, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnXuanFengYingZhan()
    {
        // Moving skill; it ends through Walk on arrival.
        Walk();
    }
    public override void DoHaiNaTianDi()
    {
        SetNextAction("jc_wq_nq_hai_na_tian_di", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnHaiNaTianDi()
    {
        if (PlayActionOK("jc_wq_nq_hai_na_tian_di"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoNiePanZhiQu()
    {
        SetNextAction("jc_wq_nq_nie_pan_zhi_qu", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnNiePanZhiQu()
    {
        if (PlayActionOK("jc_wq_nq_nie_pan_zhi_qu"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoHuiChun()
    {
        SetNextAction("jc_wq_nq_san_jie_lun_hui", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnHuiChun()
    {
        if (PlayActionOK("jc_wq_nq_san_jie_lun_hui"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoJiuTianLeiDong()
    {
        SetNextAction("jc_wq_nq_lei_tian_zhi_lian", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnJiuTianLeiDong()
    {
        if (PlayActionOK("jc_wq_nq_lei_tian_zhi_lian"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoXuanHuJiShi()
    {
        SetNextAction("jc_wq_mp_xuan_hu_ji_shi", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnXuanHuJiShi()
    {
        if (PlayActionOK("jc_wq_mp_xuan_hu_ji_shi"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoDianYao()
    {
        SetNextAction("jc_wq_nq_jin_zhong_chan_shen", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnDianYao()
    {
        if (PlayActionOK("jc_wq_nq_jin_zhong_chan_shen"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoYanBoJingYing()
    {
        SetNextAction("jc_wq_mp_yan_bo_jing_ying", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnYanBoJingYing()
    {
        if (PlayActionOK("jc_wq_mp_yan_bo_jing_ying"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoZhouTianNiXing()
    {
        SetNextAction("jc_wq_mp_zhou_tian_ni_xing", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnZhouTianNiXing()
    {
        if (PlayActionOK("jc_wq_mp_zhou_tian_ni_xing"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoZhuFaGuiYuan()
    {
        SetNextAction("jc_wq_mp_zhu_fa_gui_yuan", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnZhuFaGuiYuan()
    {
        if (PlayActionOK("jc_wq_mp_zhu_fa_gui_yuan"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoTianRenHeYi()
    {
        SetNextAction("jc_wq_nq_du_hua_zhong_sheng", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnTianRenHeYi()
    {
        if (PlayActionOK("jc_wq_nq_du_hua_zhong_sheng"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoCombo1()
    {
        SetNextAction("jc_wq_san_lian_ji_1", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo1()
    {
        // When the first strike finishes, the follow-up clip is queued. OnCombo1Post runs on every
        // frame and acts only once that follow-up clip also finishes.
        if (PlayActionOK("jc_wq_san_lian_ji_1"))
        {
            //进入下一个状态
            this.DoCombo1Post();
        }

        //执行下一个状态
        this.OnCombo1Post();
    }
    public override void DoCombo1Post()
    {
        SetNextAction("jc_wq_san_qi_li_1", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo1Post()
    {
        if (PlayActionOK("jc_wq_san_qi_li_1"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                // Combo recoveries leave the state alone during a skill move.
                if (this.m_bSkillMove == false)
                {
                    m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
                }
            }
        }
    }
    public override void DoCombo2()
    {
        SetNextAction("jc_wq_san_lian_ji_2", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo2()
    {
        if (PlayActionOK("jc_wq_san_lian_ji_2"))
        {
            //进入下一个状态
            this.DoCombo2Post();
        }

        //执行下一个状态
        this.OnCombo2Post();
    }
    public override void DoCombo2Post()
    {
        SetNextAction("jc_wq_san_qi_li_2", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo2Post()
    {
        if (PlayActionOK("jc_wq_san_qi_li_2"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                if (this.m_bSkillMove == false)
                {
                    m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
                }
            }
        }
    }
    public override void DoCombo3()
    {
        SetNextAction("jc_wq_san_lian_ji_3", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo3()
    {
        if (PlayActionOK("jc_wq_san_lian_ji_3"))
        {
            //进入下一个状态
            this.DoCombo3Post();
        }

        //执行下一个状态
        this.OnCombo3Post();
    }
    public override void DoCombo3Post()
    {
        SetNextAction("jc_wq_san_qi_li_3", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnCombo3Post()
    {
        if (PlayActionOK("jc_wq_san_qi_li_3"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                if (this.m_bSkillMove == false)
                {
                    m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
                }
            }
        }
    }
    public override void DoJinGangBuHuai()
    {
        SetNextAction("jc_wq_nq_jin_gang_bu_huai", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnJinGangBuHuai()
    {
        if (PlayActionOK("jc_wq_nq_jin_gang_bu_huai"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoHuanMieLuanWu()
    {
        SetNextAction("jc_wq_nq_huan_mie_luan_wu", 1, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnHuanMieLuanWu()
    {
        // Moving skill; it ends through Walk on arrival.
        Walk();
    }
    public override void DoWuXiangMieSha()
    {
        SetNextAction("jc_wq_nq_wu_xiang_mie_sha", 1, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnWuXiangMieSha()
    {
        Walk();
    }
    public override void DoTianDiBengHuai()
    {
        SetNextAction("jc_wq_nq_tian_di_beng_huai", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnTianDiBengHuai()
    {
        if (PlayActionOK("jc_wq_nq_tian_di_beng_huai"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoShenHunJuJi()
    {
        SetNextAction("jc_wq_nq_shen_hun_ju_ji", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnShenHunJuJi()
    {
        if (PlayActionOK("jc_wq_nq_shen_hun_ju_ji"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoZhuFaWuWo()
    {
        SetNextAction("jc_wq_nq_zhu_fa_wu_wo", 1, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnZhuFaWuWo()
    {
        // Moving skill; it ends through Walk on arrival.
        Walk();
    }
    public override void DoJiuSiYiSheng()
    {
        SetNextAction("jc_wq_nq_shi_xue_kuang_mo", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnJiuSiYiSheng()
    {
        if (PlayActionOK("jc_wq_nq_shi_xue_kuang_mo"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoZhuXingWuChang()
    {
        SetNextAction("jc_wq_nq_zhu_xing_wu_chang", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnZhuXingWuChang()
    {
        if (PlayActionOK("jc_wq_nq_zhu_xing_wu_chang"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoYiLianTuoSheng()
    {
        SetNextAction("jc_wq_nq_yi_lian_tuo_sheng", 0, 1);
        ChangeWeaponPos("shou_link");
    }
    public override void OnYiLianTuoSheng()
    {
        if (PlayActionOK("jc_wq_nq_yi_lian_tuo_sheng"))
        {
            if (m_WayPointList.Count > 0)
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
            }
            else
            {
                m_StateMac.ChangeState((int)OBJ_STATE.STATE_GONG_JI_DONG_HUA_JI_NV);
            }
        }
    }
    public override void DoYaoQianShu()
    {
        // This clip has no weapon change and returns to standing when done.
        SetNextAction("jc_yao_qian_shu", 0, 1);
    }
    public override void OnYaoQianShu()
    {
        if (PlayActionOK("jc_yao_qian_shu"))
        {
            m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);
        }
    }

    // 判断该buff是否已经添加，如果没有添加则添加到m_BuffDataList集合中
	public override bool AddBuff(int id, int TimeSpan)
	{
		// A buff with a duplicate ID is not added again; the existing one is Reset. The TimeSpan
		// argument applies only to new buffs, and the method always returns true.
		int index = -1;
		for (int i = 0;i < m_BuffDataList.Count;i++)
		{
			if (m_BuffDataList[i].m_iBuffID == id)
			{
				index = i;
				break;
			}
		}
		
		if (-1 < index)
		{
			m_BuffDataList[index].Reset();
		}
		else
		{
			// Convert.ToInt32 returns 0 for a null cell and throws FormatException for non-numeric
			// text.
			int motivation = System.Convert.ToInt32(m_BuffTable.GetIniData(id.ToString(), "motivation"));// 动作
			int disWhenDie = System.Convert.ToInt32(m_BuffTable.GetIniData(id.ToString(), "disWhenDie"));// 是否死亡的时候销毁
			
			BuffObj buf = new BuffObj(this,id,motivation, disWhenDie, TimeSpan);
			buf.Start();

			m_BuffDataList.Add(buf);
		}
		
		return true;
	}

    // 销毁
	public override bool DelBuf()
	{
		if (null == m_BuffDataList)
		{
			return false;
		}

		// Removes only buffs flagged disWhenDie = 1. The i-- keeps the scan correct after
		// RemoveAt: removing the item at 2 moves the next one to 2, which is then checked.
		for (int i = 0;i < m_BuffDataList.Count;i++)
		{
			if (m_BuffDataList[i].m_iDisWhenDie == 1)
			{
				m_BuffDataList[i].Destory();
				m_BuffDataList.RemoveAt(i);
				i--;
			}
		}
		return true;
	}

    // 验证ID
	public override bool DelBuf(int id)
	{
		if (null == m_BuffDataList)
		{
			return false;
		}
		
		for (int i = 0;i < m_BuffDataList.Count;i++)
		{
			// Only the first buff with a matching ID is removed, and it is destroyed after leaving
			// the list. Returns false when none matches.
			if (m_BuffDataList[i].m_iBuffID == id)
			{
				BuffObj buf = m_BuffDataList[i];
				m_BuffDataList.RemoveAt(i);
				buf.Destory();
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// 主角开始采集
	/// </summary>
	/// <param name="i">I.</param>
	public override void BeginCaiji(int i)
	{
		// Runs only when CheckCaijiState passes; the finish flag is then set right after the
		// collect command is issued.
		if (CheckCaijiState() == true)
		{
			if ((GuajiManager.Get().m_bTaskGuaji == true) && (GuajiManager.Get().m_bCollecGuaji == true) )
			{
				GuajiManager.Get().m_bIsCollecting = true;
			}
				new ObjActionCommond_CaiJi(this);

			GuajiManager.Get().m_btaskguajifinish = true;//本次采集完成

		}
	}

    // 检测采集状态
	public bool CheckCaijiState()
	{
		// Checks run in order: dead, the GAME_STATE_CSCENE state, full bag, no target, no collect
		// task. The first failure shows its message and stops; a missing target fails silently.
		if (IsDead() == true)
		{
			ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10194));
			return false;
		}

		if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_CSCENE)
		{
			ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10195));
			return false;
		}

		if (BagBroad.SurplusItemBroad() == 0)
		{
			//背包满了
			ScreenFlowWordMgr.Get().Add(10196);
			return false;
		}

		if (m_Target == null)
		{
			return false;
		}
		
		if (WindowTaskManager.Get().ContainCaijiTask() == false)
		{
			ScreenFlowWordMgr.Get().Add(10197);
			return false;
		}
		
		return true;
	}

	public override void Destroy()
	{
		// The board is destroyed and nulled, and the selection circle and target are dropped
		// before the base cleanup runs.
		if (m_BillBorad != null)
		{
			m_BillBorad.Destroy();
			m_BillBorad = null;
		}

		if (GameMain.m_sGameMain.m_SelectedCircle != null && GameMain.m_sGameMain.m_SelectedCircle.m_FireObj.GetGUID() == this.GetGUID())
		{
			GameMain.m_sGameMain.m_SelectedCircle.Hide();
		}
		
		m_Target = null;
		
		base.Destroy();
	}

    public static string GetNpcScriptName(int NpcId)
    {
        try
        {
            Table tableNPC = TableManager.Get().GetTableFrom("npc_main");
            Table tableClientScript = TableManager.Get().GetTableFrom("clientscript");

            // Two-step lookup: npc_main gives a scriptID, and clientscript maps it to a name. "0"
            // means no script; a throwing lookup is logged, and both cases return empty.
            string strInfoIdBelongToScriptInfoID = tableNPC.GetIniData(NpcId.ToString(), "scriptID");

            if(strInfoIdBelongToScriptInfoID != "0")
            {
                string strScriptID = tableClientScript.GetIniData(strInfoIdBelongToScriptInfoID, "name");
                return strScriptID;
            }
        }
        catch(System.Exception e)
        {
            Debug.LogError("not find script: " + NpcId + ": " + e.Source + ": " + e.Message);
		}

        return string.Empty;
    }

	//是否是可以tab选中的
    public bool IsTabSelectType()
    {
		byte npctype= GetNPCType();

		// Which NPC types Tab may select depends on the guaji mode. In the offline-challenge and
		// DanLuShouWei modes, the ObjSoldiers cast runs only after npctype == 6 matched, thanks to
		// short-circuiting.
		if(GuajiManager.m_CurGuaJiType == GuajiManager.EGuaJiType.NORMAL)
		{
			if (npctype == 1 || npctype == 5 || npctype == 7 || npctype == 4)//4：boss,5:精英怪/5:世界boss/7跨服boss
			{
				return true;
			}
		}
		else if(GuajiManager.m_CurGuaJiType == GuajiManager.EGuaJiType.OFFLINECHALLENGE)
		{
			//离线挑战可以选自己的要火拼，此外选npc
			if ((npctype == 6 && ((ObjSoldiers)this).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID())||
				(npctype == 0 && GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER))
			{
				return true;
			}
		}
		else if(GuajiManager.m_CurGuaJiType == GuajiManager.EGuaJiType.DanLuShouWei)
		{
			// DanLuShouWei combines the normal hostile types with other masters' soldiers
			// (excluding my current partner's general) and other players.
			if ( (npctype == 1 || npctype == 5 || npctype == 7 || npctype == 4) ||
					(npctype == 6 && ((ObjSoldiers)this).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID() && HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid != ((ObjSoldiers)this).m_GeneralData.m_i64GeneralGUID)||
					(npctype == 0 && GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER) )
			{ 
				return true;
			}
		}

		return false;
    }

    /// <summary>
    /// 离线挑战最终是火拼，而火拼可以选中上转杀戮状态的将领故这个可以选中的范围有所收缩
    /// </summary>
    /// <returns></returns>
    public bool IsOffLineChallengeTabSelectType()
    {
        // Same test as the offline-challenge branch of IsTabSelectType: type 6 soldiers of other
        // masters, or other players of type 0.
        byte npctype = GetNPCType();
        bool result = false;
        if (
            (npctype == 6 && ((ObjSoldiers)this).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID())||
            (npctype == 0 && GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            )
        {
            result = true;
        }

        return result;
    }
}
