// Part of the replacement for the NGUI 2.x library: UIAtlas, a named list of sprites (no texture is drawn).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    /// <summary>
    /// One sprite of the atlas: its name and, in pixels, its rectangle (outer) and the part
    /// inside its borders (inner; the same as outer for a sprite that is not sliced).
    /// </summary>
    public class Sprite
    {
        public string name = "";
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
        public Rect inner = new Rect(0f, 0f, 1f, 1f);
    }

    public List<Sprite> sprites = new List<Sprite>();

    /// <summary>
    /// The sprite with this name, or null if the atlas has none.
    /// </summary>
    public Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (Sprite s in sprites)
        {
            if (s.name == name) return s;
        }
        return null;
    }
}
