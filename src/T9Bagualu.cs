/// <summary>
/// Normal-dialog NPC whose tap opens the god region window with TAG_DANLUSHOUWEI selected.
/// </summary>
public class T9Bagualu : NpcBaseTalk
{
	public T9Bagualu() : base()
	{
	}

	public override void ShowUIBoard()
	{
		GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_DANLUSHOUWEI;
		GodRegionManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
