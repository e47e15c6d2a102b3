/*
 * Drives one partner slot in the head bar: a portrait, an icon chosen from the table's rank
 * column, a cooldown fill, a death overlay, and HP and anger sliders. SetData fills the slot from
 * the general_main table and finds the partner's guid among the player's own generals or from
 * HelpfulPartnerManager; Clear empties it. Update polls every frame, draining the cooldown gated
 * by the parent PartnerHeadsBoard's shared m_bCDing flag and copying HP and anger from player data
 * or from the helper partner's live object. A click summons on a battleground map or opens the
 * revive board on a teamwork map.
 */
using System;
using UnityEngine;
using StepData;

public class Partner : MonoBehaviour
{
	private PartnerHeadsBoard m_HeadBoard;
    private UISprite m_sprHead;
    private UISprite m_sprPinJie;
	private UISprite m_sprDied;
	private UINewFilledSprite m_sprCD;
    private UISlider m_Hp;
	
	private UISprite m_AngerBg;
	private UISprite m_AngerForeground;
	private UISlider m_Anger;
	
	public bool m_IsSummoned = false;
	private Table m_Table;
	private int m_iPartnerId;
	/// <summary>
	/// The cooldown fill drops by 1/8 per second, so a full bar empties in 8 seconds.
	/// </summary>
	private int m_TimeSpan = 8;
	
	public long m_PartGUID;
	
	private bool mDied = false;
	
	/// <summary>
	/// Setting true shows the death overlay at 0.7 alpha and zeroes the cooldown fill; false hides
	/// the overlay.
	/// </summary>
	public bool m_isDied {
		set {
			mDied = value;
			if (mDied) {
		        m_sprDied.alpha = 0.7f;
				m_sprCD.fillAmount = 0;
			}
			else {
				m_sprDied.alpha = 0;
			}
		}
		get {
			return mDied;
		}
	}
	
	void Awake()
	{
		m_sprHead = transform.FindChild("Sprite(head)").GetComponent<UISprite>();
        m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
        m_sprPinJie = transform.FindChild("Sprite(PinJie)").GetComponent<UISprite>();
        m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
		m_sprCD = transform.FindChild("Sprite(gray)").GetComponent<UINewFilledSprite>();
		m_sprDied = transform.FindChild("Sprite(died)").GetComponent<UISprite>();
        m_Hp = transform.FindChild("Slider (HP)").GetComponent<UISlider>();
		m_Anger = transform.FindChild("Slider (Anger)").GetComponent<UISlider>();
		m_AngerBg = transform.FindChild("Slider (Anger)/Background").GetComponent<UISprite>();
		m_AngerForeground = transform.FindChild("Slider (Anger)/Foreground").GetComponent<UISprite>();
		m_Table = TableManager.Get().GetTableFrom("general_main");
	}
	
	void Start()
	{
		// Update and OnClick use this board, so the slot must sit directly under a
		// PartnerHeadsBoard.
		m_HeadBoard = this.transform.parent.GetComponent<PartnerHeadsBoard>();
	}
	
	void Update ()
	{
		if (!mDied) {
			// Every unsummoned slot drains its own fill while the board flag is on; whichever slot
			// empties first clears the shared flag, which stops the rest.
			if (m_HeadBoard.m_bCDing && !m_IsSummoned) {
				if (m_sprCD.fillAmount > 0f)
				{
					// At 60 fps this removes about 0.0021 of the fill each frame.
					m_sprCD.fillAmount -= 1f / this.m_TimeSpan * Time.deltaTime;
				}
				else
				{
					m_sprCD.fillAmount = 0;
					m_HeadBoard.m_bCDing = false;
				}
			}

			// The own-general branch runs when this slot is not the current helper and the player
			// owns this id; otherwise the slot is read as the helper partner.
			if (m_PartGUID != HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId)) {
				if (m_Hp != null) {
					// The cast makes this float division, and Max(1, …) keeps a zero max HP from
					// dividing by zero.
					m_Hp.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurHp / 
					Math.Max(1, GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iMaxHp);
				}

				if (m_Anger != null) {
					// Up to 100 anger fills a single yellow bar as cur/100. Above that a second
					// layer shows the excess over 100 against max-100, so 150 of 200 gives 0.5.
					if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger <= 100) {
						m_AngerBg.alpha = 0;
						m_AngerForeground.spriteName = "yellow";	
						m_Anger.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger / 100;				
					} else {
						m_AngerBg.alpha = 1;
						m_AngerBg.spriteName = "yellow";	
						m_AngerForeground.spriteName = "yellow2";
						m_Anger.sliderValue = (float)(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iCurAnger - 100)
						/ (float)Mathf.Max(1, (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_iMaxAnger - 100));
					}
				}
			} else {// 援护武将
				if (HelpfulPartnerManager.Get().HasHelpfulPartner()) {
					ObjSoldiers obj = (ObjSoldiers)ObjManager.Get().GetObjByGUID(HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid);
					if (obj != null)
					{
						if (m_Hp != null) {
							m_Hp.sliderValue = (float)obj.m_GeneralData.m_iCurHp / (float)obj.m_GeneralData.m_iMaxHp;
						}

						if (m_Anger != null) {
							if (obj.GetCurMana() <= 100) {
								m_AngerBg.alpha = 0;
								m_AngerForeground.spriteName = "yellow";	
								m_Anger.sliderValue = (float)obj.m_GeneralData.m_iCurAnger / 100;				
							} else {
								m_AngerBg.alpha = 1;
								m_AngerBg.spriteName = "yellow";	
								m_AngerForeground.spriteName = "yellow2";
								m_Anger.sliderValue = (float)(obj.m_GeneralData.m_iCurAnger - 100)
									/ (float)Mathf.Max(1, (obj.m_GeneralData.m_iMaxAnger - 100));
							}
						}
					}
				}
			}
		} else {
			// A dead slot's HP bar stays at 0.
			if (m_Hp != null) {
				m_Hp.sliderValue = 0;
			}
		}
	}

	
	void OnClick()
	{		
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND) {
			// The slot is marked summoned and filled before the message is sent, so repeated
			// clicks are ignored; since Update drains only unsummoned slots, this fill stays full.
			if (!m_HeadBoard.m_bCDing && !m_IsSummoned) {
				m_IsSummoned = true;
				m_sprCD.fillAmount = 1;
				SendChallengeUnfreezeMsg msg = new SendChallengeUnfreezeMsg();
				msg.m_PartnerGuid =m_PartGUID;
				msg.Send();
				if (m_HeadBoard != null) {
					// DoSummon starts the cooldown on every other slot, because BeginCD skips
					// summoned ones.
					m_HeadBoard.DoSummon();
				}
			}
		}
		else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK) {
			if (m_isDied) {
				LunHuiShiLianReliveManager.Get().Show(true, m_iPartnerId);
			}
		}
	}
	
	public void BeginCD()
	{
		if (!m_IsSummoned) {
			m_HeadBoard.m_bCDing = true;
			m_sprCD.fillAmount = 1;
		}
	}
	
	/// <summary>
	/// Activates the slot and sets its images. A partner whose guid finds no object in ObjManager
	/// is marked dead; if no guid is found, m_PartGUID keeps its earlier value.
	/// </summary>
	public void SetData(int partnerID, bool isHelpPartner)
	{
		m_iPartnerId = partnerID;
		this.gameObject.SetActiveRecursively(true);
		m_sprHead.spriteName = m_Table.GetIniData(partnerID.ToString(), "icon");
        m_sprHead.MakePixelPerfect();
        m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(Convert.ToInt32(m_Table.GetIniData(partnerID.ToString(), "rank")));
		m_sprPinJie.MakePixelPerfect();
		if (isHelpPartner) {
			if (HelpfulPartnerManager.Get().HasHelpfulPartner()) {
				m_PartGUID = HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid;
				
			    MyObj tempObj = ObjManager.Get().GetObjByGUID(m_PartGUID);
			    if (tempObj == null)
				{
					m_isDied = true;
				}
			}
		} else {
			if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId)) {
				m_PartGUID = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerId].m_i64GeneralGUID;
				
			    MyObj tempObj = ObjManager.Get().GetObjByGUID(m_PartGUID);
			    if (tempObj == null)
				{
					m_isDied = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Restores the slot to unsummoned, empty, hidden and alive for the next SetData.
	/// </summary>
	public void Clear()
	{
		m_IsSummoned = false;
		m_sprCD.fillAmount = 0;
		this.gameObject.SetActiveRecursively(false);
		m_isDied = false;
	}
}
