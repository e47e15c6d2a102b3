/*
 * Keeps one full-screen input blocker: an NGUI panel with a large box collider and a background
 * sprite that can be tinted. Get builds it on first use and builds it again once the object is
 * gone. The ForbidOtherOperate overloads move the blocker under a given object, or under a holder
 * made beneath the UI anchor, then switch it on and set GameInput's m_bIsForbidOther flag. Passing
 * false switches both off. The two-argument overload only forwards to the three-argument one.
 */
using UnityEngine;

public class ForbidOperate
{
	private static ForbidOperate m_Forbid;

	private GameObject m_goForbid;
	private BoxCollider m_collider;
	private UISprite m_sprBg;

	private GameObject m_DefaultParent;
	private Color m_Color;

	private ForbidOperate()
	{
		m_Color = Color.black;
		
		Init();
	}

	public static ForbidOperate Get()
	{
		// The overlay is destroyed with its parent on a scene load, so build it again when gone.
		if(m_Forbid == null || m_Forbid.m_goForbid == null)
		{
			m_Forbid = new ForbidOperate();
		}

		return m_Forbid;
	}

	/// <summary>
	/// If the anchor path isn't found, m_DefaultParent stays null, and the overload without a
	/// parent then does nothing when asked to block.
	/// </summary>
	private void Init()
	{
		GameObject root = GameObject.Find("UIRoot/Camera/Anchor");

		if(root != null)
		{
			m_DefaultParent = new GameObject();
			m_DefaultParent.name = "ForbidOperate";
			m_DefaultParent.transform.parent = root.transform;
			m_DefaultParent.transform.localPosition = new Vector3(0, 0, -150);
			m_DefaultParent.transform.localScale = Vector3.one;
		}
		
		m_goForbid = new GameObject();
		GameObject.DontDestroyOnLoad(m_goForbid);
		m_goForbid.name = "Forbid";
		m_goForbid.transform.localScale = Vector3.one;
		m_goForbid.AddComponent<UIPanel>();
		m_collider = m_goForbid.AddComponent<BoxCollider>();
		// Collider and sprite are both sized to twice the screen on each axis and offset 2 units
		// in local z, so they still cover the view when the parent is off-centre.
		Vector3 vv = m_collider.center;
		vv.z = 2.0f;
		m_collider.center = vv;
		m_collider.size = new Vector3(Screen.width * 2, Screen.height * 2, 0);

		m_sprBg = NGUITools.AddWidget<UISprite>(m_goForbid);
		m_sprBg.atlas = null;
		m_sprBg.gameObject.transform.localScale = new Vector3(Screen.width * 2, Screen.height * 2, 0);
		m_sprBg.gameObject.transform.localPosition = new Vector3(0, 0, 2);
	}

	public void ForbidOtherOperate(GameObject obj, bool isFobid)
	{
		// This overload never tints: it clears the atlas first, and with a null obj it changes
		// nothing else.
		m_sprBg.atlas = null;
		
		if(isFobid)
		{
			if(obj != null)
			{
				Vector3 vLastScale = obj.transform.localPosition;
				obj.transform.localPosition = vLastScale;

				m_goForbid.transform.parent = obj.transform;
				m_goForbid.transform.localPosition = Vector3.zero;
				m_goForbid.transform.localScale = Vector3.one;
				
				m_goForbid.SetActiveRecursively(true);
				GameInput.Get().m_bIsForbidOther = true;
				UICamera.selectedObject = null;
			}
		}
		else
		{
			m_goForbid.SetActiveRecursively(false);
			GameInput.Get().m_bIsForbidOther = false;
		}
	}

	public void ForbidOtherOperate(bool isFobid, bool isSetGray)
	{
		ForbidOtherOperate(m_DefaultParent, isFobid, isSetGray);
	}

	public void ForbidOtherOperate(GameObject obj, bool isFobid, bool isSetGray)
	{
		if(isFobid)
		{
			if(obj != null)
			{
				Vector3 vLastScale = obj.transform.localPosition;
				obj.transform.localPosition = vLastScale;
				
				m_goForbid.transform.parent = obj.transform;
				m_goForbid.transform.localPosition = Vector3.zero;
				m_goForbid.transform.localScale = Vector3.one;

				// Tinting draws the bg sprite of the shared background atlas in m_Color, which the
				// constructor sets to black. Unblocking clears the atlas again.
				if(isSetGray)
				{
					m_sprBg.atlas = GameUI.Get().m_PubBGAtlas;
					m_sprBg.spriteName = "bg";
					m_sprBg.color = m_Color;
					m_sprBg.gameObject.transform.localScale = new Vector3(Screen.width * 2, Screen.height * 2, 0);
				}
				
				m_goForbid.SetActiveRecursively(true);
				GameInput.Get().m_bIsForbidOther = true;
				UICamera.selectedObject = null;
			}
		}
		else
		{
			m_sprBg.atlas = null;
			m_goForbid.SetActiveRecursively(false);
			GameInput.Get().m_bIsForbidOther = false;
		}
	}

}
