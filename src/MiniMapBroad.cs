/*
 * Turns the minimap sprite to the camera's heading each frame and registers itself and its sprite
 * with MiniMapManager on show.
 */
using UnityEngine;

public class MiniMapBroad : MonoBehaviour {
	
	#region Member
	private	MiniMapData				m_MiniMapData;

	public	UISprite				m_MiniMapSprite;
	
	public	int						m_SceneID;
	#endregion
	
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		
		OnShow();
	}
	
	// Update is called once per frame
	void Update () {
		
		//调整地图与主角方向一致
		
		Quaternion q = Quaternion.identity;
		
		if (Camera.mainCamera == null)
		{
			return;
		}
		
		// The rotation from the camera's right axis to world right gives the yaw; the sprite's z
		// angle is 180 minus it.
		q.SetFromToRotation (Camera.mainCamera.transform.right, Vector3.right);
		m_MiniMapSprite.transform.eulerAngles = new Vector3 (0, 0, 180 - q.eulerAngles.y);
	}
	
	public	void	OnShow()
	{
		MiniMapManager.Get().m_MiniMapBroad = this;

		MiniMapManager.Get().m_Map = m_MiniMapSprite;
		// The entry for m_SceneID is replaced only if the key already exists; no new entry is
		// added.
		if (MiniMapManager.Get().m_MiniMapBroadList.ContainsKey(m_SceneID))
		{
			MiniMapManager.Get().m_MiniMapBroadList[m_SceneID] = this;
		}
		MiniMapManager.Get().ShowAllPlayer();
	}
}
