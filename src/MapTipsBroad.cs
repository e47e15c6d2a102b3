/*
 * Fills one difficulty panel of the map tips window for the scene in MapTipsManager.m_SceneId:
 * star rating, remaining entries or entry cost, money and experience rewards, a paged strip of
 * three prize icons and the required level. Awake finds child widgets by name and derives m_Mode
 * from the object's name; Start styles the labels and runs the first OnShow. OnShow clears and
 * rebuilds the prize list from the mapgrade table, UpdateHuoDe draws the current page, and
 * SetEnable covers and dims or restores the panel. m_bEnabled tracks the current look so dimming
 * and brightening each apply only on a real change.
 */
using UnityEngine;
using System;
using System.Collections;

public class MapTipsBroad : MonoBehaviour {
	
	#region member
	private GameObject			m_Star1;
	private GameObject			m_Star2;
	private GameObject			m_Star3;
	
	private GameObject			m_LeftCountSprite1;
	private GameObject			m_LeftCountSprite2;
	private	GameObject			m_YuanBaoSprite1;
	private GameObject			m_YuanBaoSprite2;
	
	private UILabel				m_LeftCountLabel;
	private UILabel				m_EnterCostLabel;
	
	private	UILabel				m_QianLabel;
	private	UILabel				m_ExpLabel;
	
	/// <summary>
	/// Prize icons and their rank frames, paired by index; both arrays hold m_HuoDeSpriteCount
	/// slots, and a slot stays null when its child is missing.
	/// </summary>
	private UISprite[]			m_HuoDeSprite;
	private UISprite[]			m_PinJie;
	
	private int					m_Score;
	private int					m_EnterTimes;
	
	private UILabel				m_AcquiredLevel;
	
	private	int					m_Mode;
	
	private	UISprite			m_ArrowLeft;
	private UISprite			m_ArrowRight;
	
	/// <summary>
	/// Page size of the prize strip, and the number of StarParent slots looked up.
	/// </summary>
	private int					m_HuoDeSpriteCount = 3;
	
	/// <summary>
	/// Prize ids as strings in table order; rebuilt on each OnShow.
	/// </summary>
	private ArrayList			m_PrizeList	= new ArrayList();
	
	private	int					m_CurPage;
	
	private	int					m_SceneID;
	
	private UISprite			m_Cover;
	private	UILabel				m_CoverLabel;
	/// <summary>
	/// True while the panel is drawn at full brightness.
	/// </summary>
	private bool				m_bEnabled;

    private UILabel				m_bJinRu;
    #endregion

    // Use this for initialization
    void Awake () {		
		UnityEngine.Transform star1 = transform.Find("Sprite (xingxing1)");
		if (star1 != null)
		{
			m_Star1 = star1.gameObject;
		}
		UnityEngine.Transform star2 = transform.Find("Sprite (xingxing2)");
		if (star2 != null)
		{
			m_Star2 = star2.gameObject;
		}
		UnityEngine.Transform star3 = transform.Find("Sprite (xingxing3)");
		if (star3 != null)
		{
			m_Star3 = star3.gameObject;
		}
		
		UnityEngine.Transform leftCountLabel = transform.Find("LeftCountLabel");
		if (leftCountLabel != null)
		{
			m_LeftCountLabel = leftCountLabel.GetComponent<UILabel>();	
		}
		UnityEngine.Transform enterCostLabel = transform.Find("EnterCostLabel");
		if (enterCostLabel != null)
		{
			m_EnterCostLabel = enterCostLabel.GetComponent<UILabel>();	
		}		
		UnityEngine.Transform qianLabel = transform.Find("QianLabel");
		if (qianLabel != null)
		{
			m_QianLabel = qianLabel.GetComponent<UILabel>();	
		}
		UnityEngine.Transform expLabel = transform.Find("ExpLabel");
		if (expLabel != null)
		{
			m_ExpLabel = expLabel.GetComponent<UILabel>();	
		}
		
		m_HuoDeSprite = new UISprite[m_HuoDeSpriteCount];
		for (int i = 0; i < m_HuoDeSpriteCount; i++)
		{
			// Children use 1-based suffixes, so slot 0 reads "Sprite (huode1)".
			UnityEngine.Transform child = transform.Find("Sprite (huode" + (i + 1) + ")");
			if (child != null)
			{
				m_HuoDeSprite[i] = child.GetComponent<UISprite>();
			}
		}
				
		UnityEngine.Transform tubiaokaung4 = transform.Find("Sprite (tubiaokaung4)");
        // Scaled to zero to hide it while leaving it active; there is no null check, so this child
        // must exist.
        tubiaokaung4.localScale = Vector3.zero;
		
		UnityEngine.Transform spriteLef1 = transform.Find("Sprite (jinri)");
		if (spriteLef1!=null)
		{
			m_LeftCountSprite1 = spriteLef1.gameObject;	
		}
		UnityEngine.Transform spriteLef2 = transform.Find("Sprite (ci)");
		if (spriteLef2!=null)
		{
			m_LeftCountSprite2 = spriteLef2.gameObject;	
		}
		UnityEngine.Transform spriteRies1 = transform.Find("Sprite (jinrufubenxuxiaohao)");
		if (spriteRies1!=null)
		{
			m_YuanBaoSprite1 = spriteRies1.gameObject;	
		}
		UnityEngine.Transform spriteRies2 = transform.Find("Sprite (yuanbao)");
		if (spriteRies2!=null)
		{
			m_YuanBaoSprite2 = spriteRies2.gameObject;	
		}
		
		m_PinJie = new UISprite[m_HuoDeSpriteCount];
		for (int i = 0; i < m_HuoDeSpriteCount; i++)
		{
			UnityEngine.Transform child = transform.Find("Sprite (pinjie" + (i + 1) + ")");
			if (child != null)
			{
				m_PinJie[i] = child.GetComponent<UISprite>();
			}
		}
				
		UnityEngine.Transform acqureLevelLabel = transform.Find("AcquireLevelLabel");
		if (acqureLevelLabel != null)
		{
			m_AcquiredLevel = acqureLevelLabel.GetComponent<UILabel>();
			m_AcquiredLevel.SetLabelSize(31f);
		}
		
		// The text after the first 12 characters is the panel number: an object named
		// "MapTipsBroad2" gives 2 - 1 = mode 1. A shorter name or a non-numeric tail throws here.
		m_Mode = Convert.ToInt32(gameObject.name.Substring(12)) - 1;
		
		UnityEngine.Transform jiantouleft = transform.Find("Sprite (jiantouleft)");
		if (jiantouleft != null)
		{
			m_ArrowLeft = jiantouleft.GetComponent<UISprite>();
		}
		UnityEngine.Transform jiantouright =transform.Find("Sprite (jiantouright)");
		if (jiantouright != null)
		{
			m_ArrowRight = jiantouright.GetComponent<UISprite>();
		}
		
		UnityEngine.Transform cover = transform.Find("Sprite (cover)");
		if (cover != null)
		{
			m_Cover = cover.GetComponent<UISprite>();
		}
		UnityEngine.Transform coverLabel = transform.Find("CoverLabel");
		if (coverLabel != null)
		{
			m_CoverLabel = coverLabel.GetComponent<UILabel>();
			m_CoverLabel.font = GameUI.Get().m_MyFont;
			m_CoverLabel.SetLabelColor(Color.yellow);
			// Only modes 1 and 2 get cover text; SetEnable is never called for mode 0.
			if (m_Mode == 1)
			{
				m_CoverLabel.text = GameUI.Get().GetDicText(50003);
			}
			else if (m_Mode == 2)
			{
				m_CoverLabel.text = GameUI.Get().GetDicText(50004);
			}
		}

        m_bJinRu = MainManager.Get().CretaLabel("jinru", 355f, 83f, gameObject, 50117, 24);
    }
	
	// Use this for initialization
	void Start () {
		
		// These labels are used without null checks, so each child looked up in Awake must be
		// present.
		m_LeftCountLabel.font = GameUI.Get().m_MyFont;
		m_LeftCountLabel.color = Color.yellow;
		m_LeftCountLabel.SetLabelSize(24f);
		
		m_EnterCostLabel.font = GameUI.Get().m_MyFont;
		m_EnterCostLabel.color = Color.yellow;
		m_EnterCostLabel.SetLabelSize(24f);
		
		m_QianLabel.font = GameUI.Get().m_MyFont;
		m_QianLabel.SetLabelSize(24f);
		
		m_ExpLabel.font = GameUI.Get().m_MyFont;
		m_ExpLabel.SetLabelSize(24f);
		
		for (int i = 0; i < m_HuoDeSpriteCount; i++)
		{
			m_PinJie[i].atlas = GameUI.Get().m_HeadsAtlas;
		}
		
		// Set before OnShow so the first SetEnable starts from the bright state.
		m_bEnabled = true;
		
		OnShow();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public	void	OnShow()
	{
		// Clearing first resets the page to 0 and empties the prize list, so prizes from an
		// earlier scene never carry over.
		Clear();
		
		m_SceneID = MapTipsManager.Get().m_SceneId;
		MapNationStruct enterData = MapManager.Get().GetValidMap(m_SceneID);				
		// Both arrays are indexed by mode, so they need an entry for each panel.
		m_Score = enterData.m_Score[m_Mode];
		m_EnterTimes = enterData.m_EnterTimes[m_Mode];
		
		// 设置成绩评价
		if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
		{
			// Star count runs opposite to the score value: 3 shows one star, 2 shows two, 1 shows
			// three, 0 hides all; any other value leaves the stars as they were.
			if (m_Score == 0)			// 无成绩
			{
				m_Star1.SetActiveRecursively(false);
				m_Star2.SetActiveRecursively(false);
				m_Star3.SetActiveRecursively(false);
			}
			else if (m_Score == 3)		// 优秀
			{
				m_Star1.SetActiveRecursively(true);
				m_Star2.SetActiveRecursively(false);
				m_Star3.SetActiveRecursively(false);
			}
			else if (m_Score == 2)		// 良好
			{
				m_Star1.SetActiveRecursively(true);
				m_Star2.SetActiveRecursively(true);
				m_Star3.SetActiveRecursively(false);
			}
			else if (m_Score == 1)		// 合格
			{
				m_Star1.SetActiveRecursively(true);
				m_Star2.SetActiveRecursively(true);
				m_Star3.SetActiveRecursively(true);
			}
		}
		
		// 设置剩余次数和进入消耗
		if (m_EnterTimes > 0)
		{
			// With entries left the cost reads 0; with none, the count reads 0 and the cost comes
			// from GetEnterCost for this mode.
			m_LeftCountLabel.text = m_EnterTimes.ToString();
			m_EnterCostLabel.text = "0";
		}
		else
		{
			m_LeftCountLabel.text = "0";
			m_EnterCostLabel.text = MapManager.Get().GetEnterCost(m_Mode).ToString();
		}
		
		// 设置奖励
		Table mapGrade = TableManager.Get().GetTableFrom("mapgrade");
		// Modes pick column prefixes in mapgrade: none for 0, "n_" for 1, "e_" for 2. Prize
		// columns are read as maploot1, maploot2 and so on until one is null, empty or "0"; if
		// maploot1 and maploot2 hold ids and maploot3 is "0", two prizes are listed.
		switch (m_Mode)
		{
		case 0:
			{
				// 奖励：钱，经验
				m_QianLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"moneycount");
				m_ExpLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"expcount");
				// 奖励 掉落
				string dropitem;
                int i = 1;
                dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "maploot" + i);
                while (dropitem != null && dropitem != string.Empty && dropitem != "0")
                {
                    m_PrizeList.Add(dropitem);
                    i++;
                    dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "maploot" + i);
                }
                break;
			}
		case 1:
			{
				// 奖励：钱，经验
				m_QianLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"n_moneycount");
				m_ExpLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"n_expcount");
				string dropitem;
				// 奖励 掉落
                int i = 1;
                dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "n_maploot" + i);
                while (dropitem != null && dropitem != string.Empty && dropitem != "0")
                {
                    m_PrizeList.Add(dropitem);
                    i++;
                    dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "n_maploot" + i);
                }
                break;
			}
		case 2:
			{
				// 奖励：钱，经验
				m_QianLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"e_moneycount");
				m_ExpLabel.text = mapGrade.GetIniData(m_SceneID.ToString(),"e_expcount");
				string dropitem;
				// 奖励 掉落
                int i = 1;
                dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "e_maploot" + i);
                while (dropitem != null && dropitem != string.Empty && dropitem != "0")
                {
                    m_PrizeList.Add(dropitem);
                    i++;
                    dropitem = mapGrade.GetIniData(m_SceneID.ToString(), "e_maploot" + i);
                }
                break;
			}
		}
		
		UpdateHuoDe();
        
		// 设置获得经验
		SetAcquiredLevel();

        // A higher mode opens only when the previous mode's score is exactly 1, the three-star
        // value above; otherwise the panel is covered and dimmed.
        if (m_Mode > 0)
        {
            if (MapManager.Get().GetValidMap(MapTipsManager.Get().m_SceneId).m_Score[m_Mode - 1] != 1)
            {
                SetEnable(false);
            }
            else
            {
                SetEnable(true);
            }
        }
        // The object named MapTipsBroad2 is shown or hidden by ModuleCell.IsNeed(41); other panels
        // are not touched here.
        if(this.transform.name == "MapTipsBroad2" && ModuleCell.IsNeed(41)) 
        {
            this.transform.gameObject.SetActive(true);
        }
        else if(this.transform.name == "MapTipsBroad2" && !ModuleCell.IsNeed(41)) 
        {

            this.transform.gameObject.SetActive(false);
        }
	}
	
	private	void	SetEnable(bool enable)
	{
		// The cover is active exactly when the panel is disabled, and its label is scaled to 24 or
		// to zero to match.
		m_Cover.gameObject.SetActiveRecursively(!enable);       
        
		m_CoverLabel.transform.localScale = enable ? Vector3.zero : new Vector3(24f,24f,0f);
		
		// 不可挑战的地图，所有字体都灰掉
		if(enable)
		{
			// The m_bEnabled check makes each change one-shot: Unity's Color * float scales all
			// four channels, so halving white gives (0.5, 0.5, 0.5, 0.5) and the later doubling
			// restores (1, 1, 1, 1); applying either twice in a row would compound.
			if (!m_bEnabled)
			{
				m_bJinRu.color = m_bJinRu.color * 2f;
				
				m_LeftCountLabel.color = m_LeftCountLabel.color * 2f;
				m_EnterCostLabel.color = m_EnterCostLabel.color * 2f;
				
				m_QianLabel.color = m_QianLabel.color * 2f;
				m_ExpLabel.color = m_ExpLabel.color * 2f;
				
				m_AcquiredLevel.color = m_AcquiredLevel.color * 2f;
				
				for (int i = 0; i < m_HuoDeSpriteCount; i++)
				{
					m_HuoDeSprite[i].color = m_HuoDeSprite[i].color * 2f;
					
					m_PinJie[i].color =  m_PinJie[i].color * 2f;
					
					// Star sprites are set to white or gray outright rather than scaled, matching
					// the colour SetHuoDe gives new stars.
					if (gameObject.transform.FindChild("StarParent" + i) != null )
					{
						Transform star =gameObject.transform.FindChild("StarParent" + i).FindChild("Star");
						for (var j = 0; j < star.childCount; j++)
						{
							star.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
						}
					}
				}
			}
		}
		else
		{
			if (m_bEnabled)
			{
				m_bJinRu.color = m_bJinRu.color * 0.5f;
				
				m_LeftCountLabel.color = m_LeftCountLabel.color * 0.5f;
				m_EnterCostLabel.color = m_EnterCostLabel.color * 0.5f;
				
				m_QianLabel.color = m_QianLabel.color * 0.5f;
				m_ExpLabel.color = m_ExpLabel.color * 0.5f;
				
				m_AcquiredLevel.color = m_AcquiredLevel.color * 0.5f;
				
				for (int i = 0; i < m_HuoDeSpriteCount; i++)
				{
					m_HuoDeSprite[i].color = m_HuoDeSprite[i].color * 0.5f;
					
					m_PinJie[i].color =  m_PinJie[i].color * 0.5f;
					
					if (gameObject.transform.FindChild("StarParent" + i) != null )
					{
						Transform star =gameObject.transform.FindChild("StarParent" + i).FindChild("Star");
						for (var j = 0; j < star.childCount; j++)
						{
							star.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.gray;
						}
					}
				}
			}
		}
		
		// Recorded last so the next call can tell whether the state changed.
		m_bEnabled = enable;
	}
	
	private	void	UpdateHuoDe()
	{
		Table mapGrade = TableManager.Get().GetTableFrom("mapgrade");
		for (int i = 0; i < m_HuoDeSpriteCount; i++)
		{
			// Slot i on page p shows prize p*3 + i, so page 1 shows prizes 3, 4 and 5; slots past
			// the end get an empty key.
			int index = m_CurPage * m_HuoDeSpriteCount + i;
			if (index < m_PrizeList.Count)
			{
				SetHuoDe(ref m_HuoDeSprite[i], ref m_PinJie[i], m_PrizeList[index] as string, i);
			}
			else
			{
				SetHuoDe(ref m_HuoDeSprite[i], ref m_PinJie[i], string.Empty, i);
			}
		}
		
		ShowArrow();
	}
	
	private	void	SetHuoDe(ref UISprite sprite, ref UISprite pinjieSprite, string key, int i)
	{
		// An empty key clears the icon's atlas and hides the frame by alpha; any star holder for
		// the slot is left in place.
		if (key == null || key == string.Empty || key == "0")
		{
			sprite.atlas = null;
			pinjieSprite.alpha = 0f;
			return;
		}
		
		int itemId = Convert.ToInt32(key);
		Table generalMain = TableManager.Get().GetTableFrom("general_main");
		// When general_main gives the key a name other than empty or "0", the prize is drawn as a
		// general with frame and stars; otherwise the key is read as an item id.
		string name = generalMain.GetIniData(key, "name");
		
		// 设置将领奖励
		if (name != string.Empty && name != "0")
		{
			string iconName = generalMain.GetIniData(key, "icon");
			sprite.atlas = GameUI.Get().m_HeadsAtlas;
			sprite.spriteName = iconName;
			sprite.depth = 8;
			
			int pinjieLevel = Convert.ToInt32(generalMain.GetIniData(key, "rank"));
			pinjieSprite.spriteName = GeneralItem.GetPinJiePicName(pinjieLevel);
			
			// 设置几星
			int starLevel = Convert.ToInt32(generalMain.GetIniData(key, "starRank"));
			GameObject star;
			// The StarParent holder is created once per slot at the icon's position and reused on
			// later draws; the colouring below reads its "Star" child after GeneralItem.SetStar
			// runs.
			if (sprite.gameObject.transform.parent.FindChild("StarParent" + i) == null)
			{
				star = new GameObject();
				star.transform.parent = sprite.gameObject.transform.parent;
				star.transform.localScale = new Vector3(1f,1f,1f);
				star.transform.localPosition = sprite.gameObject.transform.localPosition;
				star.name = "StarParent" + i;
			}
			else 
			{
				star = sprite.gameObject.transform.parent.FindChild("StarParent" + i).gameObject;
			}
			
            GeneralItem.SetStar(starLevel, pinjieLevel, star.transform);
            
            Transform starSprite = star.transform.FindChild("Star");
			for (int j = 0; j < starSprite.childCount; j++)
			{
				// New stars follow the panel's current look: white when enabled, gray when dimmed.
				if (m_bEnabled)
				{
					starSprite.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.white;
				}
				else
				{
					starSprite.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.gray;
				}
			}
		}
		// 设置道具奖励
		else
		{
			// 属性
			Item stItem = Item.initItemMain(itemId, 0);
			sprite.atlas = GameUI.Get().m_ItemAtlas;
			sprite.spriteName = stItem.attribute_normal.spriteName;
			pinjieSprite.alpha = 0f;
			// An item slot removes any star holder left from a general shown earlier in the same
			// slot.
			if (sprite.gameObject.transform.parent.FindChild("StarParent" + i) != null)
			{
				GameObject.Destroy(sprite.gameObject.transform.parent.FindChild("StarParent" + i).gameObject);
			}
		}
	}
	
	private	void	SetAcquiredLevel()
	{
		Table mapName = TableManager.Get().GetTableFrom("map_name");
		// The shown level is the enter_lv column of map_name, the same value OnClick checks before
		// entry.
		m_AcquiredLevel.text = mapName.GetIniData(MapTipsManager.Get().m_SceneId.ToString(), "enter_lv");
	}
	
	#region 翻页
	private	void	ChangePageLeft()
	{
		// Moves one page back and redraws; the page index is not bounded here.
		m_CurPage--;
		UpdateHuoDe();
	}
	
	private	void	ChangePageRight()
	{
		m_CurPage++;
		UpdateHuoDe();
	}
	
	private	void	ShowArrow()
	{
		// The left arrow shows past page 0; the right one shows while a further page has prizes,
		// so with 5 prizes page 0 shows it (3 < 5) and page 1 hides it (6 is not below 5).
		if (m_CurPage  > 0)
		{
			m_ArrowLeft.gameObject.SetActiveRecursively(true);
		}
		else
		{
			m_ArrowLeft.gameObject.SetActiveRecursively(false);
		}
		
		if ((m_CurPage + 1) * m_HuoDeSpriteCount < m_PrizeList.Count)
		{
			m_ArrowRight.gameObject.SetActiveRecursively(true);
		}
		else
		{
			m_ArrowRight.gameObject.SetActiveRecursively(false);
		}
	}
	#endregion
	
	#region Utility
	private	void	Clear()
	{
		m_PrizeList.Clear();
		m_CurPage = 0;
		
		for (int i = 0; i < m_HuoDeSpriteCount; i++)
		{
			// Existing stars are greyed rather than removed; SetHuoDe recolours them when a
			// general is drawn in the slot or destroys them when an item is.
			if (gameObject.transform.FindChild("StarParent" + i) != null )
			{
				Transform star =gameObject.transform.FindChild("StarParent" + i).FindChild("Star");
				for (var j = 0; j < star.childCount; j++)
				{
					star.GetChild(j).gameObject.GetComponent<UISprite>().color = Color.gray;
				}
			}
		}
	}
	#endregion
	
	#region Interface
	/// <summary>
	/// Read by the button under this panel to pick the entry count, cost and mode it uses.
	/// </summary>
	public	int		GetMode()
	{
		return m_Mode;
	}
	#endregion
}
