/*
 * Start lists task ids 2101 to 2103. Init loads the talk of an accepted one not in state 4, else a
 * random talk; ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T2DaShiXiong : NpcBaseTalk 
{
	public T2DaShiXiong() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add (2101);
		m_NpcTaskList.Add (2102);
		m_NpcTaskList.Add (2103);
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
