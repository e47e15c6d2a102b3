/*
 * Keeps the maps reported as valid, keyed by scene id, and a fixed table giving one main-town map
 * id for each area. SetValidMap inserts or replaces by scene id. GetValidMap returns a placeholder
 * with scene id 0 and three-slot arrays for an unknown id, and GetMainTownID relies on that
 * placeholder to fall back for the east area.
 */
using UnityEngine;
using System.Collections.Generic;


public class MapData
{
    //实际有效的地图列表
    public Dictionary<int, MapNationStruct> m_ValidMapDic;
    public Dictionary<BP_AREA_TYPE, int> m_MainTownDic;

    public MapData()
    {
        m_ValidMapDic = new Dictionary<int, MapNationStruct>();
        m_MainTownDic = new Dictionary<BP_AREA_TYPE, int>();
        //东区
        m_MainTownDic.Add(BP_AREA_TYPE.AREA_EAST, 1003);
        //南区
        m_MainTownDic.Add(BP_AREA_TYPE.AREA_SOUTH, 1101);
        //西区
        m_MainTownDic.Add(BP_AREA_TYPE.AREA_WEST, 1201);
    }

    /// <summary>
    /// 设置有效的地图
    /// </summary>
    /// <param name="map"></param>
    public void SetValidMap(MapNationStruct map)
    {
        // Adds or overwrites, so a second entry with the same scene id replaces the first.
        if (m_ValidMapDic.ContainsKey(map.m_SceneID))
        {
            m_ValidMapDic[map.m_SceneID] = map;
        }
        else
        {
            m_ValidMapDic.Add(map.m_SceneID, map);
        }
    }

    /// <summary>
    /// 获得有效的地图
    /// </summary>
    /// <param name="sceneId">ID值</param>
    /// <returns>地图信息</returns>
    public MapNationStruct GetValidMap(int sceneId)
    {
        MapNationStruct map;
        if (m_ValidMapDic.TryGetValue(sceneId, out map))
        {
            return map;
        }
        else
        {
            // A fresh placeholder is built on each miss, so a miss is recognised by m_SceneID ==
            // 0, as GetMainTownID does.
            map = new MapNationStruct();
            map.m_SceneID = 0;
            map.m_Score = new int[3];
            map.m_EnterTimes = new int[3];
            return map;
        }
    }

    public int GetMainTownID(BP_AREA_TYPE type)
    {
        int iMapId;
        if (m_MainTownDic.TryGetValue(type, out iMapId))
        {
            // Applies to the east area only: if 1003 is not among the valid maps, 1001 is returned
            // instead. South and west return their table value unchanged, and an area missing from
            // the table returns 0.
            if (type == BP_AREA_TYPE.AREA_EAST)
            {
                if (GetValidMap(iMapId).m_SceneID == 0)
                {
                    iMapId = 1001;
                }
            }
            return iMapId;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// 清空地图数据
    /// </summary>
    public void Clear()
    {
        // Clears only the valid maps; the main-town table stays.
        m_ValidMapDic.Clear();
    }
}

public class MiniMapData
{
    public MiniMapData()
   {
   }
}
