/// <summary>
/// Opens the god region window on its sky tab, after first setting SkyActivityCoverManager's tag to
/// COVER. Talk falls back to random content when SetNpcTaskTalk fails.
/// </summary>
public class T54TianGong : NpcBaseTalk
{
	public T54TianGong() : base()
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
		SkyActivityCoverManager.Get().m_tag = SkyActivityTag.COVER;
		GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_SKY;
		GodRegionManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
