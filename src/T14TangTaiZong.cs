/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T14TangTaiZong : NpcBaseTalk 
{
	public T14TangTaiZong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// All ten ids in T43GaoTaiGong's list also appear here, so either NPC can load those
		// tasks' talk. Type 5 tasks are matched after division by 100.
		m_NpcTaskList.Add (1005);
		m_NpcTaskList.Add (1006);
		m_NpcTaskList.Add (1008);
		m_NpcTaskList.Add (1010);
		m_NpcTaskList.Add (1013);
		m_NpcTaskList.Add (1014);
		m_NpcTaskList.Add (1700);
		m_NpcTaskList.Add (1702);
		m_NpcTaskList.Add (2122);
		m_NpcTaskList.Add (2123);
		m_NpcTaskList.Add (2132);
		m_NpcTaskList.Add (2128);
		m_NpcTaskList.Add (27);
		m_NpcTaskList.Add (32);
		m_NpcTaskList.Add (56);
		m_NpcTaskList.Add (90);
		m_NpcTaskList.Add (93);
		m_NpcTaskList.Add (1009);
		m_NpcTaskList.Add (1011);
		m_NpcTaskList.Add (2201);

		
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
