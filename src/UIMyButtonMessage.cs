/*
 * Turns an NGUI input event into a SendMessage call that carries an integer argument. The
 * Inspector sets which event fires it (trigger), the method name (functionName), the target object
 * and whether the target's child objects are included. If no target is set, the message goes to
 * this object.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/MyButtonMessage")]
public class UIMyButtonMessage : MonoBehaviour
{
    /// <summary>
    /// Each value selects one NGUI event. Hover and press each cover two values, for the enter/exit
    /// and down/up directions.
    /// </summary>
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
    }

    public GameObject target;
    /// <summary>
    /// This value is passed as the only argument of the called method.
    /// </summary>
    public int iPara;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren = false;

    void OnHover(bool isOver) { if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) Send(); }
    void OnPress(bool isPressed) { if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send(); }
    void OnClick() { if (trigger == Trigger.OnClick) Send(); }

    void Send()
    {
        // Nothing is sent while this component is disabled, while its object is inactive, or when
        // no method name is set.
        if (!enabled || !gameObject.active || string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;

        if (includeChildren)
        {
            // GetComponentsInChildren also returns the target's own transform, so the target
            // receives the message too.
            Transform[] list = target.GetComponentsInChildren<Transform>();
            foreach (Transform t in list) t.gameObject.SendMessage(functionName, iPara, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            target.SendMessage(functionName, iPara, SendMessageOptions.DontRequireReceiver);
        }
    }
}
