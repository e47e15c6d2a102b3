/// <summary>
/// A tap asks GameMain to change to scene 0x232D, the reverse of T57TianGong1to2. Talk falls back
/// to random content.
/// </summary>
public class T58TianGong2to1 : NpcBaseTalk
{
	public T58TianGong2to1() : base()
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
		GameMain.m_sGameMain.RequestChangeScene(0x232D, true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
