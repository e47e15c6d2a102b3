/*
 * Builds and orders a strip of region tabs. Awake caches the checkboxes and the xianyuanniu table,
 * and Start turns each of the nine tags' table row into hide, limited-time and weight values, adds
 * guide labels, then calls Reset. Reset runs CheckOpen, which makes every tab's collider clickable
 * and lets newcomer-guide state override three of them, and then Sort, which lays the visible tabs
 * out left to right. Server updates come through UpdateDate, which marks a tag as in or out of its
 * active time and re-sorts, and DefaultSelect takes the first tab of that order.
 */
using UnityEngine;
using System.Collections.Generic;

public enum EMGODREGIONTAG
{ 
	TAG_DEFAULT = -1,
	TAG_SKY		= 0,
	TAG_DOUFACHANG = 1,
	TAG_DANLUSHOUWEI = 2,
	TAG_HELL = 3,
	TAG_CHANGAN = 4,
	TAG_BAOXIANGGUO = 5,
	TAG_NVERGUO = 6,
	TAG_PAIHANGBANG = 7,
	TAG_LUNHUISHILIAN = 8,
}

public class GodRegionBoard : MonoBehaviour 
{
	public Transform m_tfPlay;
	
	public UICheckbox m_CheckSky;
	public UICheckbox m_CheckHell;
	public UICheckbox m_CheckDan;
	public UICheckbox m_CheckDouFaChang;
	public UICheckbox m_CheckChangAn;
	public UICheckbox m_CheckBaoXiangGuo;
	public UICheckbox m_CheckNvErGuo;
    public UICheckbox m_CheckPaiHangBang;
    public UICheckbox m_CheckLunHuiShiLian;

	private UISprite m_sprLeft;
	private UISprite m_sprRight;

	private Transform target;
	
	private Table m_Table;
	
	private UILabel m_addLabel_01;
	private UILabel m_addLabel_02;
	private UILabel m_addLabel_03;

	private GameObject m_objXian;
	private GameObject m_objDiFu;
	private GameObject m_objLunHui;
	
	/// <summary>
	/// Every GodRegionTag found under Tag/Item in Start, in Check0 to Check8 order; CheckOpen, Sort
	/// and UpdateDate all work from this list.
	/// </summary>
	private List<GodRegionTag> m_TagList = new List<GodRegionTag>();

    /// <summary>
    /// Needs at least two sprites: Start gives all of them the public background atlas and then
    /// colors entries 0 and 1.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();
	
	/// <summary>
	/// Both lists are rebuilt by each Sort and kept in display order; hidden tags go in neither.
	/// </summary>
	private List<GodRegionTag> m_LimitList = new List<GodRegionTag>();
	private List<GodRegionTag> m_NotLimitList = new List<GodRegionTag>();
	
	void Awake()
	{
		GameUI.Get().m_GameList.Add(GodRegionManager.Get());
		
		m_Table = TableManager.Get().GetTableFrom("xianyuanniu");

        m_tfPlay = transform.FindChild("Play");
		
		m_CheckSky = transform.FindChild("Tag/Item/Check0").GetComponent<UICheckbox>();
		m_CheckDouFaChang = transform.FindChild("Tag/Item/Check1").GetComponent<UICheckbox>();
		m_CheckDan = transform.FindChild("Tag/Item/Check2").GetComponent<UICheckbox>();
		m_CheckHell = transform.FindChild("Tag/Item/Check3").GetComponent<UICheckbox>();
		m_CheckChangAn = transform.FindChild("Tag/Item/Check4").GetComponent<UICheckbox>();
		m_CheckBaoXiangGuo = transform.FindChild("Tag/Item/Check5").GetComponent<UICheckbox>();
		m_CheckNvErGuo = transform.FindChild("Tag/Item/Check6").GetComponent<UICheckbox>();
        m_CheckPaiHangBang = transform.FindChild("Tag/Item/Check7").GetComponent<UICheckbox>();
        m_CheckLunHuiShiLian = transform.FindChild("Tag/Item/Check8").GetComponent<UICheckbox>();

		m_sprLeft = transform.FindChild("BG/Sprite (jiantouleft)").GetComponent<UISprite>();
		m_sprRight = transform.FindChild("BG/Sprite (jiantouright)").GetComponent<UISprite>();

		target = transform.FindChild("Tag/Item");

		NewComerGuideManager.Get().m_Dic[(int)EM_NEWCOMERGUIDE_INDEX.POVERTYTEMPLE].Add((int)EM_NEWCOMERGUIDE_OBJ.GOD_BOARD_DANLUSHOUWEI, gameObject);
		NewComerGuideManager.Get().m_Dic[(int)EM_NEWCOMERGUIDE_INDEX.ETHEREALLYGREETING].Add((int)EM_NEWCOMERGUIDE_OBJ.GOD_BOARD_DANLUSHOUWEI, gameObject);
		NewComerGuideManager.Get().m_Dic[(int)EM_NEWCOMERGUIDE_INDEX.ENTERHELL].Add((int)EM_NEWCOMERGUIDE_OBJ.GOD_BOARD_DANLUSHOUWEI, gameObject);		
	}
	
	void Start()
	{
		// The manager reaches the board (CheckOpen, the tabs) only once Start has made the tabs
		// and their guide labels.
		GodRegionManager.Get().m_Broad = this;
		for(int i=0;i<9;i++) 
		{
			GodRegionTag tag = transform.FindChild("Tag/Item/Check"+i).GetComponent<GodRegionTag>();

			// Rows are keyed by the tag's enum value as a string, so TAG_HELL reads row "3". A
			// display of 0 hides the tag, a type of 1 makes it limited-time, and squence becomes
			// its weight, with smaller weights placed first.
			int tempShow = System.Convert.ToInt32(m_Table.GetIniData((int) tag.m_Tag+"","display").ToString());
			tag.m_bIsHide = tempShow == 0? true: false;
			
			int tempType = System.Convert.ToInt32(m_Table.GetIniData((int) tag.m_Tag+"","type").ToString());
			tag.m_bIsLimitTime = tempType == 1? true: false;

			tag.m_iWeight = System.Convert.ToInt32(m_Table.GetIniData((int) tag.m_Tag+"","squence").ToString());

			// No tag counts as inside its active time until UpdateDate says so.
			tag.m_bIsInActiveTime = false;
			
			m_TagList.Add(tag);
		}

        foreach (UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }

        ((UISprite)m_PubList[0]).color = GameUI.Get().m_BGColor1;
        ((UISprite)m_PubList[1]).color = GameUI.Get().m_BGColor2;

		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);
		
		
        m_objXian = transform.FindChild("Tag/Item/Check2/Background").gameObject;
    	m_objDiFu = transform.FindChild("Tag/Item/Check3/Background").gameObject;
		m_objLunHui = transform.FindChild("Tag/Item/Check8/Background").gameObject;
		
		Color color = Color.white;
		
		// The guide labels must exist before Reset, because CheckOpen, through
		// OpenButtonBoxCollider, may shrink them to zero scale.
		m_addLabel_01 = NewComerGuideManager.Get().CretaLabel("Label_1", 0f, -2f, m_objXian, 37033, 22, color);
		m_addLabel_02 = NewComerGuideManager.Get().CretaLabel("Label_2", 0f, -8f, m_objLunHui, 37034, 22, color);
		m_addLabel_03 = NewComerGuideManager.Get().CretaLabel("Label_3", 0f, 0f, m_objDiFu, 37035, 22, color);
		
		Reset();

        // !处理是否从外部跳转
        GodRegionManager.Get().ProEvent(GodRegionManager.Get().m_openTag);
	}
	
	public void Reset()
	{
		CheckOpen();
		Sort();
	}
	
	public void DefaultSelect() //闲置时，默认选定入口
	{
		// After Sort, the front of m_LimitList is the lowest-weight limited tag that is in its
		// active time, or the lowest-weight limited tag when none is active. When both lists are
		// empty, nothing is selected.
		if (m_LimitList.Count > 0 )
		{
			GodRegionManager.Get().ProEvent(((GodRegionTag)m_LimitList[0]).m_Tag);
		}
		else if (m_NotLimitList.Count > 0 )
		{
			GodRegionManager.Get().ProEvent(((GodRegionTag)m_NotLimitList[0]).m_Tag);
		}
	}

    /// <summary>
    /// ModuleCell.IsNeed decides each of three guide-controlled tabs. When it is true, the collider
    /// stays on and the tab's guide label is hidden at zero scale; when it is false, the collider
    /// is turned off so the tab can't be clicked.
    /// </summary>
    private void OpenButtonBoxCollider()
    {
        if (ModuleCell.IsNeed((int)EM_NEWCOMERGUIDE_INDEX.ETHEREALLYGREETING))
        {
            m_CheckDan.collider.enabled = true;
          
            m_addLabel_01.transform.localScale = Vector3.zero;
        }
        else
        {
            m_CheckDan.collider.enabled = false;
        }

        if (ModuleCell.IsNeed((int)EM_NEWCOMERGUIDE_INDEX.POVERTYTEMPLE))
        {
            m_CheckLunHuiShiLian.collider.enabled = true;
            
            m_addLabel_02.transform.localScale = Vector3.zero;
        }
        else
        {
            m_CheckLunHuiShiLian.collider.enabled = false;
        }

        if (ModuleCell.IsNeed((int)EM_NEWCOMERGUIDE_INDEX.ENTERHELL))
        {
            m_CheckHell.collider.enabled = true;
          
            m_addLabel_03.transform.localScale = Vector3.zero;
        }
        else
        {
            m_CheckHell.collider.enabled = false;
        }
    }
	
	public void CheckOpen()
	{
		// Every tab is cleared and made clickable first. OpenButtonBoxCollider has to run after
		// this loop, or the loop would turn the three guide-controlled colliders back on.
		foreach( GodRegionTag tag in m_TagList )
		{
			tag.m_sprGray.alpha = 0f;
			tag.m_lblOpen.text = string.Empty;
			tag.collider.enabled = true;
		}
		
		// Resetting the strip to x 3.5 keeps it above the -5 threshold in Update, so the left
		// arrow starts hidden.
		target.localPosition = new Vector3(3.5f, 0f, 0f);

        OpenButtonBoxCollider();
		
		// LoadNewComerGuide is handed to a LoadCommond only while the player's current guide index
		// is one of these three steps.
		if(GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == (int)EM_NEWCOMERGUIDE_INDEX.ETHEREALLYGREETING
			|| GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == (int)EM_NEWCOMERGUIDE_INDEX.POVERTYTEMPLE
			|| GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == (int)EM_NEWCOMERGUIDE_INDEX.ENTERHELL)
		{
			new LoadCommond(LoadNewComerGuide);
		}
	}
	
	private bool LoadNewComerGuide()
	{
		// Returns false while the guide board is missing or inactive, and true only after it has
		// called setGuideSize.
		if(NewComerGuideManager.Get().m_Broad == null
			|| NewComerGuideManager.Get().m_Broad != null && !NewComerGuideManager.Get().m_Broad.active)
		{
			return false;
		}
		
		NewComerGuideManager.Get().m_Broad.setGuideSize();
		
		return true;
	}
	
	void Update()
	{
		// The arrows follow the strip's x position: the left one shows only at -5 or below, and
		// the right one only at -410 or above. For example, x = -200 shows both arrows, while x =
		// -420 shows only the left.
		if(target != null)
		{
			if(target.localPosition.x > -5f)
			{
				m_sprLeft.alpha = 0f;
			}
			else
			{
				m_sprLeft.alpha = 1f;
			}
			
			if(target.localPosition.x < -410f)
			{
				m_sprRight.alpha = 0f;
			}
			else
			{
				m_sprRight.alpha = 1f;
			}
		}
	}
	
	private void Close()//退出仙缘牛
	{
		GodRegionManager.Get().ExitGodRegion();
	}

    public void UpdateDate(int flag, EM_ACTIVITYOPEN ServerOpenType)//服务器数据更新
    {
        EMGODREGIONTAG tag = SwitchType(ServerOpenType);//类型转换

		// Every tag whose m_Tag matches is updated: a flag of 1 marks it as in its active time,
		// and any other value clears it. The re-sort runs even when no tag matched.
		foreach(GodRegionTag tagItem in m_TagList)
		{
            if (tagItem.m_Tag == tag)
            {					
                if (flag == 1)
                {
                    tagItem.m_bIsInActiveTime = true;
                }
                else
                {
                    tagItem.m_bIsInActiveTime = false;
                }
            } 
		}
		Sort();
	}

	public static EMGODREGIONTAG SwitchType(EM_ACTIVITYOPEN ServerOpenType)//服务器类型转换成UI类型
    {
		// Activity types with no case here, and SYSACTIVITY_TEAMWORK, stay TAG_DEFAULT.
		EMGODREGIONTAG destTag = EMGODREGIONTAG.TAG_DEFAULT;
		switch(ServerOpenType)
        {
            case EM_ACTIVITYOPEN.ACTIVITY_DouFaChang:
				  destTag = EMGODREGIONTAG.TAG_DOUFACHANG;
                break;
            case EM_ACTIVITYOPEN.ACTIVITY_XiangLu:
				  destTag = EMGODREGIONTAG.TAG_DANLUSHOUWEI;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_AETHEREALLYPALACE:
				  destTag = EMGODREGIONTAG.TAG_SKY;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_HELL:
				  destTag = EMGODREGIONTAG.TAG_HELL;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_GUARDWAROFBXG:
				  destTag = EMGODREGIONTAG.TAG_BAOXIANGGUO;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_GUARDWAROFCAC:
				  destTag = EMGODREGIONTAG.TAG_CHANGAN;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_GUARDWAROFNEG:
				  destTag = EMGODREGIONTAG.TAG_NVERGUO;
                break;
            case EM_ACTIVITYOPEN.SYSACTIVITY_TEAMWORK:
                break;
		}

		return destTag;
    }
	
	public void Sort()
	{
		m_LimitList.Clear ();
		m_NotLimitList.Clear();
		
		foreach(GodRegionTag tag in m_TagList)
		{
			// Hidden tags are deactivated and left out of both lists; Sort never activates a tag
			// again.
			if(tag.m_bIsHide)
			{
				tag.gameObject.SetActive(false);
			}
			else if(tag.m_bIsLimitTime)
			{
				m_LimitList.Add(tag);
			}
			else
			{
				m_NotLimitList.Add(tag);
			}
		}

		m_LimitList.Sort(LimitSort);
		m_NotLimitList.Sort(NotLimitSort);
		
		// Limited-time tabs are placed first, then the rest, 123 units apart on x with their y
		// kept. For example, two limited and three other tabs land at x 0 and 123, then at 246,
		// 369 and 492.
		int iOffset = 0;
		for(int i = 0; i < m_LimitList.Count + m_NotLimitList.Count; i++)
		{
			if(i < m_LimitList.Count )
			{
				Vector3 vect = ((GodRegionTag)(m_LimitList[i])).transform.localPosition;
				((GodRegionTag)(m_LimitList[i])).transform.localPosition = new Vector3(iOffset, vect.y, 0f);
			}
			else
			{
				Vector3 vect = ((GodRegionTag)(m_NotLimitList[i - m_LimitList.Count])).transform.localPosition;
				((GodRegionTag)(m_NotLimitList[i - m_LimitList.Count])).transform.localPosition = new Vector3(iOffset, vect.y, 0f);
			}
			iOffset += 123;
		}
	}
	
	/// <summary>
	/// Tags inside their active time come first, and lower weight breaks ties, so an active tag of
	/// weight 5 comes before an inactive one of weight 1. List.Sort is unstable, so tags with equal
	/// keys have no guaranteed order.
	/// </summary>
	private int LimitSort(GodRegionTag tagA, GodRegionTag tagB)
	{
		if(tagA.m_bIsInActiveTime && !tagB.m_bIsInActiveTime)
		{
			return -1;
		}
		else if(!tagA.m_bIsInActiveTime && tagB.m_bIsInActiveTime)
		{
			return 1;
		}
		else
		{
			if(tagA.m_iWeight < tagB.m_iWeight)
			{
				return -1;
			}
			else if(tagA.m_iWeight > tagB.m_iWeight)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
	
	private int NotLimitSort(GodRegionTag tagA, GodRegionTag tagB)
	{		
		if(tagA.m_iWeight < tagB.m_iWeight)
		{
			return -1;
		}
		else if(tagA.m_iWeight > tagB.m_iWeight)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}
