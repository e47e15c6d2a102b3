/*
 * Plays a monster's projectile attack. A fly effect spawned at the caster's position travels to
 * the target's collider position. On arrival, a hit effect parented at the target's feet follows,
 * and both are removed on timers. start turns effects off on low-performance devices and takes the
 * monster's current target. DoPaoBu only starts m_Timer, with no caster action. Each OnPaoBu call
 * advances m_SubState one step, and a dead caster or a target without a drawn object destroys
 * everything.
 */
using UnityEngine;

public class ObjEffect_8002 : ObjEffect
{
	private enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		EFFECT_FLY,
		DESTROY_FLY_EFFECT,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;
	
	private EEffect m_HitEffect;
	private EEffect m_FlyEffect;
	
	private string m_HitEffectName = "e_monster_fs_hit_002_tx";
	private string m_FlyEffectName = "e_monster_fs_002_tx";

	/// <summary>
	/// Units per second; at a smoothDeltaTime of 0.02 the projectile moves 0.24 per call.
	/// </summary>
	private float m_FlySpeed = 12.0f;
	
	public ObjEffect_8002(){}
	
	public ObjEffect_8002(MyObj obj, MyObj targetObj)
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
			CreateFlyEffect();
			m_SubState = ESUB_STATE.EFFECT_FLY;
		}
		else if (ESUB_STATE.EFFECT_FLY == m_SubState)
		{
			if(FlyToTarget(m_FlyEffect, m_TargetObj.GetColliderPosition(), m_FlySpeed))
			{
				CreateHitEffect();
				m_SubState = ESUB_STATE.DESTROY_FLY_EFFECT;
			}
		}
		else if (ESUB_STATE.DESTROY_FLY_EFFECT == m_SubState)
		{
			// The fly effect is kept until m_Timer.TimePass(1.0f) holds and is then freed early;
			// the hit effect stays until the DESTROY state ends.
			if (m_Timer.TimePass (1.0f))
			{
				if(m_FlyEffect != null)
				{
					m_FlyEffect.Destroy();
					m_FlyEffect = null;
				}
				m_SubState = ESUB_STATE.DESTROY;
			}
		}
		else if (ESUB_STATE.DESTROY == m_SubState)
		{
			if (m_Timer.TimePass (2.0f))
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}

	private float GetDistance(EEffect effect, Vector3 pos)
	{
		return Vector3.Distance(effect.m_Model.transform.position, pos);
	}
	
	private bool FlyToTarget(EEffect effect, Vector3 pos, float speed)
	{
		// With effects off there is no projectile, so arrival is reported at once and the state
		// machine goes straight to the hit stage.
		if(!m_StartWithEffect)
		{
			return true;
		}
		
		if(null == effect || null == effect.m_Model)
		{
			return false;
		}
		
		// Done once within one frame's step, max(0.01, smoothDeltaTime * speed), which keeps the
		// projectile from overshooting the target.
		if (GetDistance(effect, pos) < Mathf.Max(0.01f, Time.smoothDeltaTime * speed))
		{
			return true;
		}
		
		Vector3 flyDirection = (pos - effect.m_Model.transform.position).normalized;
		effect.m_Model.transform.LookAt(pos, Vector3.up);
		effect.m_Model.transform.Translate(0, 0, Mathf.Max(0.01f, speed * Time.smoothDeltaTime));
		
		return false;
	}
	
	public override void Destroy()
	{
		if(null != m_HitEffect)
		{
			m_HitEffect.Destroy();
			m_HitEffect = null;
		}
		if(null != m_FlyEffect)
		{
			m_FlyEffect.Destroy();
			m_FlyEffect = null;
		}
		base.Destroy();
	}
	
	void CreateHitEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		m_HitEffect = new EEffect(m_HitEffectName, m_TargetObj);
		m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_HitEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_HitEffect.Init();
	}
	
	void CreateFlyEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		m_FlyEffect = new EEffect(m_FlyEffectName, m_FireObj.GetPosition());
		m_FlyEffect.Init();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_8002();
	}
	
	public override bool start(bool withEffect)
	{
		//goal:low_performance
		if (Util.IsLowPerformanceDevice())
			withEffect = false;
		
		base.start(withEffect);
		
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}
		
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
