/*
 * Base NPC dialog script plus a helper that fills its talk lines from config tables. Start reads
 * the NPC name from npc_main and registers the script with NPCDialogManager. Subclasses override
 * Init to pick a task talk through SetNpcTaskTalk or fall back to a random talk. NpcTalkTouch
 * loads the matching NPC and player lines into two parallel lists. EventNext walks both lists with
 * the shared m_Page index until the player lines run out, then TalkEnd hides the dialog and
 * reports the talk to WindowTaskManager.
 */
using UnityEngine;
using System.Collections.Generic;
public class NpcBaseTalk : MonoBehaviour 
{
	public List<int> m_NpcTaskList;
	public string m_TitleName = string.Empty;
	public List<string> m_NpcTalkList;
	public List<string> m_MeTalkList;
	public NpcTalkTouch m_TalkTouch;
	public int m_Page;
	public eNPCDIALOGTYPE m_eDialogType;
	public int m_FuncNum;
	public int m_NpcID;
	public int taskID;
	public Table m_NpcTable;
	
	public NpcBaseTalk()
	{
		m_NpcTaskList=new List<int>();
		m_NpcTalkList=new List<string>();
		m_MeTalkList=new List<string>();
		m_TalkTouch=new NpcTalkTouch();
	}
	
	public virtual void Start()
	{
		m_NpcTable=TableManager.Get().GetTableFrom("npc_main");
		m_TitleName = m_NpcTable.GetIniData(m_NpcID.ToString(),"name");
		NPCDialogManager.Get().AddNpcScript(m_NpcID,this);
	}
	//对话加载完毕后初始化任务相关处理
	public virtual void Init()
	{
	}
	/// <summary>
	/// Returns true on the first accepted task that is not in state 4 and whose id is in temp's
	/// list. On a match it sets taskID, loads that task's talk and shows the skip button; with no
	/// match it hides the button.
	/// </summary>
	public bool  SetNpcTaskTalk(NpcBaseTalk temp)
	{
		foreach(TaskStruct ts in  GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
		{
			//允许接的任务
			int taskidint=ts.taskID;
			if(ts.taskType==5)
			{
				// Type 5 ids are divided by 100 before matching, so 160105 matches a list entry of
				// 1601.
				taskidint=ts.taskID / 100;
			}
			foreach(int index in temp.m_NpcTaskList)
			{
				if(taskidint==index && ts.taskState!=4)
				{
					taskID=taskidint;
					m_TalkTouch.SetTaskTalkContent(temp.taskID,temp.m_NpcID,temp);
					NPCDialogManager.Get().m_npcDialogBroad.SkipBtnShow(true);
			        return true;
				}
			}
		}
		NPCDialogManager.Get().m_npcDialogBroad.SkipBtnShow(false);
		return false;
	}
	public string GetNextNpcTalk()//获取npc的下一句
	{
		string npcstr=string.Empty;
		if(m_Page<m_NpcTalkList.Count)
		{
			npcstr=m_NpcTalkList[m_Page];
		}
		return npcstr;
	}
	
	public string GetNextMeTalk()//获取自己的下一句
	{
		string mestr=string.Empty;
		if(m_Page<m_MeTalkList.Count)
		{
			mestr=m_MeTalkList[m_Page];
			m_Page++;
		}
		return mestr;
	}
	
	public string GetTaskTitle()
	{
		if(taskID==0)
		{			
			return string.Empty;			
		}
		return GameUI.Get().GetDicText(12559)+WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskID,4),0).taskName;
	}
	public string GetFuncNpcTalk()//获取功能NPC菜单的提示语；
	{
		string fundialog=string.Empty;
		if(m_NpcTalkList.Count>0)
		{
			fundialog=m_NpcTalkList[0].ToString();
		}
		return fundialog;
	}
	
	public virtual string GetFun1Content()
	{
		return string.Empty;
	}
	
	public virtual string GetFun2Content()
	{
		return string.Empty;
	}
	
	public virtual string GetFun3Content()
	{
		return string.Empty;
	}
	
	public virtual void Recover()
	{
		m_Page=0;
	}
	public virtual void Event1()
	{
		
	}
	public virtual void Event2()
	{
		
	}
	public virtual void Event3()
	{
		
	}
	
	public void EventNext()
	{
		if(m_Page<m_MeTalkList.Count)
		{
		    // Arguments are evaluated left to right, so the NPC line at m_Page is read before
		    // GetNextMeTalk advances it. With two pairs this shows pair 0, then pair 1, then ends
		    // the talk.
		    NPCDialogBroad.NextPage(GetNextNpcTalk(),GetNextMeTalk(),GetTaskTitle());
		}
		else
		{
			TalkEnd();
		}
	}
	
	public void InitFuncDialog()
	{
        NPCDialogBroad.InitFuncDialog(GetFuncNpcTalk(),GetFun1Content(),GetFun2Content(),GetFun3Content());
	}
	
	public virtual void ShowUIBoard()
	{
		
	}
    public virtual void TalkEnd()
    {
        NPCDialogManager.Get().Show(false);
        WindowTaskManager.Get().TalkOver(taskID,m_NpcID);
        // TalkOver receives the task id before it is cleared to 0.
        if(taskID!=0)
        {
        	taskID=0;
        }
    }
}

public class NpcTalkTouch
{
	private int m_TalkId;//对话状态
	private Table tasktable; //任务表
	public NpcTalkTouch()
	{
		m_TalkId=0;//默认0
	}

	/// <summary>
	//此函数要么是获取玩家当前任务对应NPC的对话内容，要么是NPC的功能对话语句（任务ID是0）
	/// </summary>
	public void SetTaskTalkContent(int taskid,int npcid, NpcBaseTalk t_BaseTalk)
	{
		if(tasktable==null)
		{
			tasktable = TableManager.Get().GetTableFrom("task_main"); //加载任务表
		}	
		string taskidstr=WindowTaskManager.ParseInttoString(taskid,4);
        // Convert.ToInt32 throws if Talk_ID is not numeric.
        m_TalkId=System.Convert.ToInt32(tasktable.GetIniData(taskidstr, "Talk_ID"));//获取对话ID.	
		SetTalkContent(m_TalkId, t_BaseTalk);
	}
	
	public void SetTalkContent(int talkid, NpcBaseTalk t_BaseTalk)
	{
		m_TalkId=talkid;
		t_BaseTalk.m_NpcTalkList.Clear ();
		t_BaseTalk.m_MeTalkList.Clear();
		int talk_sent_num = System.Convert.ToInt32(NPCDialogManager.Get().GetStringFromNpcTalkTable (m_TalkId.ToString (), "sent_num"));//获取去配置表中定义的说话条数
		// Lines come in n/p pairs, so a sent_num of 5 loads n1, p1, n2 and p2, and the odd line is
		// dropped. A sent_num of 0 leaves both lists empty. m_Page is not reset here.
		for (int idx = 0; idx < talk_sent_num/2; ++idx) {
			t_BaseTalk.m_NpcTalkList.Add (NPCDialogManager.Get().GetStringFromNpcTalkTable (m_TalkId.ToString (), "n" + (idx + 1)));
			t_BaseTalk.m_MeTalkList.Add (NPCDialogManager.Get().GetStringFromNpcTalkTable (m_TalkId.ToString (), "p" + (idx + 1)));			
		}		
	}
	
	
	/// <summary>
	/// NPC随机对话.
	/// </summary>
	public void SetRandomTalkContent(NpcBaseTalk t_BaseTalk)
	{
		// Unity's int Random.Range excludes its maximum, so the talk ids run from 200001 to
		// 200010.
		int randNum=Random.Range (1,11);
	    m_TalkId = 200000+ randNum ;
		SetTalkContent(m_TalkId, t_BaseTalk);
	}
	
	
}
