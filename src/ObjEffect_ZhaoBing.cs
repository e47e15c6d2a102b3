using UnityEngine;

/// <summary>
/// The call to arms: the effect at the caller's feet for the 3 s of its call (OnZhaoBing).
/// </summary>
public class ObjEffect_ZhaoBing : ObjEffect
{
	private string m_EffectName = "e_jc_zhao_bing_tx";
	private float m_LifeTime = 3f;

	public ObjEffect_ZhaoBing(MyObj obj)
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
