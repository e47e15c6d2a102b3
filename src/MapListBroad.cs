/*
 * Enables or disables each AreaMapNationBroad child of a map list according to MapManager's valid
 * maps, and counts how many ended up each way. Scene 1003 is always enabled without a score; any
 * other scene is enabled, given the score at m_Score[0] and shown only when GetValidMap returns a
 * struct whose m_SceneID is not 0.
 */
using UnityEngine;

public class MapListBroad : MonoBehaviour {
	
	#region Member
	public int m_AreaType;// 对应于table XMLAreaMap 每个列表是哪个地图的接口
	public int m_Index;// 列表在数据source中的顺序，一般来说和m_AreaType一样，意义不大
	#endregion
	
	#region Member
	private int m_DisableCount;
	private int m_EnableCount;
	#endregion
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public	void	OpenList()
	{
		// 显示可用地图，激活互动button
		SetValidMap();
	}
	
	public	void	SetValidMap()
	{
		// Counts restart on every call, so the getters reflect only the latest SetValidMap.
		m_DisableCount = 0;
		m_EnableCount = 0;
		AreaMapNationBroad[] nations = gameObject.GetComponentsInChildren<AreaMapNationBroad>();
		for (int i = 0; i < nations.Length; i++)
		{
			if (nations[i].m_SceneId == 1003)
			{
				nations[i].SetEnabled(true);
                nations[i].OnShow();
				m_EnableCount++;
			}
			else
			{
				MapNationStruct mapStruct =	MapManager.Get().GetValidMap(nations[i].m_SceneId);
				if (mapStruct.m_SceneID != 0)
				{
					nations[i].SetScore(mapStruct.m_Score[0]);
					nations[i].SetEnabled(true);
                    nations[i].OnShow();
                    m_EnableCount++;
				}
				else
				{
					nations[i].SetEnabled(false);
					m_DisableCount++;
				}
			}
		}
	}
	
	public	int		GetDisableCount()
	{
		return m_DisableCount;
	}
	
	public	int		GetEnableCount()
	{
		return m_EnableCount;
	}
}
