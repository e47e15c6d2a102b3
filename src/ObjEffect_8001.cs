/*
 * Plays a single monster effect at the target's feet, lying on the ground, and removes it once
 * m_Timer.TimePass(3.0f) holds. DoPaoBu triggers no action here; it only starts the timer.
 */
using UnityEngine;

public class ObjEffect_8001 : ObjEffect
{
	private enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;

	private string m_EffectName = "e_monster_wl_001_tx";
	
	public ObjEffect_8001(){}
	
	public ObjEffect_8001(MyObj obj, MyObj targetObj)
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}

	public override void DoPaoBu()
	{
		m_Timer.Start();
	}

	public override void OnPaoBu()
	{
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}
		
		if (null == m_TargetObj || null == m_TargetObj.m_DrawObj)
		{
			Destroy();
			return;
		}
		
		if (ESUB_STATE.CREATE_EFFECT == m_SubState)
		{
			m_FireObj.PointTo(m_TargetObj);
			CreateEffect();
			
			m_SubState = ESUB_STATE.DESTROY;
		}
		else if (ESUB_STATE.DESTROY == m_SubState)
		{
			if (m_Timer.TimePass (3.0f))
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}

	void CreateEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		// Spawned on the target rather than the caster, with no attach type set.
		m_Effect = new EEffect(m_EffectName, m_TargetObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.Init();
	}

	
	public override ObjEffect Clone()
	{
		return new ObjEffect_8001();
	}
	
	public override bool start(bool withEffect)
	{
		//goal:low_performance
		if (Util.IsLowPerformanceDevice())
			withEffect = false;
		
		// On low-performance devices withEffect is forced to false before base.start, so
		// CreateEffect spawns nothing while the timing and destroy still run.
		base.start(withEffect);
		
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}
		
		// The caster must be an ObjMonster with a current target, which becomes m_TargetObj.
		if (null == (m_FireObj as ObjMonster).m_Target)
		{
			return false;
		}
		
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
