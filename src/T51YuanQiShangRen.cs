/// <summary>
/// Normal-dialog NPC with no task ids of its own. Init uses task talk when SetNpcTaskTalk succeeds
/// and random talk otherwise, and a tap opens the NPC dialog.
/// </summary>
public class T51YuanQiShangRen : NpcBaseTalk
{
	public T51YuanQiShangRen() : base()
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
	}
}
