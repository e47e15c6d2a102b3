// Part of the replacement for the NGUI 2.x library: UIDragObject, which moves a target as the touch on this object drags.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public Transform target;

    /// <summary>
    /// How much of the drag reaches the target on each axis: (0, 1, 0) drags vertically only.
    /// </summary>
    public Vector3 scale = Vector3.one;

    /// <summary>
    /// Held as set. Panels do not clip here, so there is no panel area to keep the target within.
    /// </summary>
    public bool restrictWithinPanel = false;

    /// <summary>
    /// Held as set. The target stops when the drag stops: there is no momentum or spring back.
    /// </summary>
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;

    // A press stops any spring still moving the target, as in NGUI.
    void OnPress(bool pressed)
    {
        if (!enabled || !pressed || target == null) return;
        SpringPosition sp = target.GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>
    /// The drag in screen pixels moves the target as many units in its parent's space (a UI root
    /// is pixel-perfect), scaled per axis.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!enabled || target == null) return;
        target.localPosition += new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
    }
}
