/*
 * Init loads the talk of task 131 when it is accepted and not in state 4, else a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T23ZhuBaJie : NpcBaseTalk 
{
	public T23ZhuBaJie() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add (131);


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
