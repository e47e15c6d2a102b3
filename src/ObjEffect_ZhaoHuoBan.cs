using UnityEngine;

/// <summary>
/// The light of a partner's arrival at the partner's feet, for 3 s; its colour is the partner's
/// rank (general_main "rank"), rank 0 when none is given.
/// </summary>
public class ObjEffect_ZhaoHuoBan : ObjEffect
{
	private int m_Rank;
	private float m_LifeTime = 3f;

	public ObjEffect_ZhaoHuoBan(MyObj obj)
	{
		m_FireObj = obj;
	}

	public void start()
	{
		start(true);
	}

	public void start(bool withEffect, int rank)
	{
		m_Rank = rank;
		start(withEffect);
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

		m_Effect = new EEffect("e_zhao_huo_ban_" + m_Rank + "_tx", m_FireObj);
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
