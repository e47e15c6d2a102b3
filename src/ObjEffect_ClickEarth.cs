/*
 * Shows the ground-click marker at a fixed world position. The constructor calls start itself, and
 * the first OnPaoBu step builds the effect. The DESTROY step hides the effect once the local
 * player's action state is 0 or the effect stops playing.
 */
using UnityEngine;

public class ObjEffect_ClickEarth : ObjEffect
{
	public enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		DESTROY,
		END
	};
	public ESUB_STATE m_SubState;
	
	private string mEffectName = "effect_clickearth";
	
	public ObjEffect_ClickEarth(){}
	
	public ObjEffect_ClickEarth(Vector3 TargetPos)
	{
		m_TargetPos = TargetPos;
		start (true);
	}

	public override void OnPaoBu()
	{
		
		if (ESUB_STATE.CREATE_EFFECT == m_SubState)
		{
			CreateEffect();
			m_SubState = ESUB_STATE.DESTROY;
		}
		else if (ESUB_STATE.DESTROY == m_SubState)
		{
			if ((int)GameMain.m_sGameMain.m_Me.GetActionState()==0 ||(m_Effect != null && !m_Effect.IsPlaying()))
			{
				m_SubState = ESUB_STATE.END;
				// Hidden rather than destroyed, so ClickEarthManager can move and replay the same
				// effect.
				m_Effect.Hide ();
			}
		}
	}
	
	void CreateEffect()
	{
			m_Effect = new EEffect (mEffectName, m_TargetPos);
			m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
			m_Effect.m_PosOffset = Vector3.up * 0f;
			m_Effect.Init ();
	}

	
	public override ObjEffect Clone()
	{
		return new ObjEffect_ClickEarth();
	}
	
	public override bool start(bool withEffect)
	{
		new ObjActionCommond_PaoBu(this);
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		return true;
	}
}
