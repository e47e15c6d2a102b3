/*
 * Fills a partner details board that has three tabs: a description, the partner's two skills, and
 * four bonus rows. Awake registers the board with PartnerInfoManager, caches every child widget,
 * loads the general_main and equipbase tables and shows the manager. Reset is the entry point: it
 * stores the id and tag the setters read, fills the rows, skills, description and mate names, then
 * opens the description tab. An id of -1 shows the player's own totals. ActiveSkill opens a
 * confirm popup whose second callback sends the request for m_iPartnerID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartnerInfoBoard : MonoBehaviour 
{
	/// <summary>
	/// One tab checkbox. type is the value ChangeYuanAndSkillTag compares against: 0 for role, 1
	/// for skill, 2 for yuan, as set in InitValue.
	/// </summary>
	class Tag
	{
		public int type = 0;
		public UISprite m_Checkmark;
		public UISprite m_Checkmark2;
	}

	private UILabel m_lblDes;
	private UILabel m_lblSkillName1, m_lblSkillName2;
	private UILabel m_lblSkillDes1, m_lblSkillDes2;
	private UILabel m_lblSkillAdd1, m_lblSkillAdd2;
	private UISprite m_sprSkill1, m_sprSkill2;
	private GameObject m_goAllSkill, m_goYuanDetail, m_goRole;
	private GameObject m_goSkill2;
	private GameObject m_goActiveSkill;
	
	/// <summary>
	/// Filled in the order yuan, skill, role, so index 1 is the skill tab. In the three lists
	/// below, index i holds the widgets numbered i + 1.
	/// </summary>
	private List<Tag> m_TagList = new List<Tag>();
	private List<UILabel> m_YuanNameList = new List<UILabel>();
	private List<UISprite> m_YuaSprList = new List<UISprite>();
	private List<UILabel> m_YuanList = new List<UILabel>();

	private Table m_Table, m_equipTable;
	/// <summary>
	/// Chooses the source: TAG_GENERAL reads m_GeneralDic, TAG_GENERALSOUL reads m_GeneralSoulDic,
	/// and TAG_OTHER reads only the table.
	/// </summary>
	public EM_GENERALTAG m_eCurParOrSoulTag;

	/// <summary>
	/// Set in the inspector. InitValue needs at least two entries; it colours index 0 with
	/// m_BGColor1 and index 1 with m_BGColor2.
	/// </summary>
	public List<UISprite> m_PubList = new List<UISprite>();

	private int m_iPartnerID;

	void Awake()
	{
		PartnerInfoManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(PartnerInfoManager.Get());

		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

		InitValue();

		// Reset and the setters read these tables, so they work only after Awake has run.
		m_Table = TableManager.Get().GetTableFrom("general_main");
		m_equipTable = TableManager.Get().GetTableFrom("equipbase");
		
		PartnerInfoManager.Get().Show(true);
	}
	
	private void InitValue()
	{
		m_lblDes = transform.FindChild("role" + "/" + "Label(des)").GetComponent<UILabel>();

		m_lblSkillName1 = transform.FindChild("skill" + "/" + "Label(Skill-name1)").GetComponent<UILabel>();
		m_lblSkillName2 = transform.FindChild("skill/two" + "/" + "Label(Skill-name2)").GetComponent<UILabel>();
		m_lblSkillAdd1 = transform.FindChild("skill" + "/" + "Label(Skill-add1)").GetComponent<UILabel>();
		m_lblSkillAdd2 = transform.FindChild("skill/two" + "/" + "Label(Skill-add2)").GetComponent<UILabel>();
		m_lblSkillDes1 = transform.FindChild("skill" + "/" + "Label(Skill-des1)").GetComponent<UILabel>();
		m_lblSkillDes2 = transform.FindChild("skill/two" + "/" + "Label(Skill-des2)").GetComponent<UILabel>();
		
		m_sprSkill2 = transform.FindChild("skill/two" + "/" + "Sprite (skill2)").GetComponent<UISprite>();
		m_sprSkill1 = transform.FindChild("skill" + "/" + "Sprite (skill1)").GetComponent<UISprite>();

		m_goSkill2 = transform.FindChild("skill/two").gameObject;
		m_goAllSkill = transform.FindChild("skill").gameObject;
		m_goYuanDetail = transform.FindChild("yuan").gameObject;
		m_goRole = transform.FindChild("role").gameObject;
		m_goActiveSkill = transform.FindChild("skill/two" + "/" + "Button(jihuo)").gameObject;

		Tag tag;

		tag = new Tag();
		tag.type = 2;
		tag.m_Checkmark = transform.FindChild("Check(yuan)" + "/" + "Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(yuan)" + "/" + "SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		tag = new Tag();
		tag.type = 1;
		tag.m_Checkmark = transform.FindChild("Check(skill)" + "/" + "Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(skill)" + "/" + "SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);

		tag = new Tag();
		tag.type = 0;
		tag.m_Checkmark = transform.FindChild("Check(role)" + "/" + "Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(role)" + "/" + "SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);

		for(int i = 1; i <= 4; i++)
		{
			UILabel lbl = transform.FindChild("yuan/YuanDetail/Label" + i).GetComponent<UILabel>();
			m_YuanNameList.Add(lbl);

			lbl = transform.FindChild("yuan/detail/Label" + i).GetComponent<UILabel>();
			m_YuanList.Add(lbl);

			UISprite spr = transform.FindChild("yuan/YuanDetail/Sprite" + i).GetComponent<UISprite>();
			m_YuaSprList.Add(spr);	
		}

		Transform tran = transform.FindChild("skill/two/Button(jihuo)/Sprite (jihuojinegn)");
		tran.localScale = Vector3.zero;

		MainManager.Get().CretaLabel("jihuo", 0, 0, transform.FindChild("skill/two/Button(jihuo)").gameObject, 50143, 24);

		foreach(UISprite sprite in m_PubList)
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
		}

		m_PubList[0].color = GameUI.Get().m_BGColor1;

		for(int i = 1; i < 2; i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
	}

	void Update()
	{
		
	}

	/// <summary>
	/// For a partner, rows 0 to 2 come from the mate columns of its general_main row and row 3 from
	/// its luck equipment. For -1, all four rows show m_PlayerData totals and their mate lines are
	/// cleared.
	/// </summary>
	void SetYuanData(int PartnerId)
	{
		if(PartnerId != -1)
		{
			for(int i = 0; i < 3; i++)
			{
				m_YuaSprList[i].alpha = 1;
				// Columns are named by row number: i = 0 reads 1mateName, 1mateEff and 1mateValue,
				// and a value of 0.15 prints as 15%. A name of "0" marks an empty row, whose
				// sprite and text are hidden.
				string name = m_Table.GetIniData(PartnerId.ToString(), (i + 1) + "mateName");
				string eff = m_Table.GetIniData(PartnerId.ToString(), (i + 1) + "mateEff");
				double yuanPer = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(), (i + 1) + "mateValue"));
				m_YuanNameList[i].text = name + ":" + RoleBroad.GetEff(eff) + (yuanPer * 100) + "%";
				
				if(name == "0")
				{
					m_YuaSprList[i].alpha = 0;
					m_YuanNameList[i].text = string.Empty;
				}

				// A row is gold with a white mate line when m_byCooperateFlag[i] is 1, and gray
				// otherwise. If the dictionary lacks PartnerId, the colours from the previous call
				// stay.
				if(m_eCurParOrSoulTag != EM_GENERALTAG.TAG_OTHER)
				{
					Dictionary<int, DataGeneral> tempDic = null;
					
					if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
					{
						tempDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
					}
					else
					{
						tempDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
					}

					if(tempDic.ContainsKey(PartnerId))
					{
						
						if(tempDic[PartnerId].m_byCooperateFlag[i] == 1)
						{
							m_YuanNameList[i].color = new Color(1, 0.7411765f, 0, 1);
							m_YuanList[i].color = Color.white;
						}
						else
						{
							m_YuanNameList[i].color = m_YuanList[i].color = Color.gray;
						}
					}
				}
				else
				{
					m_YuanNameList[i].color = new Color(1, 0.7411765f, 0, 1);
					m_YuanList[i].color = Color.white;
				}
			}

			string luckEquip = m_Table.GetIniData(PartnerId.ToString(), "luckEquip");
			string luckEquipName = m_equipTable.GetIniData(luckEquip, "name");
			string equipEff = m_Table.GetIniData(PartnerId.ToString(), "equipEff");
			double equipEffValue = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(), "equipEffValue"));
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10276) + luckEquipName + "\n" + RoleBroad.GetEff(equipEff) + (equipEffValue * 100) + "%";
			m_YuanList[3].text = string.Empty;

			// Under TAG_GENERALSOUL this row is always gray. The TAG_GENERAL branch indexes
			// m_GeneralDic directly, so PartnerId must be present there.
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_OTHER || (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_byIsGetSpecialWeapon == 1))
			{
				m_YuanNameList[3].color = new Color(1, 0.7411765f, 0, 1);
			}
			else
			{
				m_YuanNameList[3].color = Color.gray;
			}
		}
		else
		{
			for(int i = 0; i < 4; i++)
			{
				m_YuaSprList[i].alpha = 1;
				m_YuanNameList[i].color = new Color(1, 0.7411765f, 0, 1);
				m_YuanList[i].text = string.Empty;
			}

			m_YuanNameList[0].text = GameUI.Get().GetDicText(10277) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanHp;
			m_YuanNameList[1].text = GameUI.Get().GetDicText(10278) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanAtt;
			m_YuanNameList[2].text = GameUI.Get().GetDicText(10279) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanDefe;
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10280) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanRoar;
		}
	}

	/// <summary>
	/// -1 clears both skills and hides the skill tab. Any partner id shows the tab again through
	/// m_TagList[1].
	/// </summary>
	void SetSkillData(int PartnerId)
	{
		if(PartnerId != -1)
		{
			Tag tag = m_TagList[1];
			((tag.m_Checkmark as UISprite).transform.parent as Transform).transform.localScale = Vector3.one;

			// The skill value times 1000 plus the general's current level, or plus 1 for other
			// tags: skill 12 at level 3 gives 12003.
			int skillId = Convert.ToInt32(m_Table.GetIniData(PartnerId.ToString(), "skill")) * 1000;

			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
			{
				skillId += GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_i16CurLevel;
			}
			else
			{
				skillId += 1;
			}

			SkillAttr skill = SkillManager.Get().ReadFromSkillTable(skillId, 0);
			if(skill != null)
			{
				m_lblSkillName1.text = skill.m_skillname;
				m_lblSkillDes1.text = skill.m_skillLevelDesc;
				m_sprSkill1.atlas = ShortcutManager.S_SKILLATLAS;
				if(m_sprSkill1.atlas.GetSprite(skill.m_iconname) == null)
				{
					m_sprSkill1.spriteName = "11011";
				}
				else
				{
					m_sprSkill1.spriteName = skill.m_iconname;
				}
				m_sprSkill1.alpha = 1;
			}

			int skillId2 = 0;

			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
			{
				skillId2 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_iSpecialSkillId;
			}
			else if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
			{
				skillId2 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[PartnerId].m_iSpecialSkillId;
			}
			else
			{
				skillId2 = Convert.ToInt32(m_Table.GetIniData(PartnerId.ToString(), "luckSkill"));
			}

			// Returning early here leaves the colours and the activate button as the previous
			// partner set them.
			if(skillId2 == 0)
			{
				m_goSkill2.transform.localScale = Vector3.zero;
				return;
			}
			else	m_goSkill2.transform.localScale = Vector3.one;

			SkillAttr skill2 = SkillManager.Get().ReadFromSkillTable(skillId2, 0);
			
			if(skill2 != null)
			{
				m_lblSkillName2.text = skill2.m_skillname;
				m_lblSkillDes2.text = skill2.m_skillLevelDesc;
				m_sprSkill2.atlas = ShortcutManager.S_SKILLATLAS;
				if(m_sprSkill2.atlas.GetSprite(skill2.m_iconname) == null)
				{
					m_sprSkill2.spriteName = "11011";
				}
				else
				{
					m_sprSkill2.spriteName = skill2.m_iconname;
				}
				m_sprSkill2.alpha = 1;

				string eff = m_Table.GetIniData(PartnerId.ToString(), "skillEff");
				double effValue = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(), "skillEffValue"));
				m_lblSkillAdd2.text = GameUI.Get().GetDicText(10281) + RoleBroad.GetEff(eff) + (effValue * 100) + "%";
			}
			else
			{
				m_lblSkillName2.text = string.Empty;
				m_lblSkillDes2.text = string.Empty;
				m_sprSkill2.alpha = 0;
				m_lblSkillAdd2.text = string.Empty;
			}

			// The second skill looks owned, with the activate button hidden, for soul and other
			// tags, or for a general whose m_byIsGetSpecialSkill is 1.
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL || m_eCurParOrSoulTag == EM_GENERALTAG.TAG_OTHER || (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_byIsGetSpecialSkill == 1))
			{
				m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(1, 0.7411765f, 0, 1);
				m_lblSkillDes2.color = m_sprSkill2.color = Color.white;
				m_goActiveSkill.transform.localScale = Vector3.zero;
			}
			else
			{
				m_goActiveSkill.transform.localScale = Vector3.one;
				m_lblSkillName2.color = m_lblSkillDes2.color = m_lblSkillAdd2.color = m_sprSkill2.color = Color.gray;
			}
		}
		else
		{
			m_lblSkillName1.text = string.Empty;
			m_lblSkillName2.text = string.Empty;
			m_lblSkillAdd1.text = string.Empty;
			m_lblSkillAdd2.text = string.Empty;
			m_lblSkillDes1.text = string.Empty;
			m_lblSkillDes2.text = string.Empty;

			m_sprSkill1.alpha = 0;
			m_sprSkill2.alpha = 0;

			((m_TagList[1].m_Checkmark as UISprite).transform.parent as Transform).transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Tag and id are stored first because both setters and ActiveSkill read them. SetYuanData must
	/// run before the mate loop, which clears a mate line whose row name was left empty.
	/// </summary>
	public void Reset(int id, EM_GENERALTAG tag)
	{
		m_eCurParOrSoulTag = tag;
		m_iPartnerID = id;

		SetYuanData(id);

		SetSkillData(id);

		if(id == -1)
		{
			if(GameMain.m_sGameMain.m_Me.GetClass() == 0)
			{
				m_lblDes.text = GameUI.Get().GetDicText(36001);
			}
			else
			{
				m_lblDes.text = GameUI.Get().GetDicText(36002);
			}
		}
		else
		{
			m_lblDes.text = m_Table.GetIniData(id.ToString(), "des");
		}

		if(id != -1)
		{
			for(int i = 0; i < 3; i++)
			{

				// mateID lists ids separated by ';'. For "3;7", both names are looked up and
				// joined with a trailing 、 after each, and Substring then drops the last
				// separator.
				string cooChar = m_Table.GetIniData(id.ToString(), (i + 1) + "mateID");

				if(cooChar == "0")
				{
					m_YuanList[i].text = string.Empty;
				}
				else
				{
					string[] array = cooChar.Split(';');
					string text = string.Empty;

					for(int j = 0; j < array.Length; j++)
					{
						text += m_Table.GetIniData(array[j].ToString(), "name") + "、";
					}

					text = text.Substring(0, text.Length - 1);

					m_YuanList[i].text = string.Format(GameUI.Get().GetDicText(10282), text);

					if(m_YuanNameList[i].text == string.Empty)
					{
						m_YuanList[i].text = string.Empty;
					}
				}
			}
		}
		ChangeYuanAndSkillTag(0);
	}

	/// <summary>
	/// Only Checkmark follows the selection, while Checkmark2 stays visible on every tab. Any type
	/// other than 1 or 2 shows the role page. Pages are hidden by zero scale.
	/// </summary>
	public void ChangeYuanAndSkillTag(int type)
	{
		foreach(Tag tag in m_TagList)
		{
			if(tag.type == type)
			{
				tag.m_Checkmark.alpha = 1;
				tag.m_Checkmark2.alpha = 1;
			}
			else
			{
				tag.m_Checkmark.alpha = 0;
				tag.m_Checkmark2.alpha = 1;
			}
		}

		if(type == 2)
		{
			m_goYuanDetail.transform.localScale = Vector3.one;
			m_goAllSkill.transform.localScale = Vector3.zero;
			m_goRole.transform.localScale = Vector3.zero;
		}
		else if(type == 1)
		{
			m_goYuanDetail.transform.localScale = Vector3.zero;
			m_goAllSkill.transform.localScale = Vector3.one;
			m_goRole.transform.localScale = Vector3.zero;
		}
		else
		{
			m_goYuanDetail.transform.localScale = Vector3.zero;
			m_goAllSkill.transform.localScale = Vector3.zero;
			m_goRole.transform.localScale = Vector3.one;
		}
	}

	void ActiveSkill()
	{
		// A m_iPinJie of 4 picks JiNengJieFengJiaPrice, and any other value picks
		// JiNengJieFengYiPrice. The entry's Value column is the price and its Description column
		// the item id. m_iPartnerID must be in m_GeneralDic.
		string globalKey = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerID].m_iPinJie == 4 ? "JiNengJieFengJiaPrice" : "JiNengJieFengYiPrice";

		Table globalTable = TableManager.Get().GetTableFrom("globalconf");
		string iCoin = globalTable.GetIniData(globalKey, "Value");
		string itemId = globalTable.GetIniData(globalKey, "Description");

		Table itemTable = TableManager.Get().GetTableFrom("item_main");
		string itemName = itemTable.GetIniData(itemId, "name");

		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25029), itemName, iCoin);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(10283);
		// Only the second button has a handler, and sure ignores its bool.
		deploy.m_Function2 = sure;

		Popbox2Manager.Get().Show(deploy, true);
	}

	void sure(bool s)
	{
		SendActivePartnerSkillMsg tempMsg = new SendActivePartnerSkillMsg();
		tempMsg.m_PartnerId = m_iPartnerID;
		tempMsg.Send();
	}

	/// <summary>
	/// Gives the second skill its owned look only when partnerid is the partner now shown; other
	/// ids are ignored.
	/// </summary>
	public void OpenSkillUI(int partnerid)
	{
		if(m_iPartnerID == partnerid)
		{
			m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(1, 0.7411765f, 0, 1);
			m_lblSkillDes2.color = m_sprSkill2.color = Color.white;
			m_goActiveSkill.transform.localScale = Vector3.zero;
		}
	}
}
