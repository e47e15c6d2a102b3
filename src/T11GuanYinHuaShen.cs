/*
 * Init loads the talk of an accepted task in this list, else a random talk; ShowUIBoard opens the
 * shared NPC dialog.
 */
using UnityEngine;
public class T11GuanYinHuaShen : NpcBaseTalk 
{
	public T11GuanYinHuaShen() 
	{
		
	}
	public override void Start()
	{
		base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// A type 5 task numbered 160300 is divided by 100 and matches 1603 here.
		m_NpcTaskList.Add (1601);
		m_NpcTaskList.Add (1603);
		m_NpcTaskList.Add (1604);
		m_NpcTaskList.Add (1605);
		m_NpcTaskList.Add (1503);
		m_NpcTaskList.Add (1510);
		m_NpcTaskList.Add (1517);
		m_NpcTaskList.Add (1519);
		m_NpcTaskList.Add (17);
		m_NpcTaskList.Add (2130);
		m_NpcTaskList.Add (2127);
		
	}

	public override void Init()
	{
		if (SetNpcTaskTalk (this) == false)
		{
			m_TalkTouch.SetRandomTalkContent (this);
		}
	}

	public override void ShowUIBoard()
	{
		NPCDialogManager.Get ().Show (this);
	}
}
