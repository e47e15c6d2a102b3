/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T39Tudi : NpcBaseTalk 
{
	public T39Tudi() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// A type 5 task numbered 51300 is divided by 100 and matches 513 here.
		m_NpcTaskList.Add (35);
		m_NpcTaskList.Add (21);
		m_NpcTaskList.Add (37);
		m_NpcTaskList.Add (38);
		m_NpcTaskList.Add (513);
		m_NpcTaskList.Add (519);
		m_NpcTaskList.Add (1522);
		m_NpcTaskList.Add (1546);
		m_NpcTaskList.Add (1547);
		m_NpcTaskList.Add (1548);
		m_NpcTaskList.Add (1549);
		m_NpcTaskList.Add (1550);
		m_NpcTaskList.Add (1559);
		m_NpcTaskList.Add (1576);
		m_NpcTaskList.Add (1606);
		m_NpcTaskList.Add (1607);
		m_NpcTaskList.Add (1608);
		m_NpcTaskList.Add (1613);

		// The blank line above only groups the ids; all 22 entries are matched the same way.
		m_NpcTaskList.Add (2203);
		m_NpcTaskList.Add (2204);
		m_NpcTaskList.Add (2205);
		m_NpcTaskList.Add (2206);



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
