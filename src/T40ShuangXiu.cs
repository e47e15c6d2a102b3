/*
 * Start adds no task ids, so unless the list already holds some, Init falls back to a random talk;
 * ShowUIBoard calls CultivateManager's OpenCultiBroad.
 */
using UnityEngine;
public class T40ShuangXiu : NpcBaseTalk 
{
	public T40ShuangXiu() 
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
		CultivateManager.Get().OpenCultiBroad();
	}
}
