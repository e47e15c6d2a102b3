/// <summary>
/// Dialogue NPC that prefers task talk and falls back to random talk. A tap opens the standard NPC
/// dialog.
/// </summary>
public class T5ErShiXiong : NpcBaseTalk
{
	public T5ErShiXiong() : base()
	{
	}

	public override void Init()
	{
		if (!base.SetNpcTaskTalk(this))
		{
			this.m_TalkTouch.SetRandomTalkContent(this);
		}
	}

	public override void ShowUIBoard()
	{
		NPCDialogManager.Get().Show(this);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		// Adds task id 9 four times, leaving four equal entries in the list.
		this.m_NpcTaskList.Add(9);
		this.m_NpcTaskList.Add(9);
		this.m_NpcTaskList.Add(9);
		this.m_NpcTaskList.Add(9);
	}
}
