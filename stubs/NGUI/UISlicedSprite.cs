// Part of the replacement for the NGUI 2.x library: UISlicedSprite, a sprite stretched between its borders.
public class UISlicedSprite : UISprite
{
    public override Type type
    {
        get { return Type.Sliced; }
    }
}
