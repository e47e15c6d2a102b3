/*
 * Handles the sky trial task panel, the player's three-part task slots and the NPC and tracking
 * markers tied to them. Init reads the completion limit from globalconf and registers a PriorityUI
 * for the panel. UpdateSkyTask derives each slot's task ID from its quality and the completed
 * count, takes the state from the matching entry in m_yijieTaskList, and writes it back into
 * m_skyTaskList. AcceptSkyTask chooses between give-up, prize claim, failure notice and accept
 * request by the slot's state and the two limits. SetSkyTaskState and SkyNpcState keep the board
 * and the NPC effect in line, and CheckSkyTaskState adds or removes the tracking entry. Most of
 * the counts come from MAZE-type tasks in m_yijieTaskList.
 */
using System;
using UnityEngine;

public class SkyTaskManager : UIBase
{
	private static SkyTaskManager m_Manager; //创建无双历练任务管理类
	public SkyTaskBoard m_skyBoard;
	public SkyTaskData m_skyData;
	/// <summary>
	/// Cached by SkyNpcState when it is passed an NPC, so later calls without an argument can
	/// refresh the same NPC's effect.
	/// </summary>
	private ObjMonster m_skyNPC;
	public static SkyTaskManager Get() 
	{
		if (m_Manager == null)
		{
			m_Manager = new SkyTaskManager();
			m_Manager.Init();
		}

		return m_Manager;
	}
	
	public override void Init() 
	{
		m_Name = "SkyTaskManager";
		m_SrcName = "SkyTaskBoard";
		
		m_skyData = new SkyTaskData();
		
		new PriorityUI(this, PriorityType.PRIOR_SKYTASK, WeightType.WEIGHT_ONE, true);
		Table conf = TableManager.Get().GetTableFrom("globalconf");
		m_skyData.m_finishLimit = Convert.ToInt32(conf.GetIniData("TianTingTaskUpLimit","Value"));
	}
	
	public override void Show(bool isShow)  
	{
		PrioritySet(isShow);
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if( m_skyBoard != null)
		{
			m_skyBoard.gameObject.SetActiveRecursively(isShow);
			// The board is moved back to the local origin on every call once it exists.
			m_skyBoard.transform.localPosition = Vector3.zero;
			m_skyData.m_isopened = true;
			if(isShow)
			{
				m_skyBoard.InitClose();
				UpdateAll();
			}
		}
	}
	/// <summary>
	/// 打开无双历练任务
	/// </summary>
	public void OpenSkyTask()
	{
		 Show(true);
	}
	
	public void UpdateSkyTask()
	{
		for(int i = 1; i <= GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
		{
			SkyTaskAttr skyAttr = new SkyTaskAttr();
			// Example: slot i = 2, 3 completed and a limit of 10 give 6000 + 200 + 3 = 6203, plus
			// 1 because 3 < 10, so 6204; at the limit the +1 is dropped.
			skyAttr.m_skyTaskID = 6000 + i * 100 + m_skyData.m_finishedCount;
			if(m_skyData.m_finishedCount < m_skyData.m_finishLimit)
			{
				skyAttr.m_skyTaskID += 1;
			}
			skyAttr.m_taskQuality = i;
			skyAttr.m_taskState = (int)EMYIJIETASKSTATE.EYTS_TASK_ACCEPT;
			// The state defaults to accept and is replaced by the state of any yijie task with the
			// same ID; if several match, the last one wins.
			for(int j = 0; j < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; j++)
			{
				if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[j].taskID == skyAttr.m_skyTaskID)
				{
					skyAttr.m_taskState = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[j].taskState;
				}
			}
			// Slots are overwritten in place, so m_skyTaskList must already hold one entry per
			// quality; its count sets how many are rebuilt.
			GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i-1] = skyAttr;
		}
		UpdateAll();
	}
	
	public void AcceptSkyTask(int skyaskid)
	{
		for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
		{
			if(GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_skyTaskID == skyaskid)
			{
				// Only submit, finish and lose states end the method here; any other state, or no
				// matching slot, falls through to the limit checks and the accept request.
				switch(GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_taskState)
				{
				case (int)EMYIJIETASKSTATE.EYTS_TASK_SUBMIT:
					GiveupSkyTask();
					return;
				case (int)EMYIJIETASKSTATE.EYTS_TASK_FINISH:
					WindowTaskManager.Get().GetPrize(skyaskid);
					return;
				case (int)EMYIJIETASKSTATE.EYTS_TASK_LOSE:
					ScreenFlowWordMgr.Get().Add(12518);
					return;
				}
				break;
			}
		}
		
		if(m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
		{
			ScreenFlowWordMgr.Get().Add(String.Format(GameUI.Get().GetDicText(12520),m_skyData.m_finishLimit), 0);
			return;
		}
		
		// GetSkyTaskCount counts MAZE tasks already held, so the request is refused once that
		// reaches m_acceptLimit.
		if(GetSkyTaskCount() >= m_skyData.m_acceptLimit)
		{
			ScreenFlowWordMgr.Get().Add(12521);
			return;
		}
		
		SendAcceptSkyTaskMsg msg = new SendAcceptSkyTaskMsg();
		// The quality is recovered from the ID: 6204 % 6000 = 204 and 204 / 100 = 2, the slot
		// number that UpdateSkyTask used.
		msg.quality = (byte)(skyaskid % 6000 / 100);
		msg.Send();
	}
	
	public void GiveupSkyTask()
	{
		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = GameUI.Get().GetDicText(12522);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
		// The second button of the horizontal two-button popup runs ConfirmGiveupSkyTask.
		deploy.m_Function2 = new Func2(ConfirmGiveupSkyTask);
		Popbox2Manager.Get().Show(deploy, true);
		
	}
	
	private void ConfirmGiveupSkyTask(bool b)
	{
		// Only the first MAZE task in m_yijieTaskList is given up; the bool argument is not read.
		for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == (int)EMTASKTYPE.EMTT_MAZE)
			{
				TaskGiveUpMsg msg = new TaskGiveUpMsg();
				msg.taskID = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID;
				msg.Send();
				return;
			}
		}
	}
	
	public void UpdateAll()
	{
		if(m_skyBoard != null)
		{
			for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
			{
				// Slots with ID 0 are skipped; the others are copied into m_skyDetailList at the
				// same index, which therefore needs at least as many entries as m_skyTaskList.
				if(GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_skyTaskID != 0)
				{
					m_skyData.m_skyDetailList[i].m_skyAttr = GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i];
					UpdateSkyTaskUI(m_skyData.m_skyDetailList[i].m_skyAttr.m_skyTaskID);
				}
			}
		}
	}
	/// <summary>
	/// 生成无双历练任务窗口
	/// </summary>
	public void UpdateSkyTaskUI(int taskid)
	{
		if(m_skyBoard != null)
		{
			m_skyBoard.UpdateSkyTaskView(taskid);
		}
	}
	/// <summary>
	/// 获得无双历练任务数（接取但未完成的）
	/// </summary>
	/// <returns></returns>
	public int GetSkyTaskCount()
	{
		int count = 0;
		for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == (int)EMTASKTYPE.EMTT_MAZE)
			{
				count = count + 1;
			}
		}
		return count;
	}
	/// <summary>
	/// 获得未完成的无双历练任务数
	/// </summary>
	/// <returns></returns>
	public int GetUndoneSkyTaskCount()
	{
		int count = 0;
		for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			// Counts MAZE tasks in the submit state, the same state that AcceptSkyTask answers
			// with the give-up prompt.
			if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == (int)EMTASKTYPE.EMTT_MAZE 
				&& GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskState == (int)EMYIJIETASKSTATE.EYTS_TASK_SUBMIT)
			{
				count = count + 1;
			}
		}
		return count;
	}
	/// <summary>
	/// 设置无双历练任务状态
	/// </summary>
	/// <param name="taskid"></param>
	/// <param name="taskstate"></param>
	public void SetSkyTaskState(int taskid,int taskstate)
	{
		foreach(SkyTaskAttr skyattr in GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList)
		{
			if(skyattr.m_skyTaskID == taskid)
			{
				// The iteration variable can be assigned a field only because SkyTaskAttr is a
				// class, so the change lands in the list entry itself; only the first slot with
				// this ID is changed.
				skyattr.m_taskState = taskstate;
				UpdateAll();
				SkyNpcState();
				return;
			}	
		}
	}
	/// <summary>
	/// 更新无双历练完成次数
	/// </summary>
	/// <param name="finishcount"></param>
	public void UpdateFinishCount(int finishcount)
	{
		m_skyData.m_finishedCount = finishcount;
	}
	/// <summary>
	/// 无双NPC状态
	/// </summary>
	public void SkyNpcState(ObjMonster obj = null)
	{
		if(obj != null)
		{
			m_skyNPC = obj;
		}
		if(m_skyNPC != null)
		{
			// The NPC shows the TAN effect only while both the accept limit and the completion
			// limit leave room; otherwise its effect is set to NULL.
			if(GetSkyTaskCount() >= m_skyData.m_acceptLimit)//接任务数达到上限
			{
				m_skyNPC.TaskEffect(TaskEffectType.NULL);
				return;
			}
			if(m_skyData.m_finishedCount >= m_skyData.m_finishLimit)//完成任务数达到上限
			{
				m_skyNPC.TaskEffect(TaskEffectType.NULL);
				return;
			}
			m_skyNPC.TaskEffect(TaskEffectType.TAN);
		}
	}
	
	public void CheckSkyTaskState()
	{
		// Nothing happens until the tracking board exists; the level check also creates
		// SkyActivityCoverManager through Get if needed.
		if(ZhuizongManager.Get().m_zzBroad != null)
		{
			if(GameMain.m_sGameMain.m_Me.GetLevel() < SkyActivityCoverManager.Get().m_Data.m_signupLevel) 
			{
				return;
			}
			if(m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
			{
				ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstSkyTask);
				return;
			}
			// Example: a limit of 10 with 8 completed and 2 held gives 10 >= 10, so the entry is
			// removed even though neither count alone reached the limit.
			if(GetSkyTaskCount() + m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
			{
				ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstSkyTask);
				return;
			}
			// The entry is added only when no MAZE task is held; with tasks held and room left, it
			// is left as it is.
			if(GetSkyTaskCount() == 0)
			{
				ZhuizongManager.Get().AddYijieZZ(WindowTaskManager.Get().firstSkyTask);
				return;
			}
		}
	}
}
