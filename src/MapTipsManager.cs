/*
 * Shows and hides the map tips board as a second-weight world-map priority UI, loading it on first
 * show. While the tips are open, the world map board's component is disabled, so Unity stops
 * calling its update methods until the tips close. Get does not call Init, so Init must run first
 * to set the resource names.
 */
using UnityEngine;

public class MapTipsManager : UIBase 
{
	static MapTipsManager m_Manager;
	public MapTipsBroadAll m_MapTipsBroad;
	public int m_SceneId;
	public bool m_Enterable;
	public int m_CurMode;
	public int[] m_EnterTimes =new int[3];
	
	public MapTipsManager()
	{
		
	}
	
	public static MapTipsManager Get()
	{
		if (null == m_Manager)
		{
			m_Manager = new MapTipsManager();
		}
		
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "MapTipsManager";
		m_SrcName = "MapTipsBroad";
		PriorityUI priorityUI = new PriorityUI(
			this, PriorityType.PRIOR_WORLDMAP, WeightType.WEIGHT_TWO, true
		);
	}

	public override void Show (bool isShow)
	{
		// When the player's newcomer index is 41, opening the tips hides the newcomer guide and
		// clears its m_IsNoCanMove flag before priority is set.
		if(isShow&& GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 41)
		{
			NewComerGuideManager.Get().Show(false);
			NewComerGuideManager.Get().m_IsNoCanMove = false;
		}
		PrioritySet (isShow);
		
		if (isShow && !m_is_SendLoad) 
		{
			m_is_SendLoad = true;
			EUI.Get ().Load (m_SrcName);
		}
		if (null != m_MapTipsBroad) 
		{
			m_MapTipsBroad.gameObject.SetActiveRecursively (isShow);
			if (isShow) 
			{
				m_MapTipsBroad.OnShow();
			}
		}	
		if (null != MapManager.Get().m_WorldMapBroad)
		{
			// The component is looked up on the board's own object and enabled exactly when the
			// tips are hidden.
			WorldMapBroad tmp = MapManager.Get().m_WorldMapBroad.GetComponent<WorldMapBroad>();
			if (null != tmp)
			{
				tmp.enabled = !isShow;
			}
		}
	}
	
	public override void Show()
	{
		if (null == m_MapTipsBroad)
		{
			Show(true);
			return;
		}
		bool tmp = m_MapTipsBroad.gameObject.active;
		Show(!tmp);
	}
}
