/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T13WuJiang : NpcBaseTalk 
{
	public T13WuJiang() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// The order of this list does not matter. SetNpcTaskTalk walks the player's accepted tasks
		// in their own order and takes the first one that appears here, skipping tasks in state 4.
		m_NpcTaskList.Add (1003);
		m_NpcTaskList.Add (20);
		m_NpcTaskList.Add (26);
		m_NpcTaskList.Add (1012);
		m_NpcTaskList.Add (1701);
		m_NpcTaskList.Add (2113);
		m_NpcTaskList.Add (2112);
		m_NpcTaskList.Add (2124);
		m_NpcTaskList.Add (2111);
		m_NpcTaskList.Add (1536);
		m_NpcTaskList.Add (1537);
		m_NpcTaskList.Add (1538);
		m_NpcTaskList.Add (1539);
		m_NpcTaskList.Add (1540);
		m_NpcTaskList.Add (1541);
		m_NpcTaskList.Add (59);
		m_NpcTaskList.Add (1542);
		m_NpcTaskList.Add (1520);
		m_NpcTaskList.Add (1543);
		m_NpcTaskList.Add (1544);
		m_NpcTaskList.Add (1545);
		m_NpcTaskList.Add (63);
		m_NpcTaskList.Add (1521);

		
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
