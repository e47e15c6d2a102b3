/// <summary>
/// The wing upgrade effect on the character, for 2 s; it starts at once.
/// </summary>
public class ObjEffect_WingUp : ObjEffect_Timed
{
	public ObjEffect_WingUp(MyObj obj)
		: base(obj, "e_wing_up_tx", 2f, EFFECT_POS_TYPE.CENTER)
	{
		start(true);
	}
}
