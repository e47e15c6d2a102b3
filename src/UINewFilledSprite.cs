using UnityEngine;

/// <summary>
/// The cooldown cover of skill shortcuts and partner heads: a filled sprite whose fill amount the
/// boards run down from 1 to 0 while the cooldown lasts. Everything is inherited from
/// UIFilledSprite.
/// </summary>
[ExecuteInEditMode]
public class UINewFilledSprite : UIFilledSprite
{
}
