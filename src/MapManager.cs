/*
 * A single lazily created manager drives the world map board: Init names the board resource,
 * creates the MapData store and builds a PriorityUI for it, and each Show(bool) sets priority,
 * requests the board's load the first time it is shown, then toggles the board once it exists. Get
 * never calls Init, so Init must run before Show or any MapData call, or m_MapData is null. The
 * map type chosen through the Show overloads decides how the board opens, and hiding resets it to
 * the world map. Valid-map and main-town queries go to MapData, while the new-map id, task section
 * and enter costs are kept here for callers to read back.
 */
using UnityEngine;

public class MapManager : UIBase 
{
	static MapManager m_Manager;
	public MapData m_MapData;
	public WorldMapBroad m_WorldMapBroad;
	public LunHuiShiLianBoard m_LunHuiBroad;
	public WorldMapType m_MapType;
	/// <summary>
	/// Cast to BP_AREA_TYPE as the fallback area when GetMainTownID has no valid scene to go by.
	/// </summary>
	public int m_LastAvailabeArea;

	/// <summary>
	/// The map type as a number, for the boards that compare m_MapType by value.
	/// </summary>
	public enum MAPTYPE
	{
		WORLD = (int)WorldMapType.WORLD_MAP,
	}
	
	public MapManager()
	{
		
	}
	
	public static MapManager Get()
	{
		if (null == m_Manager)
		{
			m_Manager = new MapManager();
		}
		
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "MapManager";
		m_SrcName = "WorldMapBroad";
		
		m_MapData = new MapData();

		PriorityUI priorityUI = new PriorityUI(
			this, PriorityType.PRIOR_WORLDMAP, WeightType.WEIGHT_ONE, true
			);

	}
	
	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		
		// The load is requested once; after that, shows and hides only change priority and map
		// type until m_WorldMapBroad is assigned.
		if (isShow && !m_is_SendLoad)
		{
			m_is_SendLoad = true ;
			EUI.Get().Load(m_SrcName);
		}
		
		if (null != m_WorldMapBroad)
		{
			m_WorldMapBroad.gameObject.SetActiveRecursively(isShow);
			
			if (isShow)
			{
				// Only the world-map type opens the board with true; every other WorldMapType
				// passes false.
				if (WorldMapType.WORLD_MAP 	== m_MapType)
				{
					m_WorldMapBroad.OnShow(true);
				}
				else
				{
					m_WorldMapBroad.OnShow(false);
				}
			}
			// The pending task section is cleared on hide and on any non-world-map show, so
			// TaskMapEffect keeps its section only while the current type is WORLD_MAP.
			if (!isShow || WorldMapType.WORLD_MAP != m_MapType)
			{
				SetNewTask(null);
			}
		}
		if (!isShow)
		{
			// Resetting on hide makes a later Show(true) without a type open as the world map.
			m_MapType = WorldMapType.WORLD_MAP;
		}
	}
	
	/// <summary>
	/// Any positive value shows and zero or a negative value hides; either way the type is first
	/// forced to the world map.
	/// </summary>
	public void Show(int i)
	{
		m_MapType = WorldMapType.WORLD_MAP;
		if (i > 0)
			Show (true);
		else
			Show (false);
	}
	
	public void Show(WorldMapType type)
	{
		m_MapType = type;
		Show(true);
	}
	
	/// <summary>
	/// Toggles visibility; before the board is loaded it always shows, which also requests the
	/// load.
	/// </summary>
	public override void Show()
	{
		if (null == m_WorldMapBroad)
		{
			Show(true);
			return;
		}
		bool tmp = m_WorldMapBroad.gameObject.active;
		Show(!tmp);
	}
	
	MAP_TYPE m_CurrentMap;
	public MAP_TYPE GetCurrentMap()
	{
		return m_CurrentMap;
	}
	
	public void SetCurrentMap(MAP_TYPE map)
	{
		m_CurrentMap = map;
	}
	
	public AreaMapNationBroad m_CurrentNation;
	
	public void SetValidMap(MapNationStruct validMap)
	{
		m_MapData.SetValidMap(validMap);
	}
	
	public override void Clear()
	{
		m_MapData.Clear();
		
	}
		
	public MapNationStruct GetValidMap(int sceneId)
	{
		return m_MapData.GetValidMap(sceneId);
		
	}
	
	public int GetMainTownID()
	{
		return m_MapData.GetMainTownID((BP_AREA_TYPE)m_LastAvailabeArea);
	}
	
	/// <summary>
	/// A valid-map entry whose m_SceneID is zero or negative counts as no match, and the last
	/// available area is used instead.
	/// </summary>
	public int GetMainTownID(int sceneId)
	{
		MapNationStruct tmp = Get().GetValidMap(sceneId);
		if (tmp.m_SceneID > 0)
		{
			return m_MapData.GetMainTownID((BP_AREA_TYPE)(tmp.m_AreaType));
		}
		else
		{
			return GetMainTownID();	
		}
	}
	
	/// <summary>
	/// The map type is left as it is, so the id is shown in whatever mode the last Show overload
	/// chose.
	/// </summary>
	public void NewMapEffect(int sceneId)
	{
		SetNewMapId(sceneId);
		Show(true);
	}
	
	int m_NewMapId;
	
	public int GetNewMapId()
	{
		return m_NewMapId;
	}
	
	public void SetNewMapId(int id)
	{
		m_NewMapId = id;
	}
	
	TaskTrackSection m_NewTask;
	
	public TaskTrackSection GetNewTask()
	{
		return m_NewTask;
	}
	
	public void SetNewTask(TaskTrackSection section)
	{
		m_NewTask = section;
	}
	
	public void TaskMapEffect(TaskTrackSection section)
	{
		SetNewTask(section);
		Show(true);
	}
	
	/// <summary>
	/// Three slots by default, but SetEnterCost swaps in the caller's array, so valid indexes for
	/// GetEnterCost follow that array's length.
	/// </summary>
	int[] m_EnterCost = new int[3];
	public int GetEnterCost(int i)
	{
		return m_EnterCost[i];
	}
	
	public void SetEnterCost(int[] cost)
	{
		m_EnterCost = cost;
	}
	
	public void SetVim()
	{
		if (null != m_WorldMapBroad)
		{
			this.m_WorldMapBroad.SetVim ();
		}
	}
}
