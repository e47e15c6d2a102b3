using UnityEngine;

/// <summary>
/// The VIP Wukong's attack effect on the shown partner, for 2 s.
/// </summary>
public class ObjEffect_VipWuKong : ObjEffect
{
	private string m_EffectName = "e_vip_wu_kong_tx";
	private float m_LifeTime = 2f;

	public ObjEffect_VipWuKong(MyObj obj)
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
