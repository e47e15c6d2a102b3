/*
 * Drives the role-creation screen. On Start it registers with CreateRoleManager, skins shared
 * sprites, loads three name lists from tables, selects card 0 and requests a random name.
 * SetRandomNameToText turns the manager's random indexes into a name and writes it to the label,
 * the input and createRoleData. Selecting a card greys the other cards, switches the model through
 * XuanrenBroad and plays a color tween when the selection moves between cards 0–1 and cards 2–3.
 * gogogo then resets the tween and shows the art and intro text for the new group.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CreateRoleNewBoard : MonoBehaviour {
	
	public Transform m_InputPanel;
	private Vector3 m_InputPanelPos;
	public UIInput m_Input;
	public UILabel roleNameLb;
	public UILabel warningLb;
	public UILabel currentServerLabel;
	public UILabel moreServerLabel;
	public UILabel profIntroLabel;
	
	public UISprite m_clickSprite;
	public UISprite m_proSprite;
	public TweenColor proTweenColor;
	
	/// <summary>
	/// pro is 0 after card 0 or 1 is chosen and 1 after card 2 or 3. ClickRoleIconEvent compares it
	/// with the new card before updating it.
	/// </summary>
	private int pro = 0 ;

	public XuanrenBroad xuanrenbroad;
	/// <summary>
	/// InitCtrl fills these lists. Every name takes its first part from firstnamelist; the second
	/// part comes from nannamelist for sex 0 and from nvnamelist otherwise.
	/// </summary>
	private List<string>firstnamelist = new List<string>();
	private List<string>nannamelist = new List<string>();
	private List<string>nvnamelist = new List<string>();
	public List<Transform> m_profCards = new List<Transform>();

	public List<UIAnchor> m_pubUIAnchorList = new List<UIAnchor>();

	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubHuaWenDiTuList = new List<UISprite>();
	public List<UISprite> m_PubHuaWenList = new List<UISprite>();
	
	void Start()
	{
		CreateRoleManager.Get().createRoleBroad = this;
		GameUI.Get().m_GameList.Add(CreateRoleManager.Get());

		foreach (UISprite sprite in m_PubHuaWenDiTuList)
		{
			sprite.atlas = GameUI.Get ().m_PubBGAtlas;
			sprite.spriteName = "huanwenditu";
			sprite.MakePixelPerfect();
		}
		
		foreach (UISprite sprite in m_PubHuaWenList)
		{
			sprite.atlas = GameUI.Get ().m_PubBGAtlas;
			sprite.spriteName = "huawen";
			sprite.MakePixelPerfect();
		}

		foreach (UIAnchor alc in m_pubUIAnchorList)
		{
			alc.uiCamera = GameUI.Get ().m_UICamera;
		}

		InitCtrl();
		SetFont();
		// Update reuses this copy, keeping its x and z and rewriting only y.
		m_InputPanelPos = m_InputPanel.localPosition;
		moreServerLabel.SetLabelSize(28);
		profIntroLabel.SetLabelSize(24);
		moreServerLabel.text = GameUI.Get().GetDicText(10644);
		InitClose();
		// pro is still 0 here, so selecting card 0 plays no tween and just sets the intro text for
		// cards 0–1.
		ClickRoleIconEvent(0);
		CreateRoleManager.Get().SendRandomNameMsg();
		proTweenColor.duration = 0.2f;
	}
	
	public void InitClose()
	{
		SetCurrentServerName();
		UpdateStartBtn();
	}
	
	void Update()
	{
		// The panel moves to y 605 while the input is selected and back to 275 when it is not.
		// Because the comparisons are exact, the panel is only lifted from exactly 275, and any y
		// other than 275 snaps to 275 once selection ends.
		if(m_Input.selected)
		{
			if(m_InputPanel.localPosition.y == 275)
			{
				m_InputPanelPos.y = 605;
				m_InputPanel.localPosition = m_InputPanelPos;
			}
		}
		else
		{
			if(m_InputPanel.localPosition.y!=275)
			{
				m_InputPanelPos.y = 275;
				m_InputPanel.localPosition = m_InputPanelPos;
			}
		}
	}
	
	void InitCtrl()
	{
		// Without createRoleData the lists stay empty, and SetRandomNameToText then only logs.
		if(CreateRoleManager.Get().createRoleData!=null)
		{
			Table table = TableManager.Get().GetTableFrom("firstname");
			string firstname = table.GetIniData("firstname","string");
			// Each table value is a list separated by '&'. Empty pieces are dropped, so "a&&b&"
			// yields the two names "a" and "b".
			string[] firstnamestr = firstname.Split('&');
			
			foreach(string str in firstnamestr)
			{
				if(str!=string.Empty)
				{
					firstnamelist.Add(str);
				}
			}
			
			Table table1 = TableManager.Get().GetTableFrom("nanname");
			string nanname = table1.GetIniData("nanname","string");
			string[] nannamestr = nanname.Split('&');
			
			foreach(string str in nannamestr)
			{
				if(str!=string.Empty)
				{
					nannamelist.Add(str);
				}
			}
			
			Table table2 = TableManager.Get().GetTableFrom("nvname");
			string nvname = table2.GetIniData("nvname","string");
			string[] nvnamestr = nvname.Split('&');
			foreach(string str in nvnamestr)
			{
				if(str!=string.Empty)
				{
					nvnamelist.Add(str);
				}
			}
			warningLb.text = string.Empty;
		}
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	
	public void SetRandomNameToText(Int16 sex)
	{

		int randomfirst = CreateRoleManager.Get().randomfirstindex;
		int randomlast = CreateRoleManager.Get().randomlastindex;
		// randomfirst must be a valid index into firstnamelist and randomlast must not be
		// negative. The upper bound of randomlast is checked per sex below. If only that check
		// fails, the empty roleName is still written to the label, the input and the data.
		if(randomfirst < firstnamelist.Count && randomfirst >=0 && randomlast >= 0)
		{
			string roleName = string.Empty;
			// Example: sex 0, firstnamelist[2] = "X" and nannamelist[5] = "Y" give "XY".
			if(sex == 0)
			{
				if(randomlast < nannamelist.Count)
				{
					roleName =  firstnamelist[randomfirst] + nannamelist[randomlast];
				}
				else
					Debug.Log(GameUI.Get().GetDicText(14021));
				
			}
			else
			{
				if (randomlast < nvnamelist.Count)
				{
					roleName =  firstnamelist[randomfirst] + nvnamelist[randomlast];
				}
				else
					Debug.Log(GameUI.Get().GetDicText(14021));
			}
			roleNameLb.text = roleName;
			CreateRoleManager.Get().createRoleData.roleName = roleName;
			CreateRoleManager.Get().createRoleData.lastrandomname = roleName;
			m_Input.text = roleName;
		}
		else
			Debug.Log(GameUI.Get().GetDicText(14021));
	}

	/// <summary>
	/// param is the card index 0–3, and m_profCards needs at least four entries. The chosen card
	/// turns white with the selected backing; the others turn grey with the unselected backing.
	/// </summary>
	public void ClickRoleIconEvent(int param)
	{
		for(int i = 0; i<4; i++)
		{
			float tempdepth = 13.5f;
			if(i == param)
			{
				tempdepth = 50;
				m_profCards[i].FindChild("Sprite").GetComponent<UISprite>().color = Color.white;
				m_profCards[i].FindChild("Sprite (xuanzhongzhuangtai)").GetComponent<UISprite>().spriteName = "xuanzhongdi";
			}
			else
			{
				m_profCards[i].FindChild("Sprite").GetComponent<UISprite>().color = new Color32(90,90,90,255);
				m_profCards[i].FindChild("Sprite (xuanzhongzhuangtai)").GetComponent<UISprite>().spriteName = "weixuanzhongdi";
			}
		}
		// XuanrenBroad is looked up on the main camera only while the field is null. If it is not
		// found, the model is not switched.
		if(xuanrenbroad==null)
			xuanrenbroad = (XuanrenBroad)(Camera.main.GetComponent("XuanrenBroad") as XuanrenBroad);
		if(xuanrenbroad!=null)
			xuanrenbroad.SelectModel(param);
		
		// The tween plays only when the selection changes group: from pro 1 to card 0 or 1, or
		// from pro 0 to card 2 or 3. Staying within cards 0–1 sets their intro text directly, and
		// staying within cards 2–3 changes nothing here. Example: pro 0, click card 2, tween
		// plays, pro becomes 1.
		switch(param)
		{
		case 0:
		case 1:
		{
			if(pro == 1)
			{
				proTweenColor.Play(true);				
			}
			else
			{
				profIntroLabel.text = GameUI.Get().GetDicText(15016);
			}
		}
			break;
		case 2:
		case 3:
		{
			if(pro == 0)
			{
				proTweenColor.Play(true);
			}
		}
			break;
		}
		
		// pro is updated after the switch, so the switch above still saw the previous group.
		if(param < 2)
		{
			pro = 0;
		}
		if(param >= 2)
		{
			pro = 1;
		}
	}
	
	/// <summary>
	/// pro already holds the new group here, so the art and intro text shown match the card just
	/// selected.
	/// </summary>
	void gogogo()
	{
		proTweenColor.Reset();
		proTweenColor.style = UITweener.Style.Once;
		proTweenColor.enabled = false;

		if(pro == 1)
		{
			profIntroLabel.text = GameUI.Get().GetDicText(15015);
			m_proSprite.color = Color.white;
			m_proSprite.spriteName = "zhanshen";
			m_proSprite.MakePixelPerfect();
		}
		else
		{
			profIntroLabel.text = GameUI.Get().GetDicText(15016);
			m_proSprite.color = Color.white;
			m_proSprite.spriteName = "tianshi";
			m_proSprite.MakePixelPerfect();
		}
	}
	
	public void SetWarningText(string warning)
	{
		warningLb.text = warning;
	}
	
	void StartGame()
	{
		CreateRoleManager.Get().Commit();
	}

	public void SetCurrentServerName()
	{
	}

	/// <summary>
	/// Selecting card 0 again plays the tween if pro was 1.
	/// </summary>
	public void ResetUI()
	{
		m_Input.text = string.Empty;
		warningLb.text = string.Empty;
		if(xuanrenbroad!=null)
			xuanrenbroad.Clear();
		ClickRoleIconEvent(0);
	}
	
	/// <summary>
	/// Restores the start button to full scale. If the path is missing, nothing changes.
	/// </summary>
	public void UpdateStartBtn()
	{
		Transform startBtn = transform.FindChild("bottom/InputPanel/Create Role Button");
		if(startBtn != null)
		{
			startBtn.localScale = Vector3.one;
		}
	}
}
