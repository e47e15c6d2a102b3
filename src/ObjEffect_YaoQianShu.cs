using UnityEngine;

/// <summary>
/// The money tree shaking: the effect on the tree for the 3 s the player shakes it.
/// </summary>
public class ObjEffect_YaoQianShu : ObjEffect
{
	private string m_EffectName = "e_yao_qian_shu_tx";
	private float m_LifeTime = 3f;

	public ObjEffect_YaoQianShu(MyObj obj)
	{
		m_FireObj = obj;
	}

	public override void DoPaoBu()
	{
		CreateEffect();
		m_Timer.Start();
	}

	public override void OnPaoBu()
	{
		if (null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}

		if (m_Timer.TimePass(m_LifeTime))
		{
			Destroy();
		}
	}

	void CreateEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}

		m_Effect = new EEffect(m_EffectName, m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_Effect.Init();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);

		if (null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}

		new ObjActionCommond_PaoBu(this);

		return true;
	}
}
