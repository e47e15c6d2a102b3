/*
 * Plays a monster's ranged attack: a cast effect at the caster's feet, then a projectile flying
 * from the caster to its target's collider position, then a hit effect on the target, each removed
 * on timers. start takes the monster's current target and registers with ObjActionCommond_PaoBu.
 * DoPaoBu triggers the Combo3 action and starts m_Timer. Each OnPaoBu call advances m_SubState one
 * step. Losing the caster, or the target's drawn object, destroys everything.
 */
using UnityEngine;

public class ObjEffect_232 : ObjEffect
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
	
	/// <summary>
	/// Each name table is indexed by (int)GetGender(), so that value must be 0 or 1; both entries
	/// hold the same name here.
	/// </summary>
	private string[] m_EffectName = {"e_skill_fc_lj_032_tx", "e_skill_fc_lj_032_tx"};
	private string[] m_HitEffectName = {"e_skill_fc_lj_hit_032_tx", "e_skill_fc_lj_hit_032_tx"};
	private string[] m_FlyEffectName = {"e_skill_fc_lj_dps_032_tx", "e_skill_fc_lj_dps_032_tx"};

	/// <summary>
	/// Projectile speed in units per second, scaled by Time.smoothDeltaTime in FlyToTarget.
	/// </summary>
	private float m_FlySpeed = 12.0f;
	
	public ObjEffect_232(){}
	
	public ObjEffect_232(MyObj obj, MyObj targetObj)
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_Combo3(m_FireObj);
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
			CreateFlyEffect();
			m_SubState = ESUB_STATE.EFFECT_FLY;
		}
		else if (ESUB_STATE.EFFECT_FLY == m_SubState)
		{
			// Stays in EFFECT_FLY until FlyToTarget reports arrival; the target position is read
			// again on every call, so the projectile follows a moving target.
			if(FlyToTarget(m_FlyEffect, m_TargetObj.GetColliderPosition(), m_FlySpeed))
			{
				CreateHitEffect();
				m_SubState = ESUB_STATE.DESTROY_FLY_EFFECT;
			}
		}
		else if (ESUB_STATE.DESTROY_FLY_EFFECT == m_SubState)
		{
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
		// With effects off there is no projectile to move, so arrival is reported at once and the
		// state machine moves straight on.
		if(!m_StartWithEffect)
		{
			return true;
		}
		
		if(null == effect || null == effect.m_Model)
		{
			return false;
		}
		
		// The arrival threshold is one frame's step: at a smoothDeltaTime of 0.02 and speed 12 it
		// is 0.24, so the projectile counts as done instead of overshooting. The 0.01 floor keeps
		// the step positive when the frame time is near zero.
		if (GetDistance(effect, pos) < Mathf.Max(0.01f, Time.smoothDeltaTime * speed))
		{
			return true;
		}
		
		Vector3 flyDirection = (pos - effect.m_Model.transform.position).normalized;
		// LookAt turns the model toward the target, so Translate along local Z moves it straight
		// at the target.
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
	
	void CreateEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_Effect.Init();
	}
	
	void CreateHitEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);
		m_HitEffect.m_PosType = EFFECT_POS_TYPE.CENTER;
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
		
		m_FlyEffect = new EEffect(m_FlyEffectName[(int)m_FireObj.GetGender()], m_FireObj.GetPosition());
		m_FlyEffect.Init();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_232();
	}
	
	public override bool start(bool withEffect)
	{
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
