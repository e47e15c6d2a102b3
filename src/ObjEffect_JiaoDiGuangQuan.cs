using UnityEngine;

/// <summary>
/// The circle at the feet of the selected target. There is one (GameMain.m_SelectedCircle): it
/// moves to each newly selected object (ChangeOwner) and hides while its object is dead or
/// hidden.
/// </summary>
public class ObjEffect_JiaoDiGuangQuan : ObjEffect
{
	private string m_EffectName = "e_jc_jiao_di_guang_quan_tx";

	/// <summary>
	/// Starts at once under the object.
	/// </summary>
	public ObjEffect_JiaoDiGuangQuan(MyObj obj)
	{
		m_FireObj = obj;
		start(true);
	}

	public override void DoPaoBu()
	{
		CreateEffect();
	}

	public override void OnPaoBu()
	{
		if (null == m_FireObj || m_FireObj.IsDead())
		{
			Hide();
		}
	}

	public void Hide()
	{
		if (m_Effect != null)
		{
			m_Effect.Hide();
		}
	}

	void CreateEffect()
	{
		m_Effect = new EEffect(m_EffectName, m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_Effect.Init();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);

		new ObjActionCommond_PaoBu(this);

		return true;
	}
}
