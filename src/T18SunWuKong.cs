/*
 * Init loads the talk of task 51 when it is accepted and not in state 4, else a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T18SunWuKong : NpcBaseTalk 
{
	public T18SunWuKong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add(51);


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
