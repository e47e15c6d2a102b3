/// <summary>
/// Normal-dialog NPC whose tap only shows floating text 0x284F.
/// </summary>
public class T8Xuyuanchi : NpcBaseTalk
{
	public T8Xuyuanchi() : base()
	{
	}

	public override void ShowUIBoard()
	{
		ScreenFlowWordMgr.Get().Add(0x284F);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
