/// <summary>
/// A tap opens the god region window with TAG_HELL selected. Talk falls back to random content when
/// SetNpcTaskTalk fails.
/// </summary>
public class T55DiFu : NpcBaseTalk
{
	public T55DiFu() : base()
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
		GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_HELL;
		GodRegionManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
