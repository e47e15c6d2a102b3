/// <summary>
/// Dialogue NPC that prefers task talk and falls back to random talk. A tap opens the standard NPC
/// dialog.
/// </summary>
public class T52GuanYin : NpcBaseTalk
{
	public T52GuanYin() : base()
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
		// Nine task ids are registered for this NPC in Start, after base.Start has run.
		this.m_NpcTaskList.Add(0x211);
		this.m_NpcTaskList.Add(0x215);
		this.m_NpcTaskList.Add(0x21E);
		this.m_NpcTaskList.Add(0x22C);
		this.m_NpcTaskList.Add(0x23C);
		this.m_NpcTaskList.Add(0x248);
		this.m_NpcTaskList.Add(0x24B);
		this.m_NpcTaskList.Add(0x24E);
		this.m_NpcTaskList.Add(0x25B);
	}
}
