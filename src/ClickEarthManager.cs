/*
 * Shows the ground-click marker through one lazily created shared manager, building a new
 * ObjEffect_ClickEarth when none exists or its effect is gone, and otherwise replaying the
 * existing one.
 */
using UnityEngine;

class ClickEarthManager
{
	
	private static ClickEarthManager m_Mgr;
	private ObjEffect_ClickEarth m_CEeffect;
	ClickEarthManager()
	{
	}
	public static ClickEarthManager Get()
	{
		if (m_Mgr == null) {
			m_Mgr = new ClickEarthManager ();
		}
		return m_Mgr;
	}
	
	public void Start(Vector3 targetPos)
	{
		if (m_CEeffect == null || m_CEeffect.m_Effect == null) {
			m_CEeffect = new ObjEffect_ClickEarth (targetPos);
		} else {
			m_CEeffect.m_Effect.m_Pos = targetPos;
			m_CEeffect.m_Effect.Create ();
			m_CEeffect.m_Effect.Stop ();
			m_CEeffect.m_Effect.Play ();
			// Going back to DESTROY re-arms the effect's hide check.
			m_CEeffect.m_SubState = ObjEffect_ClickEarth.ESUB_STATE.DESTROY;
		}
	}
}
