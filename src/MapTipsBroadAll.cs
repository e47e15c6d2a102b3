/*
 * Owns the MapTipsBroad panels under one tips window: it gathers them in Awake, registers itself
 * with MapTipsManager, GameUI and the newcomer guide in Start, and refreshes every panel through
 * OnShow.
 */
using UnityEngine;

public class MapTipsBroadAll : MonoBehaviour {
	
	#region Member
	private	MapTipsBroad[]	m_Broads;
	#endregion
	
	// Use this for initialization
	void Awake () {
		m_Broads = gameObject.GetComponentsInChildren<MapTipsBroad>();
		// MapTipsBroad3 is hidden by zero scale after the panels are gathered, so it stays in
		// m_Broads and is still refreshed.
		transform.FindChild("MapTipsBroad3").localScale = Vector3.zero;
    }
	
	// Use this for initialization
	void Start () {
		
		UnityEngine.Transform bg1 = transform.Find("SlicedSprite (MapTipsbg1)");
	    if (bg1 != null)
		{
			UISlicedSprite sprite1 = bg1.GetComponent<UISlicedSprite>();
			if (sprite1 != null)
			{
				sprite1.atlas = GameUI.Get().m_PubBGAtlas;
				sprite1.spriteName = "bg";
			}
		}
		UnityEngine.Transform bg2 = transform.Find("SlicedSprite (MapTipsbg2)");
		if (bg2 != null)
		{
			UISlicedSprite sprite2 = bg2.GetComponent<UISlicedSprite>();
			if (sprite2 != null)
			{
				sprite2.atlas = GameUI.Get().m_PubBGAtlas;
				sprite2.spriteName = "bg";
			}
		}
		
		// Registration happens in Start, so MapTipsManager holds no board reference before this
		// object's Start runs.
		MapTipsManager.Get().m_MapTipsBroad = this;
		GameUI.Get().m_GameList.Add(MapTipsManager.Get());

        // 新手指导注册
        NewComerGuideManager.Get().m_Dic[3].Add(2, this.gameObject);
        NewComerGuideManager.Get().m_Dic[10].Add(2, this.gameObject);
        NewComerGuideManager.Get().m_Dic[17].Add(2, this.gameObject);
        NewComerGuideManager.Get().m_Dic[41].Add(3, this.gameObject);
        NewComerGuideManager.Get().m_Dic[41].Add(4, this.gameObject);

        OnShow();     
	}
	
	public	void	OnShow()
	{
		for (int i = 0; i < m_Broads.Length; i++)
		{
			m_Broads[i].OnShow();
		}
	}
}
