using UnityEngine;

/// <summary>
/// The recruit effect on the newly recruited partner, for 2 s.
/// </summary>
public class ObjEffect_ZhaoMu : ObjEffect
{
	private string m_EffectName = "e_zhao_mu_tx";
	private float m_LifeTime = 2f;

	/// <summary>
	/// Starts at once.
	/// </summary>
	public ObjEffect_ZhaoMu(MyObj obj)
	{
		m_FireObj = obj;
		start(true);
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
