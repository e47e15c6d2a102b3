/*
 * Plain NPC of normal dialog type. A tap does nothing, since ShowUIBoard is empty.
 */
using UnityEngine;

public class T50YinDaoYuan : NpcBaseTalk
{
	public T50YinDaoYuan() : base()
	{
	}

	public override void ShowUIBoard()
	{
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
