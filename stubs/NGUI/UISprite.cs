// Part of the replacement for the NGUI 2.x library: UISprite, a widget showing one sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
    }

    UIAtlas mAtlas;
    string mSpriteName = "";

    /// <summary>
    /// How the sprite fills the widget; UISlicedSprite, UITiledSprite and UIFilledSprite say
    /// their own.
    /// </summary>
    public virtual Type type
    {
        get { return Type.Simple; }
    }

    /// <summary>
    /// The atlas; as in NGUI, a sprite with no name yet takes the atlas's first sprite.
    /// </summary>
    public UIAtlas atlas
    {
        get { return mAtlas; }
        set
        {
            if (mAtlas == value) return;
            mAtlas = value;
            if (string.IsNullOrEmpty(mSpriteName) && mAtlas != null && mAtlas.sprites.Count > 0)
                mSpriteName = mAtlas.sprites[0].name;
        }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = (value != null) ? value : ""; }
    }

    /// <summary>
    /// A simple or filled sprite is scaled to the pixel size of its sprite in the atlas (keeping a
    /// flip); a sliced or tiled one, or one whose sprite the atlas lacks, only has its scale rounded.
    /// </summary>
    public override void MakePixelPerfect()
    {
        UIAtlas.Sprite sprite = (mAtlas != null) ? mAtlas.GetSprite(mSpriteName) : null;
        if (sprite == null || type == Type.Sliced || type == Type.Tiled)
        {
            base.MakePixelPerfect();
            return;
        }
        Vector3 scale = cachedTransform.localScale;
        scale.x = (scale.x < 0f) ? -sprite.outer.width : sprite.outer.width;
        scale.y = (scale.y < 0f) ? -sprite.outer.height : sprite.outer.height;
        scale.z = 1f;
        cachedTransform.localScale = scale;
    }
}
