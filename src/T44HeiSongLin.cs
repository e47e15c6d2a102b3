/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T44HeiSongLin : NpcBaseTalk 
{
	public T44HeiSongLin() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

		// Matching stops at the first of the player's accepted tasks found in this list. When
		// several match, the player's task order decides which talk loads.
		m_NpcTaskList.Add(500);
		m_NpcTaskList.Add (505);
		m_NpcTaskList.Add (509);
		m_NpcTaskList.Add (524);
		m_NpcTaskList.Add (82);
		m_NpcTaskList.Add (137);
		m_NpcTaskList.Add (140);
		m_NpcTaskList.Add (148);
		m_NpcTaskList.Add (1524);
		m_NpcTaskList.Add (1527);
		m_NpcTaskList.Add (1528);
		m_NpcTaskList.Add (1530);
		m_NpcTaskList.Add (1565);
		m_NpcTaskList.Add (1609);
		m_NpcTaskList.Add (1610);
		m_NpcTaskList.Add (1611);
		m_NpcTaskList.Add (1612);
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
