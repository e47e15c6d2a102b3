// Part of the replacement for the NGUI 2.x library: UILabel, a text widget, with the game's customised setters.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    UIFont mFont;
    string mText = "";
    int mLineWidth = 0;
    bool mMultiline = true;
    bool mEncoding = true;
    Effect mEffectStyle = Effect.None;
    Color mEffectColor = Color.black;
    Vector2 mEffectDistance = Vector2.one;
    // Extra pixels after each character, set by SetLabel(font, spacing).
    float mSpacing = 0f;

    public UIFont font
    {
        get { return mFont; }
        set { mFont = value; }
    }

    /// <summary>
    /// The text shown. As in NGUI, setting null leaves the text as it was.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { if (value != null) mText = value; }
    }

    /// <summary>
    /// Maximum width of a line in pixels; 0 means no wrapping.
    /// </summary>
    public int lineWidth
    {
        get { return mLineWidth; }
        set { mLineWidth = value; }
    }

    public bool multiLine
    {
        get { return mMultiline; }
        set { mMultiline = value; }
    }

    /// <summary>
    /// Whether colour tags ([rrggbb] ... [-]) in the text are read as colours rather than shown.
    /// </summary>
    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Vector2 effectDistance
    {
        get { return mEffectDistance; }
        set { mEffectDistance = value; }
    }

    /// <summary>
    /// Size of the printed text relative to the label's scale, after wrapping at lineWidth, as
    /// NGUI's ProcessText computes it: at least one line high, and at least lineWidth wide.
    /// </summary>
    public override Vector2 relativeSize
    {
        get
        {
            if (mFont == null) return Vector2.one;
            float scale = cachedTransform.localScale.x;
            string shown = mText.Replace("\\n", "\n");
            if (mLineWidth > 0 && scale > 0f) shown = mFont.WrapText(shown, mLineWidth / scale, mMultiline, mEncoding, mSpacing);
            else if (!mMultiline) shown = mFont.WrapText(shown, 100000f, false, mEncoding, mSpacing);
            Vector2 size = string.IsNullOrEmpty(shown) ? Vector2.one : mFont.PrintedSize(shown, mEncoding, mSpacing);
            size.x = Mathf.Max(size.x, (scale > 1f) ? mLineWidth / scale : 1f);
            size.y = Mathf.Max(size.y, 1f);
            return size;
        }
    }

    /// <summary>
    /// Scales the label to its font's pixel size.
    /// </summary>
    public override void MakePixelPerfect()
    {
        if (mFont == null)
        {
            base.MakePixelPerfect();
            return;
        }
        cachedTransform.localScale = new Vector3(mFont.size, mFont.size, 1f);
    }

    /// <summary>
    /// The game's own: gives the label this font (boards broadcast it to all their labels).
    /// </summary>
    public void SetLabel(UIFont font)
    {
        mFont = font;
    }

    /// <summary>
    /// The game's own: gives the label this font, with spacing pixels (-1, -2, -3) after each
    /// character.
    /// </summary>
    public void SetLabel(UIFont font, float spacing)
    {
        mFont = font;
        mSpacing = spacing;
    }

    /// <summary>
    /// The game's own: sets the character size in pixels, which for an NGUI label is its scale.
    /// </summary>
    public void SetLabelSize(float size)
    {
        cachedTransform.localScale = new Vector3(size, size, 1f);
    }

    // Boards broadcast SetLabelSize with a whole number: the message reaches this overload.
    public void SetLabelSize(int size)
    {
        SetLabelSize((float)size);
    }

    /// <summary>
    /// The game's own: sets the label's colour.
    /// </summary>
    public void SetLabelColor(Color color)
    {
        this.color = color;
    }
}
