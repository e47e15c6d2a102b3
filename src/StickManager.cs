/*
 * Shows and places the on-screen stick board. Show requests the board asset once, then activates
 * it with zero scale and moves it under the tracked touch only when that touch is valid and on the
 * left half of the screen.
 */
using UnityEngine;

public class StickManager : UIBase
{
	private static StickManager m_Manager;
	public StickBroad m_stickBroad;
	/// <summary>
	/// Not read or written by any code here.
	/// </summary>
	public bool stickbtnup;//主UI上摇杆焦点
	public static StickManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new StickManager();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "StickManager";
		m_SrcName = "StickBroad";
	}
	
	public override void Show(bool isShow)
	{
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if(m_stickBroad != null)
		{
			// Scale is set to zero before the board is activated and placed.
			m_stickBroad.transform.localScale = Vector3.zero;
			
			m_stickBroad.gameObject.SetActiveRecursively(isShow);
			
			Vector3 v = Vector3.zero;
			// touchid must be a live touch index; -1 or an index at or past Input.touchCount
			// leaves v at zero.
			if(m_stickBroad.touchid != -1 && m_stickBroad.touchid < Input.touchCount)
			{
				// The integer half width decides the side: width 1280 gives 640, so a touch at x
				// 500 counts as left.
				if(Input.GetTouch(m_stickBroad.touchid).position.x < Screen.width/2)
				{
					v = GameUI.Get().m_UICamera.ScreenToWorldPoint(Input.GetTouch(m_stickBroad.touchid).position);
				}
			}
			// Only x and y come from the touch; the board keeps its own z, and with no valid touch
			// it goes to world x 0, y 0.
			m_stickBroad.transform.position = new Vector3(v.x,v.y,m_stickBroad.transform.position.z);
		}
	}
}
