/*
 * Normal-type NPC that keeps the empty base Init and whose ShowUIBoard opens nothing.
 */
using UnityEngine;

public class T10ZaHuoShang : NpcBaseTalk 
{
	public T10ZaHuoShang() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

	}

	public override void ShowUIBoard()
	{
	}
}
