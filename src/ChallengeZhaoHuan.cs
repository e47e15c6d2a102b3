/*
 * Runs a challenge screen's summon panel: four partner slots, a numbered cooldown sprite, a match
 * countdown label and a score group. CDBegin arms the cooldown. Update then lowers TimeSpan on
 * each m_Time tick, and once TimeSpan goes below zero m_ChallengePassed takes over and lowers
 * countDown. Show(true) also starts a nine-second client timer whose expiry ends the opening
 * phase. The static flags m_bChallengeing and m_bCDing are shared with other classes, and
 * JingJiPartner both reads and clears m_bCDing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeZhaoHuan : MonoBehaviour
{
	private UILabel m_lblMeCnt;

	private UILabel m_lblEnemyCnt;

	private UILabel m_lblCountdown;

	private UILabel m_lblCD;

	private UISprite m_sprCD;

	private GameObject m_goScore;

	public List<JingJiPartner> m_List = new List<JingJiPartner>();

	private ETimer m_Time = new ETimer();

	/// <summary>
	/// Seconds left on the numbered cooldown. The countdown branch in Update needs this to be
	/// negative, so the starting value of 3 keeps that branch idle until a cooldown has run out.
	/// </summary>
	private int TimeSpan = 3;

	private ETimer m_ChallengePassed = new ETimer();

	/// <summary>
	/// Started by ClientZijiCD on each Show(true) and checked against nine seconds in Update.
	/// </summary>
	private ETimer m_TimerClient = new ETimer();

	private UIPanel[] m_Panels;

	private int timePass;

	public static bool m_bChallengeing = false;

	private int countDown;

	private int timeLimit;

	public static bool m_bCDing = false;

	private void Awake()
	{
		// Match countdown length in seconds, read from the globalconf table; Convert.ToInt32
		// throws if the text is not a whole number.
		this.timeLimit = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TiaozhanDaojishi", "Value"));
		// Expects the children Item/item0 to Item/item3; if one is missing, FindChild returns null
		// and the GetComponent call throws.
		for (int i = 0; i < 4; i++)
		{
			JingJiPartner item = base.transform.FindChild("Item/item" + i).GetComponent<JingJiPartner>();
			this.m_List.Add(item);
		}
		this.m_lblCountdown = base.transform.FindChild("LblCountdown").GetComponent<UILabel>();
		this.m_lblCD = base.transform.FindChild("Label").GetComponent<UILabel>();
		this.SetLabel_font(this.m_lblCD);
		this.m_sprCD = base.transform.FindChild("Sprite(CD)").GetComponent<UISprite>();
		this.m_goScore = base.transform.FindChild("score").gameObject;
		this.m_lblEnemyCnt = base.transform.FindChild("score/Label(enemy)").GetComponent<UILabel>();
		this.SetLabel_font(this.m_lblEnemyCnt);
		this.m_lblMeCnt = base.transform.FindChild("score/Label(ziji)").GetComponent<UILabel>();
		this.SetLabel_font(this.m_lblMeCnt);
		UILabel component = base.transform.FindChild("score/Label").GetComponent<UILabel>();
		this.SetLabel_font(component);
		component.text = GameUI.Get().GetDicText(10611);
		LoadCommond loadCommond = new LoadCommond(new LoadFunc(this.LoadMainBoard));
		this.m_Panels = base.transform.GetComponentsInChildren<UIPanel>();
	}

	private void SetLabel_font(UILabel lbl)
	{
		lbl.SetLabel(GameUI.Get().m_MyFont);
	}

	/// <summary>
	/// Reparents the score group under the main board's M_top at a fixed local position and returns
	/// true. It returns false and changes nothing when there is no board, when the map is the
	/// offline battleground, or when M_top is missing.
	/// </summary>
	private bool LoadMainBoard()
	{
		if (MainManager.Get().m_Broad == null || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			return false;
		}
		Transform transform = MainManager.Get().m_Broad.transform.FindChild("M_top");
		if (transform == null)
		{
			return false;
		}
		this.EnablePanel(true);
		this.m_goScore.transform.parent = transform;
		this.m_goScore.transform.localPosition = new Vector3(-380f, 40f, -10f);
		this.m_goScore.transform.localScale = Vector3.one;
		return true;
	}

	private void Update()
	{
		// While a challenge runs, the object board is hidden again on every frame, so it cannot
		// stay visible.
		if (ChallengeZhaoHuan.m_bChallengeing && ObjectManager.Get().objectBroad != null && ObjectManager.Get().objectBroad.gameObject.active)
		{
			ObjectManager.Get().objectBroad.gameObject.SetActive(false);
		}
		if (this.TimeSpan < 0 && this.m_ChallengePassed.TimePass(1f))
		{
			this.countDown--;
			// For the last ten seconds the label switches to the larger size.
			if (this.countDown < 11 && ChallengeZhaoHuan.m_bChallengeing)
			{
				this.m_lblCountdown.SetLabelSize(32f);
			}
			// On reaching zero, or when the challenge stops, the label is hidden, the timer stops
			// and countDown is reset to 10 before the text is written.
			if (this.countDown < 1 || !ChallengeZhaoHuan.m_bChallengeing)
			{
				this.m_lblCountdown.alpha = 0f;
				this.m_ChallengePassed.Stop();
				this.countDown = 10;
			}
			this.m_lblCountdown.text = string.Concat(this.countDown);
		}
		// Each tick lowers TimeSpan and shows the new value as the sprite name. With CDBegin(3)
		// the sprite reads 3, then 2, 1 and 0, and the fourth tick takes TimeSpan to -1, which
		// ends the cooldown.
		if (this.m_sprCD != null && this.m_lblCD != null && this.m_Time.TimePass(1f))
		{
			if (--this.TimeSpan < 0)
			{
				this.m_Time.Stop();
				this.m_ChallengePassed.Start();
				this.m_sprCD.alpha = 0f;
				// On the offline battleground the match countdown starts from timeLimit at the
				// smaller size; on other maps only the label collider is turned off.
				if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
				{
					this.m_lblCountdown.SetLabelSize(24f);
					this.m_lblCountdown.alpha = 1f;
					this.countDown = this.timeLimit;
					this.m_lblCountdown.text = string.Concat(this.countDown);
				}
				else
				{
					this.m_lblCD.collider.enabled = false;
				}
				// Returning here skips the client-timer check for this frame.
				return;
			}
			else
			{
				this.m_sprCD.spriteName = string.Concat(this.TimeSpan);
				this.m_sprCD.MakePixelPerfect();
			}
		}
		// Client timer expiry hides the cooldown sprite. On the offline battleground it sends
		// tactic 2, calls GuajiManager and clears m_guajiTaskId; on other maps it disables the
		// label collider.
		if (this.m_sprCD != null && this.m_lblCD != null && this.m_TimerClient.TimePass(9f))
		{
			this.m_TimerClient.Stop();
			this.m_sprCD.alpha = 0f;
			if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
				new SendChangeBattleTacticMsg
				{
					m_byTactic = 2
				}.Send();
				if (LiXiangJinJiDiRenManager.Get().mbd != null)
				{
					LiXiangJinJiDiRenManager.Get().mbd.IsShowZhandouzhong(true);
				}
				GuajiManager.Get().OffLineChallengeGuaJi();
				if (!GuajiManager.Get().m_bGuaji)
				{
					GameMain.m_sGameMain.m_Me.StopMoving();
				}
				WindowTaskManager.Get().m_guajiTaskId = 0;
			}
			else
			{
				this.m_lblCD.collider.enabled = false;
			}
		}
	}

	/// <summary>
	/// BeginCD skips slots that are already summoned, so the slot that triggered this stays full
	/// gray while the others drain.
	/// </summary>
	public void DoSummon()
	{
		using (List<JingJiPartner>.Enumerator enumerator = this.m_List.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				JingJiPartner current = enumerator.Current;
				current.BeginCD();
			}
		}
	}

	public void Score(int Mecnt, int EnemyCnt)
	{
		this.m_lblMeCnt.text = string.Format(GameUI.Get().GetDicText(17017), Mecnt);
		this.m_lblEnemyCnt.text = string.Format(GameUI.Get().GetDicText(17018), EnemyCnt);
	}

	public void Show(bool isShow)
	{
		ChallengeSingleManager.Get().m_isOpen = isShow;
		base.gameObject.SetActiveRecursively(isShow);
		if (isShow)
		{
			this.EnablePanel(true);
			if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
				this.m_goScore.transform.localScale = Vector3.one;
			}
			else if (this.m_goScore != null)
			{
				this.m_goScore.transform.localScale = Vector3.zero;
			}
			this.CheckOfflineBattleground();
			this.SetPartners();
			// SetPartners has just reset each slot's summoned state, and clearing m_bCDing lets
			// the slots accept clicks again.
			ChallengeZhaoHuan.m_bCDing = false;
			this.ClientZijiCD();
			this.Score(ChallengeSingleManager.Get().m_iCurMeCnt, ChallengeSingleManager.Get().m_iCurEnemyCnt);
		}
		else
		{
			if (this.m_goScore != null)
			{
				this.m_goScore.transform.localScale = Vector3.zero;
			}
			this.CheckOfflineBattleground();
			this.EnablePanel(false);
		}
	}

	/// <summary>
	/// On the offline battleground this passes false to CloseChatBroad and shows the enemy boards.
	/// On other maps it passes true, hides those boards only if they exist, and clears the enemy
	/// board's data.
	/// </summary>
	private void CheckOfflineBattleground()
	{
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			if (MainManager.Get().m_Broad)
			{
				MainManager.Get().m_Broad.CloseChatBroad(false);
			}
			MusterManager.Get().mbd.CheckVip();
			JingJiPartner_EnemyManager.Get().Show(true);
			LiXiangJinJiDiRenManager.Get().Show(true);
		}
		else
		{
			if (MainManager.Get().m_Broad)
			{
				MainManager.Get().m_Broad.CloseChatBroad(true);
			}
			if (LiXiangJinJiDiRenManager.Get().mbd != null)
			{
				LiXiangJinJiDiRenManager.Get().Show(false);
			}
			if (JingJiPartner_EnemyManager.Get().mbd != null)
			{
				JingJiPartner_EnemyManager.Get().Show(false);
				JingJiPartner_EnemyManager.Get().mbd.Clear();
			}
			MusterManager.Get().mbd.CheckVip();
		}
	}

	/// <summary>
	/// Stop followed by Start restarts m_Time from zero, and cd becomes the first sprite shown.
	/// </summary>
	public void CDBegin(int cd)
	{
		this.m_Time.Stop();
		this.m_Time.Start();
		this.TimeSpan = cd;
		this.m_lblCD.collider.enabled = true;
		this.m_sprCD.alpha = 1f;
		this.m_sprCD.spriteName = string.Concat(this.TimeSpan);
		this.m_sprCD.MakePixelPerfect();
	}

	private void ClientZijiCD()
	{
		this.m_TimerClient.Stop();
		this.m_TimerClient.Start();
		this.m_lblCD.collider.enabled = true;
		this.m_sprCD.alpha = 1f;
	}

	/// <summary>
	/// Clears one slot per entry in the player's arrange list, starting at slot 0.
	/// </summary>
	private void SetPartners()
	{
		List<int> generalArrangeList = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
		for (int i = 0; i < generalArrangeList.Count; i++)
		{
			this.m_List[i].Clear();
		}
	}

	/// <summary>
	/// Does nothing if called before Awake has cached the panels.
	/// </summary>
	private void EnablePanel(bool enabled)
	{
		if (this.m_Panels == null)
		{
			return;
		}
		UIPanel[] array = this.m_Panels;
		for (int i = 0; i < array.Length; i++)
		{
			UIPanel uIPanel = array[i];
			uIPanel.enabled = enabled;
		}
	}
}
