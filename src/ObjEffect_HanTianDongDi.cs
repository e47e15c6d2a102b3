/*
 * Plays a caster skill effect. DoPaoBu triggers the HanTianDongDi action and starts m_Timer. The
 * first OnPaoBu step creates a gender-specific effect at the caster's feet, lying on the ground.
 * The effect is destroyed once m_Timer.TimePass(5.0f) holds, or at once if the caster is gone or
 * dead.
 */
using UnityEngine;

public class ObjEffect_HanTianDongDi : ObjEffect
{
	private enum ESUB_STATE
	{
		CREATE_EFFECT = 0,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;
	
	/// <summary>
	/// Indexed by (int)GetGender(), so that value must be 0 or 1.
	/// </summary>
	private string[] m_EffectName = {"e_skill_mh_nq_htdd_001_tx", "e_skill_fh_nq_htdd_001_tx"};
	
	public ObjEffect_HanTianDongDi(){}
	
	public ObjEffect_HanTianDongDi(MyObj obj)
	{
		m_FireObj = obj;
		m_SubState = ESUB_STATE.CREATE_EFFECT;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommond_HanTianDongDi(m_FireObj);
		m_Timer.Start();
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
			CreateEffect();
			
			m_SubState = ESUB_STATE.DESTROY;
		}
		else if (ESUB_STATE.DESTROY == m_SubState)
		{
			if (m_Timer.TimePass (5.0f))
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
		// No attach type is set here, so the effect keeps whatever EEffect uses by default.
		m_Effect.Init();
	}
	
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_HanTianDongDi();
	}
	
	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
