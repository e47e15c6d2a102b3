// Part of the replacement for the NGUI 2.x library: UIWidget, the base of every widget (colour, depth, pivot).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    Color mColor = Color.white;
    Pivot mPivot = Pivot.Center;
    int mDepth = 0;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    /// <summary>
    /// Size of the widget in its own units: multiplied by the local scale it gives pixels.
    /// </summary>
    public virtual Vector2 relativeSize
    {
        get { return Vector2.one; }
    }

    /// <summary>
    /// Where the widget's rectangle starts relative to its position, in relative units: (0, 0) for
    /// TopLeft (the rectangle extends right and down), (-0.5, 0.5) for Center, (-1, 1) for BottomRight.
    /// </summary>
    internal Vector2 pivotOffset
    {
        get
        {
            Vector2 v = new Vector2(0f, 0f);
            if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
            else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
            if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
            else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
            return v;
        }
    }

    /// <summary>
    /// NGUI rebuilds the panel's geometry after this call. Nothing is drawn here, so there is
    /// nothing to rebuild: the widget's state is already current.
    /// </summary>
    public void MarkAsChanged()
    {
    }

    /// <summary>
    /// Rounds the scale to whole pixels (z = 1), as NGUI does for a widget with no size of its own.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 scale = cachedTransform.localScale;
        scale.x = (float)System.Math.Round(scale.x);
        scale.y = (float)System.Math.Round(scale.y);
        scale.z = 1f;
        cachedTransform.localScale = scale;
    }
}
