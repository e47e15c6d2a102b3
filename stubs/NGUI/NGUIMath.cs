// Part of the replacement for the NGUI 2.x library: NGUIMath, NGUI's maths helpers.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// Moves from toward to as a spring of this strength does in deltaTime seconds (at most one),
    /// stepping a millisecond at a time.
    /// </summary>
    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = (int)System.Math.Round(deltaTime * 1000f);
        float step = 0.001f * strength;
        for (int i = 0; i < ms; ++i) from = Mathf.Lerp(from, to, step);
        return from;
    }

    internal static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        float t = SpringLerp(0f, 1f, strength, deltaTime);
        return from + (to - from) * t;
    }
}
