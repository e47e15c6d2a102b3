/*
 * Init loads the talk of a listed accepted task, else a random talk; ShowUIBoard opens the NPC
 * dialog. These three ids are also in T1ShiMei's list.
 */
using UnityEngine;
public class T3ShiDi : NpcBaseTalk 
{
	public T3ShiDi() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add(2104);
		m_NpcTaskList.Add(2105);
		m_NpcTaskList.Add(2106);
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
