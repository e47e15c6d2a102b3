/*
 * One player partner slot in the challenge summon panel, with head and rank icons and a gray fill
 * that drains during a shared cooldown. Clicking an idle slot sends an unfreeze message for its
 * partner and asks ChallengeZhaoHuan to start the cooldown on all slots. The static
 * ChallengeZhaoHuan.m_bCDing flag blocks clicks on every slot until a draining fill reaches zero.
 */
using System;
using UnityEngine;

public class JingJiPartner : MonoBehaviour
{
	private ChallengeZhaoHuan m_ChalZhaoHuan;

	private UISprite m_sprHead;

	private UISprite m_sprPinJie;

	private UINewFilledSprite m_sprCD;

	public bool m_IsSummoned;

	private Table m_Table;

	private int m_iPartnerId;

	private long m_PartGUID;

	private int m_TimeSpan = 8;

	private void Awake()
	{
		this.m_sprHead = base.transform.FindChild("Sprite(head)").GetComponent<UISprite>();
		this.m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
		this.m_sprPinJie = base.transform.FindChild("Sprite(PinJie)").GetComponent<UISprite>();
		this.m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
		this.m_sprCD = base.transform.FindChild("Sprite(gray)").GetComponent<UINewFilledSprite>();
		this.m_Table = TableManager.Get().GetTableFrom("general_main");
	}

	private void Update()
	{
		if (ChallengeZhaoHuan.m_bCDing && !this.m_IsSummoned)
		{
			if (this.m_sprCD.fillAmount > 0f)
			{
				// Drains 1/m_TimeSpan of the fill per second, so with 8 a full fill empties in
				// about eight seconds whatever the frame rate.
				this.m_sprCD.fillAmount -= 1f / (float)this.m_TimeSpan * Time.deltaTime;
			}
			else
			{
				// The first slot to empty clears the shared flag for every slot.
				this.m_sprCD.fillAmount = 0f;
				ChallengeZhaoHuan.m_bCDing = false;
			}
		}
	}

	private void OnClick()
	{
		if (!ChallengeZhaoHuan.m_bCDing && !this.m_IsSummoned)
		{
			// A summoned slot keeps a full fill, because Update skips summoned slots.
			this.m_IsSummoned = true;
			this.m_sprCD.fillAmount = 1f;
			// SetData must already have stored an m_iPartnerId that is a key in m_GeneralDic, or
			// the indexer throws.
			this.m_PartGUID = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[this.m_iPartnerId].m_i64GeneralGUID;
			new SendChallengeUnfreezeMsg
			{
				m_PartnerGuid = this.m_PartGUID
			}.Send();
			// The summon panel is looked up from the challenge board on first use and then cached.
			if (this.m_ChalZhaoHuan == null && ChallengeSingleManager.Get().m_Board != null)
			{
				this.m_ChalZhaoHuan = ChallengeSingleManager.Get().m_Board.m_TZZhaoHuan;
			}
			if (this.m_ChalZhaoHuan != null)
			{
				this.m_ChalZhaoHuan.DoSummon();
			}
		}
	}

	public void BeginCD()
	{
		if (!this.m_IsSummoned)
		{
			ChallengeZhaoHuan.m_bCDing = true;
			this.m_sprCD.fillAmount = 1f;
		}
	}

	public void SetData(int partnerID)
	{
		this.m_iPartnerId = partnerID;
		base.gameObject.SetActiveRecursively(true);
		this.m_sprHead.spriteName = this.m_Table.GetIniData(partnerID.ToString(), "icon");
		this.m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(Convert.ToInt32(this.m_Table.GetIniData(partnerID.ToString(), "rank")));
	}

	public void Clear()
	{
		this.m_IsSummoned = false;
		if (this.m_sprCD != null)
		{
			this.m_sprCD.fillAmount = 0f;
		}
		base.gameObject.SetActiveRecursively(false);
	}
}
