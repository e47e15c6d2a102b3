/// <summary>
/// A tap opens the SkyTaskManager window. Talk falls back to random content when SetNpcTaskTalk
/// fails.
/// </summary>
public class T56TianGongShouWei : NpcBaseTalk
{
	public T56TianGongShouWei() : base()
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
		SkyTaskManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
