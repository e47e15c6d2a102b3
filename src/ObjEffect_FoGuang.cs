/*
 * Shows an effect one unit above the caster's feet after a short delay. start sets the WAIT state
 * and starts m_Timer. The WAIT step moves on once TimePass(0.5f) holds, and the next step creates
 * the effect. The DESTROY step frees it once TimePass(5.0f) holds.
 */
using UnityEngine;

public class ObjEffect_FoGuang : ObjEffect
{
	private enum ESUB_STATE
	{
		WAIT = 0,
		CREATE_EFFECT,
		DESTROY,
		END
	};
	private ESUB_STATE m_SubState;

	private string m_EffectName = "e_foguang_tx";
	
	public ObjEffect_FoGuang(){}
	
	public ObjEffect_FoGuang(MyObj obj)
	{
		m_FireObj = obj;
		// start overwrites this with WAIT, so the delay applies to objects built with this
		// constructor too.
		m_SubState = ESUB_STATE.CREATE_EFFECT;
	}
	
	public override void DoPaoBu()
	{
		// Restarts the timer that start already started.
		m_Timer.Start();
	}

	public override void OnPaoBu()
	{
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}

		if (ESUB_STATE.WAIT == m_SubState)
		{
			if (m_Timer.TimePass (0.5f))
			{
				m_SubState = ESUB_STATE.CREATE_EFFECT;
			}
		}
		else if (ESUB_STATE.CREATE_EFFECT == m_SubState)
		{
			CreateEffect ();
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
		
		m_Effect = new EEffect(m_EffectName, m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
		m_Effect.m_PosOffset = Vector3.up;
		m_Effect.Init();
	}

	
	public override ObjEffect Clone()
	{
		return new ObjEffect_FoGuang();
	}
	
	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
		if(null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}
		
		m_SubState = ESUB_STATE.WAIT;
		m_Timer.Start ();
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
