/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T41TuDiGong : NpcBaseTalk 
{
	public T41TuDiGong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// Each id is checked against every accepted task, so a type 5 task numbered 160200 matches
		// 1602 after division by 100.
		m_NpcTaskList.Add(1505);
		m_NpcTaskList.Add(1518);

		m_NpcTaskList.Add(1600);
		m_NpcTaskList.Add(1602);
		m_NpcTaskList.Add(1614);
		m_NpcTaskList.Add(2119);
		m_NpcTaskList.Add(2120);
		m_NpcTaskList.Add(2135);
		m_NpcTaskList.Add(2202);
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
