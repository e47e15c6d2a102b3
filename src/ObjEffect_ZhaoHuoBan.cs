/// <summary>
/// The light of a partner's arrival at the partner's feet, for 3 s; its colour is the partner's
/// rank (general_main "rank"), rank 0 when none is given.
/// </summary>
public class ObjEffect_ZhaoHuoBan : ObjEffect_Timed
{
	public ObjEffect_ZhaoHuoBan(MyObj obj)
		: base(obj, "e_zhao_huo_ban_0_tx", 3f, EFFECT_POS_TYPE.FOOT)
	{
	}

	public void start()
	{
		start(true);
	}

	public void start(bool withEffect, int rank)
	{
		m_EffectName = "e_zhao_huo_ban_" + rank + "_tx";
		start(withEffect);
	}
}
