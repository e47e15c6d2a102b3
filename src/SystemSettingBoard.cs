/*
 * Registers the system settings board with its manager and GameUI in Awake. If the newcomer helper
 * board exists at Start, it moves under that board at a fixed local offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemSettingBoard : MonoBehaviour
{
	public Transform music;
	public Transform soundEffect;
	public Transform sceneEffect;
	public Transform attackEffect;
	public Transform hideOtherPlayer;
	public Transform weiboSina;
	public Transform weiboTencent;
	public Transform close;
	public List<UISprite> setList;
	public List<UISprite> setColorList;
	
	void Awake()
	{
		SystemSettingBoardManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(SystemSettingBoardManager.Get());
	}
	
	void Start()
	{
		if(NewComerHelperManager.Get().m_NewComerHelperBroad!=null)
		{
            this.transform.parent = NewComerHelperManager.Get().m_NewComerHelperBroad.transform;
			// The position is local, so it is measured from the helper board it was just moved
			// under.
			this.transform.localPosition = new Vector3(163f, -21.5f, -5f);
		}
	}
}
