/*
 * Normal-type NPC that keeps the empty base Init; ShowUIBoard calls WishPoolManager's ShowScene
 * with true and 2.
 */
using UnityEngine;
public class T45GuanYin : NpcBaseTalk 
{
	public T45GuanYin() 
	{
		
	}
	public override void Start()
	{
        base.Start();
		m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

	}

	public override void ShowUIBoard()
	{
		WishPoolManager.Get().ShowScene(true, 2);
	}
}
