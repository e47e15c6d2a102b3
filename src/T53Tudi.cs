/// <summary>
/// Dialogue NPC that prefers task talk and falls back to random talk. A tap opens the standard NPC
/// dialog.
/// </summary>
public class T53Tudi : NpcBaseTalk
{
	public T53Tudi() : base()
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
		// Twelve task ids are registered for this NPC in Start, after base.Start has run and the
		// dialog type is set.
		this.m_NpcTaskList.Add(0x219);
		this.m_NpcTaskList.Add(0x223);
		this.m_NpcTaskList.Add(0x228);
		this.m_NpcTaskList.Add(0x22D);
		this.m_NpcTaskList.Add(0x231);
		this.m_NpcTaskList.Add(0x234);
		this.m_NpcTaskList.Add(0x237);
		this.m_NpcTaskList.Add(0x23D);
		this.m_NpcTaskList.Add(0x240);
		this.m_NpcTaskList.Add(0x245);
		this.m_NpcTaskList.Add(0x253);
		this.m_NpcTaskList.Add(0x257);
	}
}
