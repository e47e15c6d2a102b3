/*
 * Init loads the talk of task 1615 when it is accepted and not in state 4, else a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T47WukongYuanhun : NpcBaseTalk 
{
	public T47WukongYuanhun() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add(1615);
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
