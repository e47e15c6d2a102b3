// Part of the replacement for the NGUI 2.x library: TweenColor, which changes the colour of the widget on (or below) its object.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    UIWidget mWidget;

    // The widget's colour, black when there is none.
    Color color
    {
        get { return (mWidget != null) ? mWidget.color : Color.black; }
        set { if (mWidget != null) mWidget.color = value; }
    }

    void Awake()
    {
        mWidget = GetComponentInChildren<UIWidget>();
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        color = Color.Lerp(from, to, factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.color;
        comp.to = color;
        comp.FinishIfInstant();
        return comp;
    }
}
