// Part of the replacement for the NGUI 2.x library: UICamera, the camera's event state (last hit, selection).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In NGUI this component turns touches into messages on the touched object: OnPress(true),
/// OnSelect(true), OnPress(false), then OnClick, OnDrag(Vector2) while moving, OnInput(string) to
/// the selected object. Here there is no touch screen: whoever acts for a finger sets lastHit,
/// lastTouchPosition and currentCamera, sends those messages (Notify) and sets selectedObject,
/// which tells the old and the new object OnSelect(false) and OnSelect(true) as NGUI does.
/// </summary>
public class UICamera : MonoBehaviour
{
    static List<UICamera> mList = new List<UICamera>();
    static GameObject mSel;

    /// <summary>
    /// Where the last touch was, in screen pixels.
    /// </summary>
    public static Vector2 lastTouchPosition = new Vector2(0f, 0f);

    /// <summary>
    /// What the last touch hit (its collider and point).
    /// </summary>
    public static RaycastHit lastHit;

    /// <summary>
    /// The UI object under the touch, if any (set by whoever acts for a finger).
    /// </summary>
    public static GameObject hoveredObject = null;

    /// <summary>
    /// The camera of the event being handled.
    /// </summary>
    public static Camera currentCamera = null;

    /// <summary>
    /// The camera of the first UICamera in the scene.
    /// </summary>
    public static Camera mainCamera
    {
        get { return (mList.Count > 0) ? mList[0].GetComponent<Camera>() : null; }
    }

    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value) return;
            if (mSel != null) Notify(mSel, "OnSelect", false);
            mSel = value;
            if (mSel != null) Notify(mSel, "OnSelect", true);
        }
    }

    /// <summary>
    /// The game's own: the world position under a screen position, as seen by the UI camera.
    /// </summary>
    public static void ScreenToWorld(Vector3 screenPos, out Vector3 worldPos)
    {
        Camera cam = mainCamera;
        worldPos = (cam != null) ? cam.ScreenToWorldPoint(screenPos) : Vector3.zero;
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    void Awake()
    {
        mList.Add(this);
    }

    void OnDestroy()
    {
        mList.Remove(this);
    }
}
