// Part of the replacement for the NGUI 2.x library: UICamera, the camera's event state (last hit, selection).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In NGUI this component turns touches into messages on the touched object: OnPress(true) (and
/// OnSelect(false) to the selected object, if another), OnDrag(Vector2) while moving, then
/// OnPress(false), OnSelect(true) and OnClick when lifted on it (OnDrop to the object it is lifted
/// over after a drag), OnInput(string) to the selected object. Here there is no touch screen:
/// whoever acts for a finger finds the collider that takes it (Raycast), sets lastHit,
/// lastTouchPosition, currentCamera and hoveredObject, sends those messages (Notify) and sets
/// selectedObject, which tells the old and the new object OnSelect(false) and OnSelect(true) as
/// NGUI does.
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

    /// <summary>
    /// The ray from the UI camera through the spot of an object, as NGUI casts it: the nearest enabled
    /// collider of an active object under the UI camera takes the touch (the camera looks along +z);
    /// at the same distance the one drawn over the other (later in the tree) does. The boards have no
    /// layout here, so objects may share a spot: a collider takes a touch aimed at another object
    /// only when its box covers that object's box and more (a blocker stretched over the screen, a
    /// button round its label), and a blocker under a board (or on a popup board itself) not one aimed
    /// inside that board. So an object whose own collider is off or absent takes nothing, and a
    /// collider of no width or height (scaled to 0) takes no touch, as in the engine.
    /// </summary>
    public static bool Raycast(GameObject aimed, out RaycastHit hit)
    {
        hit = new RaycastHit();
        Camera cam = mainCamera;
        if (cam == null) return false;
        Collider own = aimed.GetComponent<Collider>();
        Bounds aim = own != null ? own.bounds : new Bounds(aimed.transform.position, Vector3.zero);
        float best = float.MaxValue;
        foreach (Collider c in cam.GetComponentsInChildren<Collider>(false))
        {
            Bounds b = c.bounds;
            bool covers = b.min.x <= aim.min.x && b.min.y <= aim.min.y && b.max.x >= aim.max.x && b.max.y >= aim.max.y
                && (b.size.x > aim.size.x || b.size.y > aim.size.y);
            // A blocker put under a board (ForbidOperate's) blocks all but that board; one on a board
            // itself (a popup's, a board under the camera's anchor) blocks all but that popup.
            Transform board = c.transform.parent != null && c.transform.parent.parent == cam.transform ? c.transform : c.transform.parent;
            bool blocks = covers && (Under(aimed.transform, c.transform) || !Under(aimed.transform, board));
            if (!c.enabled || b.size.x == 0 || b.size.y == 0 || (c != own && !blocks) || b.min.z > best + 1e-5f) continue;
            best = b.min.z;
            hit.collider = c;
            hit.point = new Vector3(aim.center.x, aim.center.y, best);
            hit.distance = best - cam.transform.position.z;
        }
        return hit.collider != null;
    }

    static bool Under(Transform t, Transform ancestor)
    {
        for (; t != null; t = t.parent)
        {
            if (t == ancestor) return true;
        }
        return false;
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
