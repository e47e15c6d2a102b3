/// <summary>
/// The partner fusion effect on the shown partner, for 2 s; it starts at once.
/// </summary>
public class ObjEffect_RongHe : ObjEffect_Timed
{
	public ObjEffect_RongHe(MyObj obj)
		: base(obj, "e_rong_he_tx", 2f, EFFECT_POS_TYPE.FOOT)
	{
		start(true);
	}
}
