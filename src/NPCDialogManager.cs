/*
 * Drives the NPC talk board as a lazily created single instance. Each NPC id can have a registered
 * talk script. When the player stops at an NPC, either that script's board opens, or, if a pending
 * task names that NPC, the reward board opens. Show(bool) shows or hides the board and takes one
 * of two paths. With a stored script, it initialises the script and titles the board from it. With
 * no script, it builds a reward page from the npctalk table for the task set by GetTaskReward, so
 * that call must come first. Hiding also returns the player from the talk state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCDialogManager : UIBase
{
    // 对话界面类型（m_npcDialogBroadType 的取值）
    public static class EM_NPCDIALOG_TYPE
    {
        public const NPCDialogBroadType NPC_DIALOG_NORMAL = NPCDialogBroadType.NPCDialogBroadType_Normal;
    }

    /// <summary>
    /// Created by Get on its first call and returned unchanged on every later call.
    /// </summary>
    private static NPCDialogManager m_Manager;
    public NPCDialogBroad m_npcDialogBroad = null;
    public NPCDialogData m_npcDialogData= null;
    /// <summary>
    /// Cleared only, never destroyed. SetNPCDialogBoardType keeps its contents while
    /// not_finish_taskid is nonzero.
    /// </summary>
    public ArrayList m_rewardDataList = new ArrayList();
    /// <summary>
    /// Every element is treated as a GameObject and destroyed by ClearRewardItemList.
    /// </summary>
    public ArrayList m_rewardItemList = new ArrayList();

    /// <summary>
    /// Set by Show(NpcBaseTalk) and cleared on any hide that finds it set. Whether it is null
    /// decides which path Show(bool) takes.
    /// </summary>
    private NpcBaseTalk m_BaseTalk = null;

    /// <summary>
    /// Fetched from TableManager on the first GetStringFromNpcTalkTable call, then reused.
    /// </summary>
    private Table npctalktable = null;
    public NPCDialogBroadType m_npcDialogBroadType = NPCDialogBroadType.NPCDialogBroadType_Normal;

    /// <summary>
    /// Set by GetTaskReward. Read by Show when no script is stored or the board type is not Normal,
    /// and by LingQu.
    /// </summary>
    private TaskStruct taskStruck = null;
    /// <summary>
    /// Zero means no pending task. A nonzero id makes MoveStopNpcTalkWin compare the NPC with that
    /// task's talk NPC.
    /// </summary>
    public int not_finish_taskid=0;

    public NPCDialogManager()
    {

    }

    public static NPCDialogManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NPCDialogManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "NPCDialogManager";
        m_SrcName = "NPCDialogBroad";
        m_npcDialogData = new NPCDialogData();
        new PriorityUI(this, PriorityType.PRIOR_NPCTALK, WeightType.WEIGHT_ONE, true);
    }

    /// <summary>
    /// The first show only requests the board asset and passes this method as the callback, so the
    /// body below does nothing until m_npcDialogBroad is assigned; a hide before it loads nothing
    /// (a task handed in or given up away from any NPC).
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
		if (!m_is_SendLoad && isShow)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName, new EUISectionFunc( Show ),true);
		}
		// m_is_SendLoad is never reset here, so the asset is requested at most once per instance.
		if(m_npcDialogBroad != null)
		{
			m_npcDialogBroad.gameObject.SetActiveRecursively(isShow);
		    ForbidOperate.Get().ForbidOtherOperate(m_npcDialogBroad.gameObject, isShow,false);
            if (m_BaseTalk != null)
            {
                // Both branches below work through the static s_BaseDialog, which is kept equal to
                // m_BaseTalk until a hide clears both.
                NPCDialogBroad.s_BaseDialog = m_BaseTalk;
				if(NPCDialogBroad.s_BaseDialog.m_eDialogType == eNPCDIALOGTYPE.NpcDialogType_Normal)
				{
                    if (!isShow)
                    {
                        NPCDialogBroad.s_BaseDialog.Recover();
                        NPCDialogBroad.s_BaseDialog = null;
                        m_BaseTalk = null;
						
						LeaveTalk();
                    }
                    else {
                        NPCDialogBroad.s_BaseDialog.Init();
                        // Checked again after Init. If Init leaves s_BaseDialog null, the board is
                        // not initialised and no talk command is issued.
                        if (NPCDialogBroad.s_BaseDialog != null)
                        {
                            NPCDialogBroad.s_BaseDialog.EventNext();

                            // The board's NPC id comes from the script under the Normal board
                            // type. Under any other type it comes from
                            // taskStruck.m_RewardTalkNpcId1.
                            if (m_npcDialogBroadType == NPCDialogBroadType.NPCDialogBroadType_Normal)
                            {
                                m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName, m_BaseTalk.m_NpcID);
                            }
                            else 
                            {
                                m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName, taskStruck.m_RewardTalkNpcId1);
                            }
                            // The counterpart of LeaveTalk, which issues a ZhanLi command only
                            // while the player's action state is OBJ_STATE_TALK.
                            new ObjActionCommand_Talk(GameMain.m_sGameMain.m_Me);
                        }
                    }
				}
				else
				{
					// Non-Normal dialog types skip Recover on hide, and on show call
					// InitFuncDialog instead of EventNext.
					if(!isShow)
					{
						NPCDialogBroad.s_BaseDialog = null;
						m_BaseTalk = null;
						LeaveTalk();
					}
					else
					{
					    NPCDialogBroad.s_BaseDialog.Init();
						NPCDialogBroad.s_BaseDialog.InitFuncDialog();

                        if (Get().m_npcDialogBroadType == NPCDialogBroadType.NPCDialogBroadType_Normal)
                        {
                            m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName, m_BaseTalk.m_NpcID);
                        }
                        else
                        {
                            m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName, taskStruck.m_RewardTalkNpcId1);
                        }
						new ObjActionCommand_Talk(GameMain.m_sGameMain.m_Me);
					}
					
				}
                // Runs after every show or hide on the script path, putting the board back at its
                // parent's origin.
                m_npcDialogBroad.transform.localPosition = Vector3.zero;
            }
            else
            {
                if (!isShow)
                {
					LeaveTalk();
                }
                else
                {
					// Reads column "n1" of the npctalk row keyed by the task's reward script id.
					// The text after it is dictionary entry 12559 followed by the task name.
					string str = GetStringFromNpcTalkTable(taskStruck.m_RewardTalkScriptId1.ToString(),"n1");
                    string str1 = string.Empty;
					string str2 = GameUI.Get().GetDicText(12559).ToString()+taskStruck.taskName;

                    NPCDialogBroad.NextPage(str,str1,str2);

					// The board title is the "name" column of the npc_main row for the reward NPC.
					string str3 = TableManager.Get().GetTableFrom("npc_main").GetIniData(taskStruck.m_RewardTalkNpcId1.ToString(), "name");

					m_npcDialogBroad.InitByDialogType(eNPCDIALOGTYPE.NpcDialogType_Normal,str3,taskStruck.m_RewardTalkNpcId1);
	
                }
            }
		}
    }

    /// <summary>
    /// Looks up one cell and turns every angle bracket into a square one. For example, "a &lt;x&gt;
    /// b" becomes "a [x] b".
    /// </summary>
    public string GetStringFromNpcTalkTable(string id, string value)
    {
        if (npctalktable == null)
        {
            npctalktable = TableManager.Get().GetTableFrom("npctalk");
        }

        string str = npctalktable.GetIniData(id, value);
		str = str.Replace("<","[");
		str = str.Replace(">","]");
		return str;
	}

    /// <summary>
    /// Acts as a toggle. Before the board exists it always shows; afterwards it inverts the board's
    /// current active flag.
    /// </summary>
    public override void Show()
    {
        if (m_npcDialogBroad == null)
        {
            Show(true);
        }
        else
        {
            bool show = m_npcDialogBroad.gameObject.active;
            Show(!show);
        }
    }

    /// <summary>
    /// A null script is ignored. Otherwise the script is stored before Show(true) reads it.
    /// </summary>
    public void Show(NpcBaseTalk t_baseDialog)
    {
        if (t_baseDialog != null)
        {
            m_BaseTalk = t_baseDialog;
            Show(true);
        }
    }

    public NpcBaseTalk GetNpcScript(int npcid)
    {
        NpcBaseTalk script = null;
        m_npcDialogData.m_NpcScriptList.TryGetValue(npcid, out script);
        return script;
    }

    /// <summary>
    /// The last call wins. Adding a second script for id 5 removes the first, so Add never meets a
    /// duplicate key.
    /// </summary>
    public void AddNpcScript(int npcid, NpcBaseTalk npctalk)
    {
        NpcBaseTalk cTalk = null;
        if (m_npcDialogData.m_NpcScriptList.TryGetValue(npcid, out cTalk))
        {
            m_npcDialogData.m_NpcScriptList.Remove(npcid);
        }
        m_npcDialogData.m_NpcScriptList.Add(npcid, npctalk);
    }

    public void MoveStopNpcTalkWin(int npcid)
    {
        if (not_finish_taskid != 0)
        {
			TaskStruct taskStatus = WindowTaskManager.Get().FindYijieTaskByID(not_finish_taskid);

			// Any NPC other than the pending task's talk NPC gets its own script board, if one is
			// registered.
			if(npcid != taskStatus.m_TalkNpcId1)
			{
                NpcBaseTalk t_baseDialog = null;
                if (m_npcDialogData.m_NpcScriptList.TryGetValue(npcid,out t_baseDialog))
				{
                    t_baseDialog.ShowUIBoard();
				}
			}
			else
			{
				SetNPCDialogBoardType(NPCDialogBroadType.NPCDialogBroadType_Reward);
				// Show() toggles, so if the board is already visible this call hides it.
				Show ();
			}
        }
		else
		{
            NpcBaseTalk t_baseDialog = null;
            // An id with no registered script opens nothing.
            if (m_npcDialogData.m_NpcScriptList.TryGetValue(npcid,out t_baseDialog)) 
			{
                t_baseDialog.ShowUIBoard();
            }
		}
    }

    /// <summary>
    /// Turns the player toward the NPC when it is found, then opens the board either way. MoveToNpc
    /// below only turns the player.
    /// </summary>
    public void MoveStopNpcTalkWinPointTo(int npcid)
    {
		MyObj npcObj =  ObjManager.Get().GetNpcByNpcID(npcid);

		if(npcObj!=null)
		{
			GameMain.m_sGameMain.m_Me.PointTo(npcObj);
		}
		MoveStopNpcTalkWin(npcid);
    }
	
	public void MoveToNpc(int npcid)
	{
		MyObj npcObj =  ObjManager.Get().GetNpcByNpcID(npcid);
		
		if(npcObj!=null)
		{
			GameMain.m_sGameMain.m_Me.PointTo(npcObj);
		}
	}

    public void Skip()
    {
        // Ends the talk only on the Normal board type while a script is stored.
        if (m_npcDialogBroadType == NPCDialogBroadType.NPCDialogBroadType_Normal && m_BaseTalk != null)
        {
            m_BaseTalk.TalkEnd();
        }
    }

	public void LeaveTalk()
	{
		if(GameMain.m_sGameMain.m_Me.GetActionState()==OBJ_ACTION.OBJ_STATE_TALK)
		{
			new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
		}
    }
    
    public void LingQu()
    {
		// Requests the prize for the task last passed to GetTaskReward.
		WindowTaskManager.Get().GetPrize(taskStruck.taskID);
    }

    public void GetTaskReward(TaskStruct task)
    {
        taskStruck = task;
    }

	public void SetNPCDialogBoardType(NPCDialogBroadType type)
	{
		m_npcDialogBroadType  = type;
		switch(type)
		{
		    // The Normal type destroys reward item objects, but clears reward data only when no
		    // task is pending. The Reward type only records the type.
		    case NPCDialogBroadType.NPCDialogBroadType_Normal:
                ClearRewardItemList();
                if (not_finish_taskid == 0)
                {
                    ClearRewardDataList();
                }
		        break;	
			case NPCDialogBroadType.NPCDialogBroadType_Reward:
				
				break;
		}
	}
	
	public void ClearRewardItemList()
	{
        if (m_rewardItemList != null && m_rewardItemList.Count != 0)
		{
			foreach( GameObject tmpobj in m_rewardItemList)
			{
				GameObject.DestroyObject(tmpobj);
			}			
			m_rewardItemList.Clear();
		}
	}
	
	public void ClearRewardDataList()
	{
		if(m_rewardDataList != null && m_rewardDataList.Count!=0)
		{			
			m_rewardDataList.Clear();
		}
	}

    /// <summary>
    /// Runs the base clearing first, then destroys reward item objects and empties the reward data.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        ClearRewardItemList();
        ClearRewardDataList();
    }
}
