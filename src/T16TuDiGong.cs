/*
 * Start adds no task ids, so unless the list already holds some, Init falls back to a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T16TuDiGong : NpcBaseTalk 
{
	public T16TuDiGong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;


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
