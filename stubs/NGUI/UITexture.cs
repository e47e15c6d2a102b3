// Part of the replacement for the NGUI 2.x library: UITexture, a widget showing a whole texture or material.
using UnityEngine;

public class UITexture : UIWidget
{
    Material mMaterial;
    Texture mTexture;

    public Material material
    {
        get { return mMaterial; }
        set { mMaterial = value; }
    }

    /// <summary>
    /// The texture shown: the one set here, or else the material's.
    /// </summary>
    public Texture mainTexture
    {
        get
        {
            if (mTexture != null) return mTexture;
            return (mMaterial != null) ? mMaterial.mainTexture : null;
        }
        set { mTexture = value; }
    }
}
