// Part of the replacement for the NGUI 2.x library: NGUITools, helpers that build widgets and children, and the sound volume.
using UnityEngine;

public static class NGUITools
{
    static bool mLoaded = false;
    static float mGlobalVolume = 1f;

    /// <summary>
    /// The volume of the game's sounds, 0 to 1, kept in the player's preferences as "Sound".
    /// </summary>
    public static float soundVolume
    {
        get
        {
            if (!mLoaded)
            {
                mLoaded = true;
                mGlobalVolume = PlayerPrefs.GetFloat("Sound", 1f);
            }
            return mGlobalVolume;
        }
        set
        {
            if (mGlobalVolume == value) return;
            mLoaded = true;
            mGlobalVolume = value;
            PlayerPrefs.SetFloat("Sound", value);
        }
    }

    /// <summary>
    /// A new child of parent (at its origin, unrotated, scale 1, on its layer) holding a new T,
    /// named after T without a "UI" prefix ("Label" for a UILabel).
    /// </summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        string name = typeof(T).ToString();
        if (name.StartsWith("UI")) name = name.Substring(2);
        else if (name.StartsWith("UnityEngine.")) name = name.Substring(12);

        GameObject go = new GameObject(name);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A new child widget drawn above the widgets already under go, 100 x 100 pixels.
    /// </summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        T widget = AddChild<T>(go);
        widget.depth = depth;
        widget.transform.localScale = new Vector3(100f, 100f, 1f);
        return widget;
    }

    /// <summary>
    /// A new child sprite showing the atlas's sprite: sliced when the sprite has borders.
    /// </summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UIAtlas.Sprite sp = (atlas != null) ? atlas.GetSprite(spriteName) : null;
        UISprite sprite = (sp == null || sp.inner == sp.outer) ? AddWidget<UISprite>(go) : AddWidget<UISlicedSprite>(go);
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>
    /// Gives go a box collider (replacing any other collider) that covers the widgets on and below
    /// it, in go's space, a little in front of them.
    /// </summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        Collider col = go.GetComponent<Collider>();
        BoxCollider box = col as BoxCollider;
        if (box == null)
        {
            if (col != null) Object.Destroy(col);
            box = go.AddComponent<BoxCollider>();
        }

        int depth = CalculateNextDepth(go);
        Vector3 min, max;
        CalculateRelativeWidgetBounds(go.transform, out min, out max);
        box.center = new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, (min.z + max.z) * 0.5f - depth * 0.25f);
        box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
        return box;
    }

    /// <summary>
    /// Destroys the object; a GameObject is first taken off its parent, so it is gone from the
    /// tree at once.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    /// <summary>
    /// The colour written as six hex digits ("rrggbb") starting at offset.
    /// </summary>
    public static Color ParseColor(string text, int offset)
    {
        int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
        int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
        int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
        float f = 1f / 255f;
        return new Color(f * r, f * g, f * b);
    }

    static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return 0xF;
    }

    // One more than the highest depth of the widgets on and below go (0 when there are none).
    static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    // The box around the widgets on and below root, in root's space (all zero when there are none).
    static void CalculateRelativeWidgetBounds(Transform root, out Vector3 min, out Vector3 max)
    {
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>(true);
        if (widgets.Length == 0)
        {
            min = max = Vector3.zero;
            return;
        }
        min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.relativeSize;
            Vector2 offset = w.pivotOffset;
            // The widget's rectangle in its own space: from (left, bottom) to (left + w, bottom + h).
            float left = offset.x * size.x;
            float bottom = (offset.y - 1f) * size.y;
            Vector3[] corners =
            {
                new Vector3(left, bottom, 0f),
                new Vector3(left, bottom + size.y, 0f),
                new Vector3(left + size.x, bottom + size.y, 0f),
                new Vector3(left + size.x, bottom, 0f),
            };
            foreach (Vector3 corner in corners)
            {
                Vector3 v = root.InverseTransformPoint(w.cachedTransform.TransformPoint(corner));
                min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
                max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
            }
        }
    }
}
