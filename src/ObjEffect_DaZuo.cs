/*
 * Keeps an effect under the caster for as long as the caster lives. The constructor registers the
 * instance on the ObjFenShen and starts it, and DoPaoBu creates the effect once. OnPaoBu only
 * destroys it when the caster is gone or dead.
 */
using UnityEngine;

public class ObjEffect_DaZuo : ObjEffect
{
	private string m_EffectName = "e_jc_da_zuo_tx";

	public ObjEffect_DaZuo(){}
	
	public ObjEffect_DaZuo(MyObj obj)
	{
		m_FireObj = obj;
		(m_FireObj as ObjFenShen).m_DazuoEffect = this;
		start (true);
	}
	
	public override void DoPaoBu()
	{
		CreateEffect();
	}
	
	public override void OnPaoBu()
	{
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}
	}
	
	void CreateEffect()
	{
		m_Effect = new EEffect(m_EffectName, m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
		// Sits 0.3 below the feet, turned with the player and parented to it.
		m_Effect.m_PosOffset = Vector3.down * 0.3f;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_Effect.Init();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_DaZuo();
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
