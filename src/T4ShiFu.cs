/// <summary>
/// Dialogue NPC that uses task talk when SetNpcTaskTalk succeeds and random talk otherwise. A tap
/// opens the standard NPC dialog.
/// </summary>
public class T4ShiFu : NpcBaseTalk
{
	public T4ShiFu() : base()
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
		// Registers the task ids associated with this NPC. The values are used as given.
		this.m_NpcTaskList.Add(0x83B);
		this.m_NpcTaskList.Add(0x842);
		this.m_NpcTaskList.Add(0x843);
		this.m_NpcTaskList.Add(0x844);
		this.m_NpcTaskList.Add(0x84E);
		this.m_NpcTaskList.Add(0x835);
		this.m_NpcTaskList.Add(0x836);
		this.m_NpcTaskList.Add(0x837);
	}
}
