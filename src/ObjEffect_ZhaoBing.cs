/// <summary>
/// The call to arms: the effect at the caller's feet for the 3 s of its call (OnZhaoBing).
/// </summary>
public class ObjEffect_ZhaoBing : ObjEffect_Timed
{
	public ObjEffect_ZhaoBing(MyObj obj)
		: base(obj, "e_jc_zhao_bing_tx", 3f, EFFECT_POS_TYPE.FOOT)
	{
	}
}
