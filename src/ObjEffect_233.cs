/*
 * Plays a monster skill with no projectile. On the first OnPaoBu step it turns the caster toward
 * its target and spawns two effects together: a cast effect at the caster's feet and a hit effect
 * parented at the target's feet. Everything is destroyed once m_Timer.TimePass(3.0f) holds. start
 * requires a monster with a current target. DoPaoBu triggers the Combo3 action and starts the
 * timer. A dead caster, or a target without a drawn object, cuts the effect short.
 */
using UnityEngine;

public class ObjEffect_233 : ObjEffect
{
	private enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;
	
	private EEffect m_HitEffect;
	
	/// <summary>
	/// Indexed by (int)GetGender(), so that value must be 0 or 1.
	/// </summary>
	private string[] m_EffectName = {"e_skill_fc_lj_033_tx", "e_skill_fc_lj_033_tx"};
	private string[] m_HitEffectName = {"e_skill_fc_lj_hit_033_tx", "e_skill_fc_lj_hit_033_tx"};
	
	public ObjEffect_233(){}
	
	public ObjEffect_233(MyObj obj, MyObj targetObj)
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
			CreateHitEffect();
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
		
		m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.Init();
	}
	
	void CreateHitEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}
		
		m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);
		m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_HitEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_HitEffect.Init();
	}
	
	public override void Destroy()
	{
		if(null != m_HitEffect)
		{
			m_HitEffect.Destroy();
			m_HitEffect = null;
		}
		// m_HitEffect is owned by this subclass, so it is destroyed and cleared here before
		// base.Destroy runs.
		base.Destroy();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_233();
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
