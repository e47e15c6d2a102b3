// Part of the replacement for the NGUI 2.x library: UIFilledSprite, a sprite shown only up to a fill amount (bars).
using UnityEngine;

public class UIFilledSprite : UISprite
{
    float mFillAmount = 1f;

    public override Type type
    {
        get { return Type.Filled; }
    }

    /// <summary>
    /// How much of the sprite is shown, 0 to 1.
    /// </summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp(value, 0f, 1f); }
    }
}
