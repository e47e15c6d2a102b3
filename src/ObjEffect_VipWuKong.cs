/// <summary>
/// The VIP Wukong's attack effect on the shown partner, for 2 s.
/// </summary>
public class ObjEffect_VipWuKong : ObjEffect_Timed
{
	public ObjEffect_VipWuKong(MyObj obj)
		: base(obj, "e_vip_wu_kong_tx", 2f, EFFECT_POS_TYPE.FOOT)
	{
	}
}
