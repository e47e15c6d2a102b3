/// <summary>
/// A tap asks GameMain to change to scene 0x232E, the reverse of T58TianGong2to1. Talk falls back
/// to random content.
/// </summary>
public class T57TianGong1to2 : NpcBaseTalk
{
	public T57TianGong1to2() : base()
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
		GameMain.m_sGameMain.RequestChangeScene(0x232E, true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
