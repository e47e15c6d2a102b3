/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the shared
 * NPC dialog.
 */
using UnityEngine;
public class T1ShiMei : NpcBaseTalk 
{
	public T1ShiMei() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add(1);
		m_NpcTaskList.Add(2100);
		// 2104, 2105 and 2106 are also in T3ShiDi's list, so either NPC can load those talks.
		m_NpcTaskList.Add(2104);
		m_NpcTaskList.Add(2105);
		m_NpcTaskList.Add(2106);
		m_NpcTaskList.Add(2108);
		m_NpcTaskList.Add(2109);
		m_NpcTaskList.Add(2110);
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
