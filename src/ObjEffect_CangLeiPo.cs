/*
 * Plays a monster skill whose only visible part is an effect at the target's feet. DoPaoBu
 * triggers the CangLeiPo action. The first OnPaoBu step spawns the hit effect and starts m_Timer,
 * and the effect is destroyed once m_Timer.TimePass(2.0f) holds. A dead or missing caster destroys
 * it at any step. Unlike the other monster skills here, start does not check for a current target.
 */
using UnityEngine;

public class ObjEffect_CangLeiPo : ObjEffect
{
	EEffect m_HitEffect;

	private enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		CREATE_HIT_EFFECT,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;
	
	/// <summary>
	/// Indexed by (int)GetGender(); both tables hold the same name.
	/// </summary>
	private string[] m_EffectName = {"e_skill_fc_nq_hfhy_001_tx", "e_skill_fc_nq_hfhy_001_tx"};
	private string[] m_HitEffectName = {"e_skill_fc_nq_hfhy_001_tx", "e_skill_fc_nq_hfhy_001_tx"};

	public ObjEffect_CangLeiPo()	{}
	
	public ObjEffect_CangLeiPo(MyObj obj)
	{
		m_FireObj = obj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_CangLeiPo(m_FireObj);
	}

	public override void OnPaoBu()
	{
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}

		if (ESUB_STATE.CREATE_EFFECT == m_SubState)
		{
			CreateHitEffect();
			m_SubState = ESUB_STATE.DESTROY;
			// The timer starts here rather than in DoPaoBu, so the two seconds count from this
			// call.
			m_Timer.Start();
		}
		else if (ESUB_STATE.CREATE_HIT_EFFECT == m_SubState)
		{
			CreateHitEffect();
			m_SubState = ESUB_STATE.DESTROY;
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
		m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_HitEffect.Init();
	}
	
	public override void Destroy()
	{
		if(null != m_HitEffect)
		{
			m_HitEffect.Destroy();
			m_HitEffect = null;
		}
		// The hit effect belongs to this subclass and is freed before base.Destroy.
		base.Destroy();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_CangLeiPo();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
		if (m_FireObj == null || m_FireObj.IsDead())
		{
			return false;
		}
		
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		
		new ObjActionCommond_PaoBu(this);

		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		return true;
	}
}
