/*
 * Sliced sprite subclass whose type reports Tiled instead.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override Type type { get { return Type.Tiled; } }
}
