/*
 * Drives a paged world map panel that shows one nation's map list at a time. OnShow picks the
 * starting list from the current scene, a newly opened map or a new task's map, hides the other
 * lists, then refreshes the page dots, tips and energy bar. Update turns horizontal swipes into
 * Show calls that switch to a neighbouring list. Show and ShowIndexPoint share m_CurIndex, a
 * 1-based list index that stays 0 until a list is chosen, and m_MaxAvailableIndex, which sets how
 * many dots are laid out. Only OnShow fills m_MapListBroadArray, so Start, Update and Show need it
 * to have run first.
 */
using UnityEngine;
using System;

public class WorldMapBroad : MonoBehaviour
{
	private MapListBroad[] m_MapListBroadArray;
	private MapListBroad m_CurMapListBroad;
	private int m_LastAvailableIndex;
	/// <summary>
	/// Number of page dots to lay out. It starts at the dot count set in Awake and is raised in
	/// OnShow only when an enabled list has a higher index.
	/// </summary>
	private int m_MaxAvailableIndex;

	/// <summary>
	/// 1-based index of the list on show. While it is 0, OnShow searches the lists by scene ID.
	/// </summary>
	private int m_CurIndex;
	private float m_MouseDownPosX;
	/// <summary>
	/// Set on press, so a release counts as a swipe only if the press was also seen here.
	/// OnShow(false) clears it.
	/// </summary>
	private bool m_bMouseDown;

	private UISprite[] m_IndexPointList;

	private Transform m_WorldMapCollect;
	private Transform m_WorldMapNormal;
	
	private Transform m_LunHuiCollect;
	private Transform m_LunHuiNormal;

	private Transform m_AreaTile;
	public Transform m_biaoqianTrans2;

	private UILabel m_Label;

	private UILabel m_TipsLabel1;
	private UISprite m_WorldMapTag;
	private UISprite m_LunHuiTag;
	private UISlider m_JingLiSlider;
	private UILabel m_JingLiLabel;
	private Transform m_JingLiSprite;

	private UILabel m_MapTipsLabel;

	private void Awake()
	{
		Transform tTrans = transform.Find("BackGround/SlicedSprite (bg)");
		if (tTrans != null)
		{
			UISlicedSprite tSlicedSprite = tTrans.GetComponent<UISlicedSprite>();
			if (tSlicedSprite != null)
			{
				tSlicedSprite.atlas = GameUI.Get().m_PubBGAtlas;
				tSlicedSprite.spriteName = "bg";
				tSlicedSprite.color = GameUI.Get().m_BGColor1;
			}
		}

        Transform tTrans2 = transform.Find("BackGround/SlicedSprite (bg2)");
        if (tTrans2 != null)
        {
            UISlicedSprite tSlicedSprite2 = tTrans2.GetComponent<UISlicedSprite>();
            if (tSlicedSprite2 != null)
            {
                tSlicedSprite2.atlas = GameUI.Get().m_PubBGAtlas;
                tSlicedSprite2.spriteName = "bg";
                tSlicedSprite2.color = new Color(20f / 255f, 38f / 255f, 36f / 255f, 200f / 255f);
            }
        }

		// Twelve page dots are looked up by name with suffixes 1 to 12, and each child is expected
		// to exist.
		m_IndexPointList = new UISprite[12];
		for(int i = 0; i < m_IndexPointList.Length; i++)
		{
			tTrans = transform.Find("BackGround/Sprite (dituyuandian" + (i + 1) + ")");
			m_IndexPointList[i] = tTrans.GetComponent<UISprite>();
		}
		m_MaxAvailableIndex = m_IndexPointList.Length;

		tTrans = transform.Find("BackGround/Label");
        if (tTrans != null)
        {
            m_Label = tTrans.GetComponent<UILabel>();
            if (m_Label != null)
            {
                m_Label.font = GameUI.Get().m_MyFont;
                //#大
                m_Label.SetLabelSize(21);
                m_Label.color = Color.yellow;
                m_Label.text = GameUI.Get().GetDicText(40004);
            }
        }

		// Zero scale hides these two sprites without deactivating them.
		tTrans = transform.Find("BackGround/Sprite (bianqian1)");
		tTrans.localScale= Vector3.zero;
		Transform tt = transform.Find("BackGround/Sprite (biaoqian2)");
		tt.localScale= Vector3.zero;

		m_AreaTile = transform.Find("BackGround/Sprite (dashuimotiao)");

		m_TipsLabel1 = transform.Find("BackGround/TipsLabel1").GetComponent<UILabel>();
		m_TipsLabel1.font = GameUI.Get().m_MyFont;

		m_JingLiSlider = transform.Find("BackGround/Slider").GetComponent<UISlider>();
		m_JingLiLabel = transform.Find("BackGround/Slider/Label").GetComponent<UILabel>();
		m_JingLiLabel.font = GameUI.Get().m_MyFont;
		m_JingLiSprite = transform.Find("BackGround/Slider/Sprite (jingli)");

		m_MapTipsLabel = transform.Find("BackGround/MapTipsLabel").GetComponent<UILabel>();
		m_MapTipsLabel.font = GameUI.Get().m_MyFont;
		//#大
		m_MapTipsLabel.SetLabelSize(22);
	}

	// Use this for initialization
	void Start ()
	{
		// Lets MapManager reach this panel and adds the manager to GameUI's game list before the
		// map is shown.
		MapManager.Get().m_WorldMapBroad = this;
		GameUI.Get().m_GameList.Add(MapManager.Get());

		MapManager.Get().Show(true);

        NewComerGuideManager.Get().m_Dic[(int)NewComerGuideStep.OpenWorldMapBroad_Step].Add(1, this.gameObject);                //打开世界地图
        NewComerGuideManager.Get().m_Dic[(int)NewComerGuideStep.FirstEnterSpecialMap_Step].Add(1, this.m_MapListBroadArray[0].gameObject);                //首次进入特殊地图
        NewComerGuideManager.Get().m_Dic[(int)NewComerGuideStep.FirstEntereSprintCopy_Step].Add(1, this.m_MapListBroadArray[0].gameObject);                //首次进入精英副本
        NewComerGuideManager.Get().m_Dic[(int)NewComerGuideStep.EquipsUp_Step].Add(2, this.gameObject);                //首次穿装备
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Swipes are ignored unless the map type is WORLD, the map tips popup is closed and the
        // guide is not locking movement.
        if ((int)MapManager.Get().m_MapType != (int)MapManager.MAPTYPE.WORLD) return;
        if(MapTipsManager.Get().m_isOpen == true) return;
        if (NewComerGuideManager.Get().m_IsNoCanMove == true) return;
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) )
		{
			m_bMouseDown = true;
			m_MouseDownPosX = GameInput.Get().GetPosX();
		}

		if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			// Example: pressing at x=300 and releasing at x=380 gives deltaX=80, past the 50
			// threshold. This rightward swipe moves from index 3 to 2, and a leftward one would
			// move to 4.
			float deltaX = GameInput.Get().GetPosX() - m_MouseDownPosX;
			if(m_bMouseDown && Mathf.Abs(deltaX) > 50f)
			{
				int nextIndex = m_CurIndex;
				if (deltaX > 0) nextIndex -= 1;
				else nextIndex += 1;

				// Only indices from 1 up to the number of lists are accepted, so a swipe past
				// either end does nothing.
				if(nextIndex > 0 && nextIndex <= m_MapListBroadArray.Length)
				{
					Show(nextIndex);
				}
			}
		}
	}

	public void OnShow(bool isShow)
	{
		if(m_MapListBroadArray == null)
		{
			m_MapListBroadArray = gameObject.GetComponentsInChildren<MapListBroad>();
		}
		if(isShow == false)
		{
			foreach(MapListBroad tMapListBroad in m_MapListBroadArray)
			{
				tMapListBroad.gameObject.SetActiveRecursively(false);
			}

			for(int i = 0; i < m_IndexPointList.Length; i++)
			{
				m_IndexPointList[i].gameObject.SetActiveRecursively(false);
			}
			m_AreaTile.gameObject.active = false;
			m_Label.gameObject.active = false;
			m_bMouseDown = false;
			UpdateTipsLabelShow(false);
			return;
		}

		bool isGetCurMap = false;
		// The scene to match starts as the current scene. A positive GetNewMapId replaces it, and
		// a new task's map replaces that, so the task's map wins.
		int tCurScenceID = GameMain.m_sGameMain.m_CurSceneID;
		int tNewMapId = MapManager.Get().GetNewMapId();
		if(tNewMapId > 0)
		{
			tCurScenceID = tNewMapId;
		}
		
		int tNewTaskMapId = 0;
		TaskTrackSection tNewTask = MapManager.Get().GetNewTask();
		if(tNewTask != null)
		{
			tCurScenceID = tNewTaskMapId = tNewTask.mapid; //地图ID
		}
		
		// 打开当前国家列表
		foreach(MapListBroad tMapListBroad in m_MapListBroadArray)
		{
			tMapListBroad.gameObject.SetActiveRecursively(true);
			tMapListBroad.OpenList();

			// 记录最大的可用的国家
			if(tMapListBroad.GetEnableCount() > 0 && tMapListBroad.m_Index > m_MaxAvailableIndex)
			{
				m_MaxAvailableIndex = tMapListBroad.m_Index;
			}

			if(!isGetCurMap)
			{
				// A search by scene runs while no list has been chosen yet, or when a new map or
				// task is pending. Otherwise the list with the previously shown index is kept.
				if(m_CurIndex == 0 || tNewMapId > 0 || tNewTaskMapId > 0)
				{
					AreaMapNationBroad[] tAreaMapNationList = tMapListBroad.GetComponentsInChildren<AreaMapNationBroad>();
					foreach(AreaMapNationBroad tAreaMapNation in tAreaMapNationList)
					{
						// Scene 1001 is also matched by a nation whose scene ID is 1003.
						if(tAreaMapNation.m_SceneId == tCurScenceID || (tCurScenceID == 1001 && tAreaMapNation.m_SceneId == 1003))
						{
							m_CurMapListBroad = tMapListBroad;
							m_CurIndex = tMapListBroad.m_Index;
							m_LastAvailableIndex = tMapListBroad.m_Index;
							isGetCurMap = true;
							break;
						}
					}
				}
				else if(tMapListBroad.m_Index == m_CurIndex)
				{
					m_CurMapListBroad = tMapListBroad;
					m_LastAvailableIndex = tMapListBroad.m_Index;
					isGetCurMap = true;
				}
				// 不再展开的国家不必显示
				if(!isGetCurMap)
				{
					tMapListBroad.gameObject.SetActiveRecursively(false);
				}
			}
			else
			{
				// Once a list has been chosen, every later list is hidden, so at most one list
				// stays active.
				tMapListBroad.gameObject.SetActiveRecursively(false);
			}
		}

		// ShowIndexPoint reads the m_CurIndex and m_MaxAvailableIndex values settled above.
		ShowIndexPoint();

		m_AreaTile.gameObject.active = true;
		m_Label.gameObject.active = true;
		UpdateTipsLabelShow(true);

		SetVim();
	}

	// 根据国家changed显示
	public void Show(int index)
	{
		// Only the first list whose m_Index equals the argument is opened and made current, and
		// all others are hidden. If none matches, every list is hidden and m_CurIndex keeps its
		// old value.
		bool isFind = false;
		foreach(MapListBroad tMapListBroad in m_MapListBroadArray)
		{
			if(!isFind && tMapListBroad.m_Index == index)
			{
				tMapListBroad.gameObject.SetActiveRecursively(true);
				tMapListBroad.OpenList();

				m_CurMapListBroad = tMapListBroad;
				m_CurIndex = tMapListBroad.m_Index;
				isFind = true;
			}
			else
			{
				tMapListBroad.gameObject.SetActiveRecursively(false);
			}
		}

		ShowIndexPoint();

		// Hides the map tips on every switch of list.
		MapTipsManager.Get().Show(false);
	}

	// 根据国家显示白点
	private void ShowIndexPoint()
	{
        // The guide flag is cleared before Show(4) so that the nested ShowIndexPoint call made by
        // Show skips this branch. Swiping is locked through m_IsNoCanMove.
        if (NewComerGuideManager.Get().m_IsEssenceCopy == true)
        {
            NewComerGuideManager.Get().m_IsNoCanMove = true;
            NewComerGuideManager.Get().m_IsEssenceCopy = false;
            //精英副本，跳到第四阶段
            m_CurIndex = 4;
            Show(4);
        }

		// Dots up to m_MaxAvailableIndex are shown: red for the current index, yellow otherwise,
		// 45 units apart and centred on x=0. With 12 dots the width is 45*11=495, so dot 1 sits at
		// -247.5 and dot 12 at 247.5.
		for(int i = 0; i < m_IndexPointList.Length; i++)
		{
			if(i + 1 <= m_MaxAvailableIndex)
			{
				// 红点和黄点
				if(i + 1 == m_CurIndex) m_IndexPointList[i].spriteName = "dituyuandian(hong)";
				else m_IndexPointList[i].spriteName = "dituyuandian(huang)";

				// 位置
				float posOffset = 45;
				float posWidth = posOffset * (m_MaxAvailableIndex-1);
				m_IndexPointList[i].transform.localPosition = new Vector3(-0.5f * (posWidth) + posOffset * i, -273.386f, 0);
				m_IndexPointList[i].gameObject.SetActiveRecursively(true);
			}
			else
            {
				m_IndexPointList[i].gameObject.SetActiveRecursively(false);
			}
		}

		// The tip is read from the teamintroduction table keyed by the current index. Its angle
		// brackets become square brackets before the text reaches the label.
		string tTips = TableManager.Get().GetTableFrom("teamintroduction").GetIniData(this.m_CurIndex.ToString(), "Description");
		tTips = tTips.Replace("<", "[");
		tTips = tTips.Replace(">", "]");

        m_MapTipsLabel.text = string.Format(tTips);
	}

	// 显示体力
	public void UpdateTipsLabelShow(bool isShow)
	{
		// Shows or hides the energy caption, slider, icon and map tip label together.
		m_TipsLabel1.gameObject.SetActiveRecursively(isShow);
		m_JingLiSlider.gameObject.SetActiveRecursively(isShow);
		m_JingLiSprite.gameObject.SetActiveRecursively(isShow);
		m_MapTipsLabel.gameObject.SetActiveRecursively(isShow);
	}

	// 设置体力
	public void SetVim()
	{
		// Example: current energy 60 with a limit of 120 shows 60/120 and a slider value of 0.5.
		// The limit is text from the vip table row for the player's VIP level, parsed with
		// Convert.ToInt32.
		string tJingLi = GameUI.Get().GetGlobalText("fubenjinglizhi");
        m_TipsLabel1.text = string.Format(GameUI.Get().GetDicText(26062), tJingLi);

        int tMyVim = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
        String tMaxVim = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv()+"", "Phylimit1");
        m_JingLiLabel.text = tMyVim + "/" + tMaxVim;
		m_JingLiSlider.sliderValue = (1.0f * tMyVim) / Convert.ToInt32(tMaxVim);
	}
}
