/*
 * Plays a caster effect. DoPaoBu triggers the DianYao action. The first OnPaoBu call creates a
 * gender-specific effect at the caster's feet and starts m_Timer. Later calls destroy it once
 * m_Timer.TimePass(2.0f) holds, or at once if the caster is gone or dead.
 */
using UnityEngine;

public class ObjEffect_DianYao : ObjEffect
{
	private EEffect m_WeaponEffect;
	
	private bool m_FirstTickDone = false;
	
	/// <summary>
	/// Indexed by (int)GetGender(): 0 picks the first name and 1 the second.
	/// </summary>
	private string[] m_EffectName = {"e_skill_mc_nq_jzcs_001_tx", "e_skill_fc_nq_jzcs_001_tx"};
	
	public ObjEffect_DianYao(){}
	
	public ObjEffect_DianYao(MyObj obj)
	{
		m_FireObj = obj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_DianYao(m_FireObj);
	}
	
	public override void OnPaoBu()
	{
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}
		
		// A separate flag marks the first tick, so the timed destroy runs even when
		// no effect is created.
		if (!m_FirstTickDone)//第一次打击点
		{
			m_FirstTickDone = true;
			CreateEffect();
			m_Timer.Start();
		}
		else
		{
			if (m_Timer.TimePass (2.0f))//延迟多久销毁
			{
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
		
		if(null != m_FireObj)
		{
			m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
			m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
			// Unlike the other effects here, blending is set explicitly to alpha.
			m_Effect.m_BlendType = EFFECT_BLEND_TYPE.ALPHA_BLEND;
			m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
			m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			m_Effect.Init();
		}
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_DianYao();
	}
	
	
	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
