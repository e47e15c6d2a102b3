// Part of the replacement for the NGUI 2.x library: TweenRotation, which turns an object's local rotation from one angle to another.
using UnityEngine;

public class TweenRotation : UITweener
{
    // Euler angles in degrees.
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localRotation = Quaternion.Euler(from + (to - from) * factor);
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
        comp.from = go.transform.localRotation.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.FinishIfInstant();
        return comp;
    }
}
