/*
 * When the player's loginReward flag is set, tapping this NPC plays the YaoQianShu action and
 * effect. After a timed wait it returns the player to standing and sends SeReNM_LOGIN_REWARD. busy
 * blocks re-entry until stand finishes, and the tree's tap effect follows the reward flag.
 */
using UnityEngine;

public class T48YaoQianShu : NpcBaseTalk
{
	/// <summary>
	/// Set from a started sequence until stand sends the request, so repeated taps are ignored.
	/// </summary>
	private bool busy = false;

	private ETimer m_Timer = new ETimer();

	public T48YaoQianShu() : base()
	{
	}

	public override void ShowUIBoard()
	{
		if (this.busy)
		{
			return;
		}
		if (!GameMain.m_sGameMain.m_Me.m_Data.loginReward)
		{
			ScreenFlowWordMgr.Get().Add(0x6992);
			return;
		}
		setTreeEffectVisible(false);
		this.busy = true;
		ObjActionCommand_YaoQianShu objActionCommand_YaoQianShu = new ObjActionCommand_YaoQianShu(GameMain.m_sGameMain.m_Me);
		ObjMonster objMonster = ObjManager.Get().GetNpcByNpcID(this.m_NpcID);
		if (objMonster != null)
		{
			ObjEffect_YaoQianShu objEffect_YaoQianShu = new ObjEffect_YaoQianShu(objMonster);
			objEffect_YaoQianShu.start(true);
		}
		this.m_Timer.Reset();
		this.m_Timer.Start();
		new LoadCommond(new LoadFunc(this.stand));
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		setTreeEffectVisible(GameMain.m_sGameMain.m_Me.m_Data.loginReward);
	}

	public static void setTreeEffectVisible(bool visible)
	{
		// Toggles the first child of dianji_tree, and does nothing if that object is not in the
		// scene.
		GameObject gameObject = GameObject.Find("dianji_tree");
		if (gameObject != null)
		{
			gameObject.transform.GetChild(0).gameObject.active = visible;
		}
	}

	/// <summary>
	/// Returns false until TimePass(3f) holds. It then finishes the sequence once, clears busy and
	/// returns true.
	/// </summary>
	private bool stand()
	{
		if (this.m_Timer.TimePass(3f))
		{
			GameMain.m_sGameMain.m_Me.SetSkillMove(false);
			ObjActionCommond_ZhanLi objActionCommond_ZhanLi = new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
			this.m_Timer.Stop();
			new SeReNM_LOGIN_REWARD
			{
				errcode = 1
			}.Send();
			this.busy = false;
			return true;
		}
		return false;
	}
}
