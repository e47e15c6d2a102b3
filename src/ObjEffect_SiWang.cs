using UnityEngine;

/// <summary>
/// The death of a model that has its own death clip ("jc_si_wang_1"): the object plays it, and
/// the effect ends when the clip has played.
/// </summary>
public class ObjEffect_SiWang : ObjEffect
{
	private string m_ActionName = "jc_si_wang_1";

	/// <summary>
	/// Starts at once.
	/// </summary>
	public ObjEffect_SiWang(MyObj obj)
	{
		m_FireObj = obj;
		start(true);
	}

	public override void DoPaoBu()
	{
		m_FireObj.SetNextAction(m_ActionName, 0, 0);
	}

	public override void OnPaoBu()
	{
		if (null == m_FireObj || m_FireObj.PlayActionOK(m_ActionName))
		{
			Destroy();
		}
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);

		if (null == m_FireObj)
		{
			return false;
		}

		new ObjActionCommond_PaoBu(this);

		return true;
	}
}
