/*
 * Start lists three task ids. Init loads the talk of an accepted one, else a random talk;
 * ShowUIBoard opens the NPC dialog.
 */
using UnityEngine;
public class T15TangSanZang : NpcBaseTalk 
{
	public T15TangSanZang() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		m_NpcTaskList.Add (31);
        m_NpcTaskList.Add (1001);
        m_NpcTaskList.Add (1002);
 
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
