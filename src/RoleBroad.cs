/*
 * Drives a role detail panel that shows either the player's own hero or one arranged partner:
 * stats, a 3D model texture, worn equipment slots, and a tabbed area that switches between an
 * external equipment panel and the Yuan/skill panel. Start hands the panel to RoleManager, caches
 * every widget by hierarchy path through InitValue, loads the lookup tables, then registers guide
 * targets. Reset repopulates the partner heads and selects the hero. Role ids follow one
 * convention throughout: -1 is the hero, positive ids key into m_GeneralDic, and 0 is ignored.
 * Update redraws the equipment slots once whenever m_bEQUListChange is raised after
 * initialisation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RoleBroad : MonoBehaviour 
{
	private UILabel m_lblName;
	private UILabel m_lblPro;
	private UILabel m_lblLevel;
	private UILabel m_lblHp;
	private UILabel m_lblAtt;
	private UILabel m_lblDef;
	private UILabel m_lblAnger;
	private UILabel m_lblPower;
	private UILabel m_lblTeamPower;
	private UIFont m_TeamPowerFont;
	private UILabel m_lblSkillName1;
	private UILabel m_lblSkillName2;
	private UILabel m_lblSkillAdd1;
	private UILabel m_lblSkillAdd2;
	private UILabel m_lblTishi;
	private UISlicedSprite m_sprSkill1;
	private UISlicedSprite m_sprSkill2;
	
	private GameObject m_goAllSkill;
	private GameObject m_goSkill2;
	private GameObject m_goYuan;
	private GameObject m_goActiveSkill;
	
	/// <summary>
	/// general_main table, loaded in Start and read by SetYuanData, SetSkillData and
	/// UpdatePartners, so those need Start to have run first.
	/// </summary>
	private Table temp;
	/// <summary>
	/// equipbase table, used only to turn a partner's luckEquip id into a display name.
	/// </summary>
	private Table m_equipTable;
	
	/// <summary>
	/// The three Yuan lists are filled in step by InitValue, so index i in each refers to the same
	/// row (children Label1..Label4 and Sprite1..Sprite4).
	/// </summary>
	private List<UILabel> m_YuanNameList = new List<UILabel>();
	private List<UISprite> m_YuaSprList = new List<UISprite>(); 
	private List<UILabel> m_YuanList = new List<UILabel>();
	/// <summary>
	/// Five BagItemBroad slots from Equip/item0..item4; the hero path indexes it directly by
	/// Item.index, so every worn item's index must be 0..4.
	/// </summary>
	public System.Collections.ArrayList m_EquipList = new System.Collections.ArrayList();
	/// <summary>
	/// Heads/head0..head4; slot 0 always stands for the hero and slots 1..4 for arranged partners.
	/// </summary>
	private List<RoleHeadItem> m_PartnersList = new List<RoleHeadItem>();
	/// <summary>
	/// Holds the same head0..head3 components as m_PartnersList; this class only uses it to hide
	/// their selection sprite.
	/// </summary>
	private List<RoleHeadItem> m_PartnersListEnemy = new List<RoleHeadItem>();
	
	/// <summary>
	/// Filled from the inspector; InitValue needs at least five entries, since it colours index 0
	/// and indices 1..4 separately.
	/// </summary>
	public List<UISprite> m_PubList = new List<UISprite>();
	/// <summary>
	/// Three Tag entries whose type values 0, 1, 2 match the EM_TAG values compared in
	/// ChangeYuanAndEquipTag.
	/// </summary>
	private List<Tag> m_TagList = new List<Tag>();
	/// <summary>
	/// -1 for the hero, a partner id otherwise; stays 0 until the first SetSelectData, and
	/// SetSelectData never stores 0.
	/// </summary>
	public int m_iCurSelRoleId;
	
	public bool m_bEQUListChange;
	public bool m_bEQUListInitComplete;
	
	private UISprite m_FaBaoSprite;
	/// <summary>
	/// Static and loaded lazily by GetPartnerProName, so every instance shares one
	/// general_type_name table.
	/// </summary>
	private static Table m_Table ;
	
	private UITexture m_Texture;
	/// <summary>
	/// Label created in InitValue on the fabao button; SetEquipData swaps its text by how many
	/// items are worn.
	/// </summary>
	private UILabel m_zhuanbeifabaolbl;
	/// <summary>
	/// Tags 0 and 1 show the external equipment panel with that index as its scene type; tag 2
	/// shows the Yuan and skill panel.
	/// </summary>
	public enum EM_TAG
	{
		TAG_QiangHua=0,
		TAG_LianHua,
		TAG_Skill,
	}
	
	/// <summary>
	/// Selection marker created once by SelectAnimation and then reparented under whichever head is
	/// selected.
	/// </summary>
	private GameObject m_SelGO;
	/// <summary>
	/// InitValue must run before anything else here, because the font fix, the equipment slots and
	/// the guide registrations all use fields it fills.
	/// </summary>
	void Start () 
	{
		RoleManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(RoleManager.Get());
		InitValue();
		
		
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.RequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize",24,SendMessageOptions.RequireReceiver);
		
		// Restores the font InitValue captured before the SetLabel broadcast, together with a
		// fixed scale, so the team power label keeps its own look.
		m_lblTeamPower.font = m_TeamPowerFont;
		m_lblTeamPower.transform.localScale = new Vector3(18,18,1);
		
		temp = TableManager.Get().GetTableFrom("general_main");
		m_equipTable = TableManager.Get().GetTableFrom("equipbase");
		
		// The shared equipment panel is moved under this panel's Tag child so it appears inside
		// the tab area.
		if(EquipManager.Get().m_EquipBroad != null)
		{
			EquipManager.Get().m_EquipBroad.transform.parent = 	gameObject.transform.FindChild("Tag");
			EquipManager.Get().m_EquipBroad.transform.localPosition = new Vector3(2,-18,0);
		}
		

		// Registers widgets as guide targets under keys 8, 20, 27, 31 and 37; several reuse
		// equipment slot 0, so m_EquipList must already hold its five slots.
		NewComerGuideManager.Get().m_Dic[8].Add(3,(m_EquipList[0] as BagItemBroad).gameObject);
		NewComerGuideManager.Get().m_Dic[8].Add(8,this.transform.FindChild("Button(close)").gameObject);
		
		NewComerGuideManager.Get().m_Dic[20].Add(3,this.transform.FindChild("Heads/head1").gameObject);
		NewComerGuideManager.Get().m_Dic[31].Add(3,this.transform.FindChild("Heads/head1").gameObject);
		
		NewComerGuideManager.Get().m_Dic[20].Add(4,(m_EquipList[0] as BagItemBroad).gameObject);
		NewComerGuideManager.Get().m_Dic[20].Add(8,this.transform.FindChild("Button(close)").gameObject);
		
		NewComerGuideManager.Get().m_Dic[27].Add(4,this.transform.FindChild("Tag/hehe/Checkbox(lianhua)").gameObject);
		NewComerGuideManager.Get().m_Dic[27].Add(5,(m_EquipList[0] as BagItemBroad).gameObject);
		NewComerGuideManager.Get().m_Dic[31].Add(4,this.transform.FindChild("Tag/hehe/Checkbox(lianhua)").gameObject);
		NewComerGuideManager.Get().m_Dic[31].Add(5,(m_EquipList[0] as BagItemBroad).gameObject);
		
		NewComerGuideManager.Get().m_Dic[37].Add(3,this.transform.FindChild("Equip/Button(fabao)").gameObject);
		
		RoleManager.Get().Show(true);
	}
	
	/// <summary>
	/// Transform.FindChild returns null for a missing path, so a renamed child makes the following
	/// GetComponent call throw a NullReferenceException.
	/// </summary>
	private void InitValue()
	{
		m_lblName = transform.FindChild("Label(name)").GetComponent<UILabel>();
		m_lblPro = transform.FindChild("Label(pro)").GetComponent<UILabel>();
		m_lblLevel = transform.FindChild("Label(level)").GetComponent<UILabel>();
		m_lblHp = transform.FindChild("Label(hp)").GetComponent<UILabel>();
		m_lblAtt = transform.FindChild("Label(att)").GetComponent<UILabel>();
		m_lblDef = transform.FindChild("Label(def)").GetComponent<UILabel>();
		m_lblAnger = transform.FindChild("Label(anger)").GetComponent<UILabel>();
		m_lblPower = transform.FindChild("Label(power)").GetComponent<UILabel>();
		
		m_sprSkill1 = transform.FindChild("Tag/Yuan/Skill/Sprite (skill1)").GetComponent<UISlicedSprite>();
		m_sprSkill2 = transform.FindChild("Tag/Yuan/Skill/two/Sprite (skill2)").GetComponent<UISlicedSprite>();
		
		m_lblTeamPower = 	transform.FindChild("TeamPower/Label").GetComponent<UILabel>();
		m_TeamPowerFont = m_lblTeamPower.font;
		m_lblSkillName1 = transform.FindChild("Tag/Yuan/Skill/Label(Skill-name1)").GetComponent<UILabel>();
		m_lblSkillName2 = transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-name2)").GetComponent<UILabel>();
		m_lblSkillAdd1 = transform.FindChild("Tag/Yuan/Skill/Label(Skill-add1)").GetComponent<UILabel>();
		m_lblSkillAdd2 = transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-add2)").GetComponent<UILabel>();
		
		m_Texture = transform.FindChild("Model").GetComponent<UITexture>();
		
		m_goAllSkill = transform.FindChild("Tag/Yuan/Skill").gameObject;
		m_goSkill2 = transform.FindChild("Tag/Yuan/Skill/two").gameObject;
		m_goActiveSkill = transform.FindChild("Tag/Yuan/Skill/two/Button(jihuo)").gameObject;
		m_goYuan = transform.FindChild("Tag/Yuan").gameObject;
		m_lblTishi = transform.FindChild("Tag/Yuan/Label").GetComponent<UILabel>();
		
		Tag tag;
		
		// Tags are added in EM_TAG order, each with its checkmark, second highlight and background
		// sprite.
		tag = new Tag();
		tag.type = 0;
		tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(qianghua)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(qianghua)/SlicedSprite (tag2)").GetComponent<UISprite>();
		tag.m_Checkmark3 = transform.FindChild("Tag/hehe/Checkbox(qianghua)/Background").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		tag = new Tag();
		tag.type = 1;
		tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(lianhua)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(lianhua)/SlicedSprite (tag2)").GetComponent<UISprite>();
		tag.m_Checkmark3 = transform.FindChild("Tag/hehe/Checkbox(lianhua)/Background").GetComponent<UISprite>();
		m_TagList.Add(tag);
		

		tag = new Tag();
		tag.type = 2;
		tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(juese)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(juese)/SlicedSprite (tag2)").GetComponent<UISprite>();
		tag.m_Checkmark3 = transform.FindChild("Tag/hehe/Checkbox(juese)/Background").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		// Every shared background sprite uses the common atlas; index 0 gets the first colour and
		// 1..4 the second, so fewer than five entries throws.
		foreach (UISprite atlas in m_PubList)
		{
			atlas.atlas = GameUI.Get().m_PubBGAtlas;
		}
		
		
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		for (int i=1;i<5;i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
		
		// Child names run 1..4 while list indices run 0..3, so row i in code is Label(i+1) in the
		// hierarchy.
		for(int i =1;i<=4;i++)
		{
			UILabel lbl = transform.FindChild("Tag/Yuan/YuanDetail/Label"+i).GetComponent<UILabel>();
			m_YuanNameList.Add(lbl);
			
			lbl = transform.FindChild("Tag/Yuan/YuanPanel/Label"+i).GetComponent<UILabel>();
			m_YuanList.Add(lbl);
			
			UISprite spr = transform.FindChild("Tag/Yuan/YuanDetail/Sprite"+i).GetComponent<UISprite>();
			m_YuaSprList.Add(spr);
		}
		for (int i=0;i<5;i++)
		{
			RoleHeadItem color = transform.FindChild("Heads/head"+i).GetComponent<RoleHeadItem>();
			m_PartnersList.Add(color);
		}
		for (int i=0;i<4;i++)
		{
			RoleHeadItem color = transform.FindChild("Heads/head"+i).GetComponent<RoleHeadItem>();
			m_PartnersListEnemy.Add(color);
		}

		for(int i=0;i<5;i++)
		{
			BagItemBroad item = transform.FindChild("Equip/item"+i).GetComponent<BagItemBroad>();
			m_EquipList.Add(item);	
		}
		
		// Slot index is derived from the item type by subtracting 8; for example, a slot whose
		// itemType value is 10 gets m_index 2.
		for( int i=0;i<m_EquipList.Count;i++)
		{
			(m_EquipList[i] as BagItemBroad).m_index = (int)(m_EquipList[i] as BagItemBroad).itemType - 8;
		}
		

		// Slot 0 of m_ItemList is the list drawn for the hero, so any worn item makes the first
		// Update draw the slots.
		if(GameMain.m_sGameMain.m_Me.m_ItemList[0].Count > 0)
		{
			m_bEQUListChange = true;
		}
		
		BagItemMsg.personForMsg= gameObject;
		
		// Set last so Update cannot call RefreshEQUList before the slots above exist.
		m_bEQUListInitComplete = true;
		
		// Hides every head's selection sprite; the visible marker is m_SelGO instead.
		foreach(RoleHeadItem head in m_PartnersList)
		{
			head.m_sprHeadSel.alpha = 0;
		}
		foreach(RoleHeadItem head in m_PartnersListEnemy)
		{
			head.m_sprHeadSel.alpha = 0;
		}
		
		UILabel lblTips = transform.FindChild("BG/Label").GetComponent<UILabel>();
		lblTips.text = GameUI.Get().GetDicText(10573);
		
		lblTips = transform.FindChild("Tag/Yuan/Label").GetComponent<UILabel>();
		lblTips.text = GameUI.Get().GetDicText(10572);
		
		lblTips = transform.FindChild("Tag/Yuan/Skill/Label(1)").GetComponent<UILabel>();
		lblTips.text = GameUI.Get().GetDicText(10612);
		
		lblTips = transform.FindChild("Tag/Yuan/Skill/two/Label(2)").GetComponent<UILabel>();
		lblTips.text = GameUI.Get().GetDicText(10613);
		
		// The fabao label is kept for SetEquipData, while the gongming label keeps its initial
		// text.
		m_zhuanbeifabaolbl = MainManager.Get().CretaLabel("zhuanbeifabao", 0, 0, transform.FindChild("Equip/Button(fabao)").gameObject, 50070, 24);
		MainManager.Get().CretaLabel("zhuanbeigongming", 0, 0, transform.FindChild("Equip/Button(gongming)").gameObject, 50071, 24);
	}
	
	/// <summary>
	/// Redraws at most once per raised flag and clears the flag afterwards, so repeated raises
	/// within one frame cost one redraw.
	/// </summary>
	void Update () 
	{
		if( m_bEQUListChange == true &&
			m_bEQUListInitComplete == true)
		{	
			RefreshEQUList();
			m_bEQUListChange = false;
		}
	}
	
	/// <summary>
	/// Head 0 gets id -1 first so SetSelectObj(-1) finds it and parents the marker there.
	/// SetSelectObj forces tag 0, and the next call puts back RoleManager's remembered tag. The
	/// following RefreshEQUList sees m_iCurSelRoleId as -1 and draws the hero's slots.
	/// </summary>
	public void Reset()
	{
		m_PartnersList[0].m_iID = -1;
		m_PartnersList[0].m_sprHead.spriteName = MusterBroad.GetHeadImgName( GameMain.m_sGameMain.m_Me.GetHead());
		SetSelectObj(-1);
		ChangeYuanAndEquipTag(RoleManager.Get().m_CurTag);
		
		UpdatePartners();
		RefreshEQUList();
		
		TagState ();
	}
	
	/// <summary>
	/// On the hero path every slot is cleared and its m_index recomputed, then each worn item goes
	/// to the slot given by its own index, so the slots do not depend on list order.
	/// </summary>
	private void RefreshEQUList()
	{
		// A selected partner's worn list is drawn, not the hero's.
		if(m_iCurSelRoleId > 0)
		{
			SetEquipData(m_iCurSelRoleId);
			return;
		}
		ArrayList allItem  = GameMain.m_sGameMain.m_Me.m_ItemList[0];
		foreach(BagItemBroad itembroad in m_EquipList)
		{
			itembroad.clear();
			itembroad.m_index =(int)itembroad.itemType - 8;
		}
		
		foreach (Item item in allItem)
		{
			(m_EquipList[item.index] as BagItemBroad).Refresh(item);
		}
	}
	
	/// <summary>
	/// Always switches to tag 0 first and clears the external equipment panel. If no head carries
	/// roleId, the marker stays under its previous head.
	/// </summary>
	public void SetSelectObj(int roleId)
	{
		ChangeYuanAndEquipTag(EM_TAG.TAG_QiangHua);
		
		Transform father = null;
		foreach(RoleHeadItem head in m_PartnersList)
		{
			if(roleId == head.m_iID)
			{
				father = head.transform;
				break;
			}
		}
		
		if(m_SelGO == null)
		{
			m_SelGO = SelectAnimation.Get().CreateSelcetObj();
		}
		
		if(m_SelGO != null && father !=null)
		{
			m_SelGO.transform.parent = father;
			m_SelGO.transform.localScale = Vector3.one;
			m_SelGO.transform.localPosition = new Vector3(0,0,-2);
		}
			
		if(EquipManager.Get().m_EquipBroad !=null)
		{
			EquipManager.Get().m_EquipBroad.Clear();
		}
		
		if(roleId == -1)
		{	
			SetSelectData(roleId);
		}else
		{
			Dictionary<int,DataGeneral> data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
			if(data.ContainsKey(roleId))
			{
				// A stored partner whose m_iPro is 0 is not drawn here; a SendPartnerInfoMsg of
				// type 1 is sent instead. Ids missing from the dictionary only get the tag reset.
				if(data[roleId].m_iPro == 0)
				{
					SendPartnerInfoMsg sendinfomsg = new SendPartnerInfoMsg();
					sendinfomsg.m_iPartnerId = roleId;
					sendinfomsg.m_type = 1;
					sendinfomsg.Send();
				}
				else
				{
					SetSelectData(roleId);
				}
			}
		}
	}
	
	/// <summary>
	/// Id 0 returns before m_iCurSelRoleId changes. Passing false for isRefrashModel keeps the
	/// current model texture while stats and slots are redrawn.
	/// </summary>
	public void SetSelectData(int roleId,bool isRefrashModel = true)
	{
		if(roleId == 0)
		{
			return;
		}
		m_iCurSelRoleId = roleId;
		m_lblTeamPower.text = GeneralBroad.GetTeamPower().ToString();
		SetBaseData(roleId);
		SetEquipData(roleId);
		
		if(isRefrashModel)
		{
			SetModel(roleId);
		}
	}
	
	/// <summary>
	/// Scales the renderer from the texture's own x and y scale. A positive id is read straight
	/// from m_GeneralDic and throws if absent.
	/// </summary>
	public void SetModel(int roleId)
	{
						UICharacterManager.Get().setRatio(this.m_Texture.transform.localScale.x, this.m_Texture.transform.localScale.y, 1.2f, 0);
						if(roleId == -1)
			{
				m_Texture.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID(), -1);
			}else
			{
				m_Texture.material =  UICharacterManager.Get().getGeneralByIDForTorleLix(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId]);
			}
	}
	
	/// <summary>
	/// The hero reads DataRole fields and its profession through the Profession enum; partners read
	/// DataGeneral fields and resolve m_iPro through the general_type_name table.
	/// </summary>
	public void SetBaseData(int roleId)
	{
		if(roleId == 0)
		{
			return;
		}
		if(roleId == -1)
		{
			DataRole role = GameMain.m_sGameMain.m_Me.m_PlayerData;
			m_lblName.text = role.m_Name;
			m_lblPro.text = GetProfessionName(role.m_Class);
			m_lblLevel.text = role.m_Level.ToString();
			m_lblHp.text = role.m_MaxHp.ToString();
			m_lblAnger.text = role.m_Roar.ToString();
			m_lblAtt.text  = role.m_PhyAttack.ToString();
			m_lblDef.text  = role.m_PhyDefense.ToString();
			m_lblPower.text = role.m_AttackPower.ToString();
		}
		else
		{
			Dictionary<int,DataGeneral> data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
			m_lblName.text = data[roleId].m_sName;
			m_lblPro.text = GetPartnerProName(data[roleId].m_iPro);
			m_lblLevel.text = data[roleId].m_i16CurLevel.ToString();
			m_lblHp.text = data[roleId].m_iMaxHp.ToString();
			m_lblAnger.text = data[roleId].m_iRoar.ToString();
			m_lblAtt.text = data[roleId].m_iAttack.ToString();
			m_lblDef.text = data[roleId].m_iDefense.ToString();
			m_lblPower.text = data[roleId].m_iAttackPower.ToString();
		}
	}
	
	/// <summary>
	/// For a partner, rows 0..2 come from the table and row 3 describes the luck equipment. For the
	/// hero, all four rows show flat bonuses from m_PlayerData in gold.
	/// </summary>
	public void SetYuanData(int roleId)
	{	
		if(roleId ==0)
		{
			return;
		}
		if(roleId !=-1 )
		{	
			for(int i=0;i<3;i++)
			{	
				m_YuaSprList[i].alpha =1;
				// Keys are built as i+1+"mateName", which adds before concatenating, so i = 0
				// reads "1mateName".
				string mateName = temp.GetIniData(roleId.ToString(),i+1+"mateName");
				string mateEff = temp.GetIniData(roleId.ToString(),i+1+"mateEff");
				double mateValue = Convert.ToDouble(temp.GetIniData(roleId.ToString(),i+1+"mateValue"));
				m_YuanNameList[i].text = mateName+":"+GetEff(mateEff)+ mateValue*100 +"%";
				// A mateName of "0" hides the row's sprite and clears its text, overwriting the
				// text just built.
				if(mateName == "0")
				{
					m_YuaSprList[i].alpha =0;
					m_YuanNameList[i].text = string.Empty;
				}
				
				Dictionary<int, DataGeneral> m_GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
				// Rows are white when the partner's cooperate flag at that position is 1, and grey
				// otherwise.
				if(m_GeneralDic[roleId].m_byCooperateFlag[i] ==1)
				{
					m_YuanNameList[i].color = Color.white;
					m_YuanList[i].color = Color.white;
				}else
				{
					m_YuanNameList[i].color = Color.gray;
					m_YuanList[i].color = Color.gray;
				}
				
			}
			
			for(int i=0;i<3;i++)
			{
				string mateID = temp.GetIniData(m_iCurSelRoleId.ToString(),i+1+"mateID");
				if(mateID =="0")
				{
					m_YuanList[i].text = string.Empty;
				}else
				{
					// Names are joined with a separator, and the trailing one is cut off by the
					// Substring; for example, "101;102" gives "name101、name102、" and then
					// "name101、name102".
					string[] strs = mateID.Split(';');
					string mateName = string.Empty;
					for(int j =0;j<strs.Length;j++)
					{
						mateName = mateName +temp.GetIniData(strs[j].ToString(),"name")+"、";
					}
					mateName = mateName.Substring(0,mateName.Length-1);
					m_YuanList[i].text = string.Format(GameUI.Get().GetDicText(10282),mateName);
					// A member row is cleared whenever its name row was hidden above, so the two
					// columns stay blank together.
					if(m_YuanNameList[i].text == string.Empty)
					{
						m_YuanList[i].text = string.Empty;
					}
				}
			}
			
			string luckequipID =  temp.GetIniData(roleId.ToString(),"luckEquip");
			string luckequipName =  m_equipTable.GetIniData(luckequipID,"name");
			
			
			string equipeffNub = temp.GetIniData(roleId.ToString(),"equipEff");
			double equipoffValue =Convert.ToDouble(temp.GetIniData(roleId.ToString(),"equipEffValue"));
			
			
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10276) + luckequipName +"\n"+ GetEff(equipeffNub) + equipoffValue*100+"%";
			m_YuanList[3].text = string.Empty;
			// The luck equipment row turns gold only when m_byIsGetSpecialWeapon is 1.
			if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_byIsGetSpecialWeapon == 1)
			{
				m_YuanNameList[3].color = new Color(255/255f,189/255f,0/255f,255/255f);
			}else
			{
				m_YuanNameList[3].color = Color.gray;
			}
		}else
		{
			for(int i =0;i<4;i++)
			{
				m_YuaSprList[i].alpha = 1;
				m_YuanNameList[i].color =  new Color(255/255f,189/255f,0/255f,255/255f);
				m_YuanList[i].text = string.Empty;
			}
			m_YuanNameList[0].text = GameUI.Get().GetDicText(10277) + "+"+ GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanHp;
			m_YuanNameList[1].text = GameUI.Get().GetDicText(10278) + "+"+ GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanAtt;
			m_YuanNameList[2].text = GameUI.Get().GetDicText(10279) + "+"+ GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanDefe;
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10280) + "+"+ GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanRoar;
		}	
	}
	/// <summary>
	/// For a partner the skill block is shown and the tip hidden; for the hero the reverse happens
	/// and all four skill labels are cleared.
	/// </summary>
	private void SetSkillData(int roleId)
	{
		if(roleId != -1)
		{
			m_lblTishi.alpha = 0;
			m_goAllSkill.SetActiveRecursively(true);
			// Skill id is the table's skill value times 1000 plus the partner's level; for
			// example, skill 12 at level 7 gives 12007.
			int skillId = Convert.ToInt32(temp.GetIniData(roleId.ToString(),"skill"))*1000;
			skillId =  skillId + GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_i16CurLevel;
			SkillAttr skill1 = SkillManager.Get().ReadFromSkillTable(skillId, 0);
			if(skill1!=null)
			{
				m_lblSkillName1.text = skill1.m_skillname;
				m_sprSkill1.atlas = ShortcutManager.S_SKILLATLAS;
				// Falls back to the sprite "11011" when the skill's icon is missing from the skill
				// atlas.
				if(m_sprSkill1.atlas.GetSprite(skill1.m_iconname) ==null)
				{
					m_sprSkill1.spriteName = "11011";
				}else
				{
					m_sprSkill1.spriteName = skill1.m_iconname;
				}
				m_sprSkill1.alpha = 1;
			}
			
			
			
			int skillId2 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_iSpecialSkillId;
			// A special skill id of 0 hides the second block by zero scale and returns, skipping
			// the colour and activate-button logic below.
			if (skillId2 == 0)
			{
				m_goSkill2.transform.localScale = Vector3.zero;
				return;
			}
			m_goSkill2.transform.localScale = Vector3.one;
			SkillAttr skill2 = SkillManager.Get().ReadFromSkillTable(skillId2, 0);
			if(skill2!=null)
			{
				m_lblSkillName2.text = skill2.m_skillname;
				m_sprSkill2.atlas = ShortcutManager.S_SKILLATLAS;
				if(m_sprSkill2.atlas.GetSprite(skill2.m_iconname) ==null)
				{
					m_sprSkill2.spriteName = "11011";
				}else
				{
					m_sprSkill2.spriteName = skill2.m_iconname;
				}
				
				m_sprSkill2.alpha = 1;
				string skilleffNub = temp.GetIniData(roleId.ToString(),"skillEff");
				double skilloffValue =Convert.ToDouble(temp.GetIniData(roleId.ToString(),"skillEffValue"));
				

				m_lblSkillAdd2.text = GetEff(skilleffNub) + skilloffValue*100+"%";
			}else
			{
				m_sprSkill2.alpha = 0;
				m_lblSkillName2.text = string.Empty ;
				m_lblSkillAdd2.text = string.Empty;
			}
			
			// Acquired special skills are drawn in full colour with the activate button hidden.
			// Otherwise the block is grey and the button is shown.
			if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_byIsGetSpecialSkill == 1)
			{
				m_lblSkillName2.color = new Color(255/255f,189/255f,0/255f,255/255f);
				m_sprSkill2.color = m_lblSkillAdd2.color = Color.white;
				m_goActiveSkill.transform.localScale = Vector3.zero;
			}else
			{
				m_sprSkill2.color = m_lblSkillName2.color = m_lblSkillAdd2.color = Color.gray;
				m_goActiveSkill.transform.localScale = Vector3.one;
			}
			
		}else
		{
			m_lblTishi.alpha = 1;
			m_goAllSkill.SetActiveRecursively(false);
			m_lblSkillName1.text = string.Empty;
			m_lblSkillName2.text = string.Empty;
			m_lblSkillAdd1.text = string.Empty;
			m_lblSkillAdd2.text = string.Empty;
		}
	}
	/// <summary>
	/// Unlike the hero branch of RefreshEQUList, this fills slots by list position rather than
	/// Item.index, so a list longer than five throws.
	/// </summary>
	public void SetEquipData(int roleId)
	{
		if (roleId ==0)
		{
			return;	
		}
		int amountItem;
		if(roleId != -1)
		{
		
			for(int i=0;i<m_EquipList.Count;i++)
			{
				(m_EquipList[i] as BagItemBroad).clear();
			}
			for(int i=0;i<GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList.Count;i++)
			{
				(m_EquipList[i] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList[i] as Item);
			}
			
			amountItem = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList.Count;
		}else
		{
	
			for(int i=0;i<m_EquipList.Count;i++)
			{
				(m_EquipList[i] as BagItemBroad).clear();
			}
			for(int i=0;i<GameMain.m_sGameMain.m_Me.m_ItemList[0].Count;i++)
			{
				(m_EquipList[i] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item);
			}
			amountItem = GameMain.m_sGameMain.m_Me.m_ItemList[0].Count;

		}
		// The count picks the fabao label text; for example, 3 worn items shows text 50070 and 5
		// shows 50121.
		if( amountItem <5)
		{
			m_zhuanbeifabaolbl.text = GameUI.Get().GetDicText(50070);
		}else
		{
			m_zhuanbeifabaolbl.text = GameUI.Get().GetDicText(50121);
		}
	
		if(EquipManager.Get().m_EquipBroad !=null)
		{
			EquipManager.Get().m_EquipBroad.Refresh();
		}
	}
	
	/// <summary>
	/// Only "1" to "5" map to texts; any other value returns an empty string, so the row shows the
	/// bare percentage.
	/// </summary>
	public static string GetEff(string type)
	{
		string name = string.Empty;
		switch(type)
		{
		case "1":
			name = GameUI.Get().GetDicText(10287);
			break;
		case "2":
			name = GameUI.Get().GetDicText(10288);
			break;
		case "3":
			name = GameUI.Get().GetDicText(10289);
			break;
		case "4":
			name = GameUI.Get().GetDicText(10290);
			break;
		case "5":
			name = GameUI.Get().GetDicText(10291);
			break;
		}
		return name;
	}
	
	/// <summary>
	/// Only PHSICAL and WIZARD have names; any other value gives an empty string.
	/// </summary>
	public static string GetProfessionName(int ProfeID)
	{
		switch((Profession)ProfeID)
		{
		case Profession.PHSICAL:
			return GameUI.Get().GetDicText(14019);
		case Profession.WIZARD:
			return GameUI.Get().GetDicText(14020);
		default:
			return string.Empty;
		}
		
	}
	
	public static string GetPartnerProName(int ProfeID)
	{
		if(m_Table == null)
		{
			m_Table = TableManager.Get().GetTableFrom("general_type_name");
		}
		return m_Table.GetIniData(ProfeID.ToString(),"name");
	}
	
	void LookYuanDetial()
	{
		if(m_iCurSelRoleId==-1)
		{
			return;
		}
	}
	
	/// <summary>
	/// While the newcomer index is 27, 31 or 37, the guide overlay is hidden first. The chosen tag
	/// has both highlight sprites visible and its background scaled to zero; the other tags get the
	/// reverse.
	/// </summary>
	public void ChangeYuanAndEquipTag(EM_TAG Etype)
	{
		if(GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 27||GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 31
		||GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex ==37 )
		{
			NewComerGuideManager.Get().Show(false);
		}
		int index = (int)Etype;
		
		foreach(Tag tag in m_TagList)
		{		
			if(tag.type == index)
			{
				tag.m_Checkmark.alpha = 1;
				tag.m_Checkmark2.alpha = 1;
				tag.m_Checkmark3.transform.localScale = Vector3.zero;
			}else
			{
				tag.m_Checkmark.alpha = 0;
				tag.m_Checkmark2.alpha = 0;
				tag.m_Checkmark3.transform.localScale = new Vector3(32,120);
			}
			
		}
		// Tags 0 and 1 pass their index to EquipManager as the scene type and show it only if its
		// panel exists. Tag 2 fills skills then Yuan rows for the current selection and hides
		// EquipManager.
		if(index == 0 || index == 1)
		{
			m_goYuan.SetActiveRecursively(false);
			if(EquipManager.Get().m_EquipBroad !=null)
			{
				EquipManager.Get().m_ShowSceneType = index;
				EquipManager.Get().Show(true);
			}
		}else
		{
			m_goYuan.SetActiveRecursively(true);
			SetSkillData(m_iCurSelRoleId);
			SetYuanData(m_iCurSelRoleId);
			EquipManager.Get().Show(false);
		}
	}
	
	/// <summary>
	/// Heads 1..4 are deactivated with colliders off, and each is reactivated only when its
	/// ModuleCell checks pass. Their colliders stay off until UpdatePartners enables the filled
	/// ones.
	/// </summary>
	private void OpenSignBox()
	{
		for(int i=1;i<5;i++)
		{
			m_PartnersList[i].gameObject.SetActiveRecursively(false);
			m_PartnersList[i].m_PinJie = 0;
			m_PartnersList[i].collider.enabled = false;
		}
		m_PartnersList[0].gameObject.SetActiveRecursively(true);
		m_PartnersList[0].collider.enabled = true;
		m_PartnersList[0].m_BtSign.gameObject.SetActiveRecursively(false);
		
		if(ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_SUOLONGTA)||ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_SHILIANTA)
		||ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_TIANSHENTA))
		{
			m_PartnersList[1].gameObject.SetActiveRecursively(true);
		}
		if(ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_LongTaLvYou)
		||ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_WangZeZhiDi)
		||ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_ZhenBiZhiQuan))
		{
			m_PartnersList[2].gameObject.SetActiveRecursively(true);
		}
		if(ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_JiangHuJueQi))
		{
			m_PartnersList[3].gameObject.SetActiveRecursively(true);
		}
		if(ModuleCell.IsNeed((int)ModuleCell.GOTYPE.TYPE_BANGHUI))
		{
			m_PartnersList[4].gameObject.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Non-zero arranged ids are packed into heads 1.. in order; for example, [0,5,0,9] puts 5 in
	/// head1 and 9 in head2 and empties heads 3 and 4. More than four non-zero ids would index past
	/// head4 and throw.
	/// </summary>
	private void UpdatePartners()
	{
		OpenSignBox();
		
		List<int> lPatners =  GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
		int index = 1;
		for (int i =0 ;i<lPatners.Count; ++i)
		{
			if (lPatners[i] != 0)
			{
				m_PartnersList[index].m_BtSign.gameObject.SetActiveRecursively(false);
				m_PartnersList[index].collider.enabled = true;
				m_PartnersList[index].m_iID = lPatners[i];
				
				m_PartnersList[index].m_sprHead.alpha = 1;
				m_PartnersList[index].m_sprHead.spriteName  = temp.GetIniData(lPatners[i].ToString(),"icon");
				m_PartnersList[index].m_PinJie = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[lPatners[i]].m_iPinJie;
				GeneralItem.SetStar(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[lPatners[i]].m_iStarRank, m_PartnersList[index].m_PinJie, m_PartnersList[index].transform);
				m_PartnersList[index].m_bIsClearStar = true;
				++index;
			}
		}
		
		// Empty heads get a hidden icon and SetStar(-1, 0); their Star child is also deactivated
		// once m_bIsClearStar has been set by an earlier fill.
		for (int i = index;i<5;++i)
		{
			m_PartnersList[i].m_sprHead.alpha = 0;
			if(m_PartnersList[i].m_bIsClearStar)
			{
				GameObject tmpobj = transform.FindChild("Heads/head"+i+"/Star").gameObject;
				tmpobj.SetActiveRecursively(false);
			}
			GeneralItem.SetStar(-1, 0, m_PartnersList[i].transform);
		}
	}
	
	private void TagState()
	{
	}
	
	/// <summary>
	/// The price key depends on whether the selected partner's m_iPinJie is 4. The global config
	/// gives the amount and an item id whose name comes from item_main, and the popup's second
	/// button calls sure.
	/// </summary>
	private void ActiveSkill()
	{	
		
		string price;
		if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iCurSelRoleId].m_iPinJie == 4)
		{
			price = "JiNengJieFengJiaPrice";
		}else
		{
			price = "JiNengJieFengYiPrice";	
		}
		
		
		Table globalTable = TableManager.Get().GetTableFrom("globalconf");
		string value = globalTable.GetIniData(price,"Value");
		string str = globalTable.GetIniData(price,"Description");
		
		Table itemTable = TableManager.Get().GetTableFrom("item_main");
		string itemName = itemTable.GetIniData(str,"name");
		
		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25029),itemName,value);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(10283);
		deploy.m_Function2 = sure;
		Popbox2Manager.Get().Show(deploy,true);
		
	}
	
	/// <summary>
	/// Sends the activation request for whichever partner is selected when the button is pressed;
	/// the bool argument is not read.
	/// </summary>
	void sure(bool s)
	{
		SendActivePartnerSkillMsg msg = new SendActivePartnerSkillMsg();
		msg.m_PartnerId = m_iCurSelRoleId;
		msg.Send();
	}
	
	/// <summary>
	/// Applies only while partnerid is still the selection: it refreshes the stats and gives the
	/// second skill its acquired look without rereading the skill table.
	/// </summary>
	public void OpenSkillUI(int partnerid)
	{
		if(m_iCurSelRoleId == partnerid)
		{
			SetBaseData(m_iCurSelRoleId);
			m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(255/255f,189/255f,0/255f,255/255f);
			m_sprSkill2.color = Color.white;
			m_goActiveSkill.transform.localScale = Vector3.zero;
		}
	}
}
