/// <summary>
/// The money tree shaking: the effect on the tree for the 3 s the player shakes it.
/// </summary>
public class ObjEffect_YaoQianShu : ObjEffect_Timed
{
	public ObjEffect_YaoQianShu(MyObj obj)
		: base(obj, "e_yao_qian_shu_tx", 3f, EFFECT_POS_TYPE.FOOT)
	{
	}
}
