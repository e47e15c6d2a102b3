/*
 * Init loads the talk of task 43 when it is accepted and not in state 4, else a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T17SunWuKong : NpcBaseTalk 
{
	public T17SunWuKong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add(43);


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
