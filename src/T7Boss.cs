/// <summary>
/// Normal-dialog NPC whose tap opens the BossTowerManager window.
/// </summary>
public class T7Boss : NpcBaseTalk
{
	public T7Boss() : base()
	{
	}

	public override void ShowUIBoard()
	{
		BossTowerManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	}
}
