/*
 * Drives a panel that shows up to three sky tasks and how many of them are finished. Start
 * registers the board with SkyTaskManager, puts its three detail widgets into the shared
 * m_skyDetailList, styles the common sprites and hides the details. UpdateSkyTaskView then finds a
 * detail by task ID, loads that task's TaskStruct, and fills in its state, name and goal text.
 * DisposeGoal builds the goal text by flattening the "{...}" markup in the task goal and adding a
 * progress suffix.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class SkyTaskBoard : MonoBehaviour
{
	/// <summary>
	/// Shared with SkyTaskManager; it holds the finished count, the finish limit and the detail
	/// list that GetSkyDByTaskID searches.
	/// </summary>
	private SkyTaskData m_skyData;
	public SkyTaskDetail m_taskdetail1;
	public SkyTaskDetail m_taskdetail2;
	public SkyTaskDetail m_taskdetail3;
	public UILabel m_FinishLabel; 
	public UILabel m_IntroLabel;
	public UILabel m_TipsLabel;
	/// <summary>
	/// Background sprites; their names decide which of the two background colours each one gets.
	/// </summary>
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();
	
	void Start()
	{
		GameUI.Get().m_GameList.Add(SkyTaskManager.Get());
		SkyTaskManager.Get().m_skyBoard = this;
		m_skyData = SkyTaskManager.Get().m_skyData;
		// The details must be in the shared list before any update runs, or GetSkyDByTaskID finds
		// nothing and UpdateSkyTaskView returns early.
		m_skyData.m_skyDetailList.Add(m_taskdetail1);
		m_skyData.m_skyDetailList.Add(m_taskdetail2);
		m_skyData.m_skyDetailList.Add(m_taskdetail3);
		// The intro text is indented with four leading spaces.
		m_IntroLabel.text ="    "+ GameUI.Get().GetDicText(12509);
		m_TipsLabel.text = GameUI.Get().GetDicText(12508);
		foreach(UISprite s in m_PubBgList)
		{
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "bg";
			// Any sprite whose name contains 1, 2 or 3 gets the second colour, so "bg2" gets
			// m_BGColor2 and "bg" gets m_BGColor1.
			if(s.name.Contains("1")||s.name.Contains("2")||s.name.Contains("3"))
			{
			    s.color = GameUI.Get().m_BGColor2;
			}
			else
			{
			    s.color = GameUI.Get().m_BGColor1;
			}
		}
		foreach(UISprite s in m_PubTagList)
		{
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "tag1";
			s.MakePixelPerfect();
		}
		foreach(UISprite s in m_PubXianList)
		{
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "fengexian";
			s.MakePixelPerfect();
		}
		m_taskdetail1.m_NoticeLabel.text = GameUI.Get().GetDicText(10617);
		m_taskdetail2.m_NoticeLabel.text = GameUI.Get().GetDicText(10618);
		m_taskdetail3.m_NoticeLabel.text = GameUI.Get().GetDicText(10619);
		// Fonts are set and the details hidden before the manager refresh, so the refresh starts
		// from a known, hidden state.
		SetFont();
		InitClose();
		SkyTaskManager.Get().UpdateAll();
	}

	/// <summary>
	/// Resets the view: it writes the counter as finished/limit (for example "2/5") and hides all
	/// three details until an update shows them again.
	/// </summary>
	public void InitClose()
	{
		m_FinishLabel.text = m_skyData.m_finishedCount.ToString()+"/"+m_skyData.m_finishLimit.ToString();
		m_taskdetail1.gameObject.SetActiveRecursively(false);
		m_taskdetail2.gameObject.SetActiveRecursively(false);
		m_taskdetail3.gameObject.SetActiveRecursively(false);
	}
	


	private void SetFont()
	{
		// Sends the font to every child that has a SetLabel receiver; with DontRequireReceiver,
		// children that lack one are skipped without an error.
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Shows one detail. It updates the counter, finds the detail, loads the task (first from the
	/// Yijie list, then from the task table) and copies the player level, state and quality into it
	/// before it fills the labels.
	/// </summary>
	public void UpdateSkyTaskView(int taskid)
	{
        
		m_FinishLabel.text = m_skyData.m_finishedCount.ToString()+"/"+m_skyData.m_finishLimit.ToString();
		SkyTaskDetail s = GetSkyDByTaskID(taskid);
		// Task IDs that no detail carries are ignored.
		if(s == null) {return;}
		TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
		if(ts == null)
			ts = WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid,4),0);
		if (ts == null) {return;}
		
		ts.acceptLevel = GameMain.m_sGameMain.m_Me.GetLevel();
		
		ts.taskState = s.m_skyAttr.m_taskState;
		ts.taskQuality = s.m_skyAttr.m_taskQuality;
		
		// The detail is turned on even for a state that has no case below; in that case its state
		// label keeps its old text.
		s.gameObject.SetActiveRecursively(true);
		switch(s.m_skyAttr.m_taskState)
		{
		    case 2://已接取
		        s.m_CharLabel.text = GameUI.Get().GetDicText(10300);
		        break;
		    case 3://可提交
		        s.m_CharLabel.text = GameUI.Get().GetDicText(10301);
		        break;
		    case 4://未接取
		        s.m_CharLabel.text = GameUI.Get().GetDicText(10265);
		        break;
		    case 5://可接取
		        s.m_CharLabel.text = GameUI.Get().GetDicText(10266);
		        break;
		}
		s.m_NameLabel.text = ts.taskName;
		s.m_GoalLabel.text = DisposeGoal(ts,s);
        // While the board itself is inactive, the labels are still filled in but the detail is
        // turned off again, so it doesn't show over a hidden board.
        if (!this.gameObject.active)
            s.gameObject.SetActiveRecursively(false);
        
    }
    
	/// <summary>
	/// Linear search that skips null entries and returns the first detail whose ID matches, or null
	/// if none does.
	/// </summary>
	SkyTaskDetail GetSkyDByTaskID(int taskid)
	{
		for (int i = 0;i<m_skyData.m_skyDetailList.Count;++i)
		{
			if(m_skyData.m_skyDetailList[i]!=null&&m_skyData.m_skyDetailList[i].m_skyAttr.m_skyTaskID == taskid)
			{
				return m_skyData.m_skyDetailList[i];
			}
		}
		return null;
	}
	/************处理任务目标显示********************/
	
	string DisposeGoal(TaskStruct ts,SkyTaskDetail skyd)
	{
		// Newlines are removed first, then the text is split at '{'. A piece with no '}' is copied
		// as it is. In a piece with a '}', only the text between the last comma and the '}' is
		// kept, and the rest of the piece follows it. Example: "Kill {12,3,Wolf} now" gives "Kill
		// " + "Wolf" + " now". With no comma, index2 is -1, so the whole text up to the '}' is
		// kept.
		string front = ts.taskGoal.Replace("\n",string.Empty);
		string[] ss = front.Split('{');
		string reverse = string.Empty;
		foreach(string s1 in ss)
		{
			if(s1!=string.Empty){
				int index1 = s1.IndexOf("}");
				if(index1 == -1)
				{
					reverse += s1;
				}
				else
				{
					string left = s1.Substring(0, index1 + 1);
					string right = s1.Substring(index1 + 1, s1.Length - left.Length); 
					int index2 = left.LastIndexOf(",");
					reverse += left.Substring(index2 + 1, index1 - index2 - 1);
					reverse += left.Substring(index1 + 1, left.Length - index1 - 1);
					reverse += right;
				}
			}
		}
		// Tasks in states 4 and 5 get dictionary text 10268 instead of a progress count. Other
		// states get "(current/target)" from the counter that fits the subtask type. Types with no
		// case get no suffix.
		if(skyd.m_skyAttr.m_taskState == 5 || skyd.m_skyAttr.m_taskState == 4)
			reverse += GameUI.Get().GetDicText(10268);
		else
		switch (ts.subTaskType)
		{
		    case eSubTask.Task_Monster_Cul_Lv:
		        reverse += "(0/1)";
		        break;
		    case eSubTask.Task_Monster_Cul:
		        reverse += "("+ts.m_curMonster1Count+"/" + ts.m_Monster1Count + ")";
		        break;
		    case eSubTask.Task_Get_Items_Number:
		        reverse += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
		        break;
		    case eSubTask.Task_Get_Items:
		        reverse += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
		        break;
		    case eSubTask.Task_Use_Items:
		        reverse += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
		        break;
		    case eSubTask.Task_MultiMonster_Cul:
		        reverse += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
		        break;
		    case eSubTask.Task_UseItem_Address:
		        reverse += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
		        break;
		    case eSubTask.Task_Talk_NPC:
		        reverse += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
		        break;
		    case eSubTask.Task_Fb_TimesLost:
		        reverse += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
		        break;
		    case eSubTask.Task_GetSliverDrop:
		        reverse += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
		        break;
		    case eSubTask.Task_AcceptEscort:
		        reverse += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
		        break;
		    case eSubTask.Task_EscortSuccess:
		        reverse += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
		        break;
		    default:
		        break;
		}
		return reverse;
	}
}
