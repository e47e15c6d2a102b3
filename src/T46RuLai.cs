/*
 * Normal-type NPC that keeps the empty base Init; ShowUIBoard passes 10319 to ScreenFlowWordMgr's
 * Add.
 */
using UnityEngine;
public class T46RuLai : NpcBaseTalk 
{
	public T46RuLai() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

	}

	public override void ShowUIBoard()
	{
		ScreenFlowWordMgr.Get().Add(10319);
	}
}
