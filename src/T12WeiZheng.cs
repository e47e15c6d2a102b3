/*
 * Start lists six task ids. Init loads the talk of the first accepted one not in state 4, else a
 * random talk; ShowUIBoard opens the shared NPC dialog.
 */
using UnityEngine;
public class T12WeiZheng : NpcBaseTalk 
{
	public T12WeiZheng() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add (19);
		m_NpcTaskList.Add (1004);
		m_NpcTaskList.Add (1007);
		m_NpcTaskList.Add (2117);
		m_NpcTaskList.Add (2131);
		m_NpcTaskList.Add (2134);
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
