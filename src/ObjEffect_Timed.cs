using UnityEngine;

/// <summary>
/// An effect on an object that plays for a fixed time, then ends; it ends too when the object dies.
/// The effects that are only this differ in their effect's name, time and place.
/// </summary>
public class ObjEffect_Timed : ObjEffect
{
	protected string m_EffectName;
	float m_LifeTime;
	EFFECT_POS_TYPE m_PosType;

	public ObjEffect_Timed(MyObj obj, string effectName, float lifeTime, EFFECT_POS_TYPE posType)
	{
		m_FireObj = obj;
		m_EffectName = effectName;
		m_LifeTime = lifeTime;
		m_PosType = posType;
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
		m_Effect.m_PosType = m_PosType;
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
