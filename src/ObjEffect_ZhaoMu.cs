/// <summary>
/// The recruit effect on the newly recruited partner, for 2 s; it starts at once.
/// </summary>
public class ObjEffect_ZhaoMu : ObjEffect_Timed
{
	public ObjEffect_ZhaoMu(MyObj obj)
		: base(obj, "e_zhao_mu_tx", 2f, EFFECT_POS_TYPE.FOOT)
	{
		start(true);
	}
}
