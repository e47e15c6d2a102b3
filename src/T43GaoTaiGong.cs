/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T43GaoTaiGong : NpcBaseTalk 
{
	public T43GaoTaiGong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

		// All ten ids here also appear in T14TangTaiZong's list, so either NPC can load those
		// tasks' talk.
		m_NpcTaskList.Add (90);
		m_NpcTaskList.Add (93);
		m_NpcTaskList.Add (1009);
		m_NpcTaskList.Add (1011);
		m_NpcTaskList.Add (1013);
		m_NpcTaskList.Add (1014);
		m_NpcTaskList.Add (1702);
		m_NpcTaskList.Add (2128);
		m_NpcTaskList.Add (2132);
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
