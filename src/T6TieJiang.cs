/*
 * Function-type NPC with one function. Its label comes from GetFun1Content, Event1 opens
 * ItemIntensifyManager, and Init always uses random talk.
 */
using UnityEngine;
using StepData;

public class T6TieJiang : NpcBaseTalk
{
	public T6TieJiang() : base()
	{
	}

	public override string GetFun1Content()
	{
		return "铁匠铺";
	}

	public override void Event1()
	{
		ItemIntensifyManager.Get().Show();
	}

	/// <summary>
	/// Event2 and Event3 only write a log line.
	/// </summary>
	public override void Event2()
	{
		Debug.Log("event 2");
	}

	public override void Event3()
	{
		Debug.Log("event 3");
	}

	public override void Init()
	{
		this.m_TalkTouch.SetRandomTalkContent(this);
	}

	public override void ShowUIBoard()
	{
		NPCDialogManager.Get().Show(this);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Function;
		this.m_FuncNum = 1;
	}

	public override void TalkEnd()
	{
	}
}
