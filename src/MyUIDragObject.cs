/*
 * A horizontal on/off slider. Pressing records a drag plane, and dragging moves the target along
 * x, clamped between leftPosition and rightPosition, while swapping the background sprite.
 * Releasing snaps the target to the nearer end and reports the result through m_CallBackWithBool.
 * Left means toggle is true with "on (1)", and right means false with "off (2)". leftClick and
 * rightClick set the state through SetToggle and then fire the callback.
 */
using UnityEngine;

/// <summary>
/// Drags the target between two horizontal positions and works as an on/off switch.
/// </summary>

public class MyUIDragObject : IgnoreTimeScale
{
    /// <summary>
    /// Target object that will be dragged.
    /// </summary>

    public Transform target;

    /// <summary>
    /// Horizontal range the target can be dragged within.
    /// </summary>

    public float leftPosition = -10.0f;
    public float rightPosition = 10.0f;

    /// <summary>
    /// True while the target sits at leftPosition. SetToggle compares against this value, so it has
    /// to match the target's actual position.
    /// </summary>
    public bool toggle = true;

    Plane mPlane;
    Vector3 mLastPos;
    UIPanel mPanel;
    bool mPressed = false;
    Vector3 mMomentum = Vector3.zero;
    float mScroll = 0f;
    Bounds mBounds;

    public UISprite mBackground;
    public Vector3 scale = Vector3.one;
    /// <summary>
    /// Find the necessary components.
    /// </summary>

    void FindPanel()
    {
        mPanel = (target != null) ? UIPanel.Find(target.transform, false) : null;
    }

    public void leftClick()
    {
        SetToggle(true);
        if (m_CallBackWithBool != null)
        {
            m_CallBackWithBool(toggle);
        }
    }
    public void rightClick()
    {
        SetToggle(false);
        if (m_CallBackWithBool != null)
        {
            m_CallBackWithBool(toggle);
        }
    }

    void OnPress(bool pressed)
    {
        if (target != null)
        {
            mPressed = pressed;

            if (pressed)
            {
                // Remove all momentum on press
                mMomentum = Vector3.zero;

                SpringPosition sp = target.GetComponent<SpringPosition>();
                if (sp != null) sp.enabled = false;

                // The plane runs through the hit point and faces the panel or the camera. OnDrag
                // raycasts against it, so drag deltas are measured in world space.
                mLastPos = UICamera.lastHit.point;
                Transform trans = UICamera.currentCamera.transform;
                mPlane = new Plane((mPanel != null ?
                    mPanel.cachedTransform.rotation : trans.rotation) * Vector3.back, mLastPos);
            }

            if (!pressed)
            {
                // Release snaps by the midpoint. With -10 and 10 the midpoint is 0, so x=3 goes
                // right and becomes off, while x=0 or x=-1 goes left and becomes on.
                if (target.localPosition.x > Mathf.Lerp(leftPosition, rightPosition, 0.5f))
                {
                    target.localPosition = new Vector3(rightPosition, target.localPosition.y, target.localPosition.z);
                    toggle = false;
                }
                else
                {
                    target.localPosition = new Vector3(leftPosition, target.localPosition.y, target.localPosition.z);
                    toggle = true;
                }
                // The callback fires on every release, even when the state did not change.
                if (m_CallBackWithBool != null)
                {
                    m_CallBackWithBool(toggle);
                }
            }
        }
    }

    public void SetToggle(bool value)
    {
        // Does nothing when the state already matches, so the sprite is updated only on a real
        // change. This method never raises the callback.
        if (toggle != value)
        {
            if (value)
            {
                target.localPosition = new Vector3(leftPosition, target.localPosition.y, target.localPosition.z);
                mBackground.spriteName = "on (1)";
                mBackground.MakePixelPerfect();
            }
            else
            {
                target.localPosition = new Vector3(rightPosition, target.localPosition.y, target.localPosition.z);
                mBackground.spriteName = "off (2)";
                mBackground.MakePixelPerfect();
            }
            toggle = value;
        }
    }

    //以布尔值为参数的回调函数
    public event CallBackWithBool m_CallBackWithBool;

    /// <summary>
    /// Drag the object along the plane.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (target != null)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastTouchPosition);

            float dist = 0f;

            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;
                {
                    // Applies the per-axis scale in the target's local space, then turns the
                    // offset back into a world direction.
                    if (offset.x != 0.0f || offset.y != 0f)
                    {
                        offset = target.InverseTransformDirection(offset);
                        offset.Scale(scale);
                        offset = target.TransformDirection(offset);
                    }

                    // Adjust the position
                    Vector3 constraint = target.InverseTransformPoint(target.position + offset);

                    if (target.localPosition.x + constraint.x < leftPosition)
                    {
                        target.localPosition = new Vector3(leftPosition, target.localPosition.y, target.localPosition.z);
                    }
                    else if (target.localPosition.x + constraint.x > rightPosition)
                    {
                        target.localPosition = new Vector3(rightPosition, target.localPosition.y, target.localPosition.z);
                    }
                    else
                    {
                        target.localPosition += constraint;
                    }
                    // The sprite previews the state a release would produce; toggle itself is set
                    // only on release.
                    if (target.localPosition.x > Mathf.Lerp(leftPosition, rightPosition, 0.5f))
                    {
                        mBackground.spriteName = "off (2)";
                        mBackground.MakePixelPerfect();
                    }
                    else
                    {
                        mBackground.spriteName = "on (1)";
                        mBackground.MakePixelPerfect();
                    }

                }
            }
        }
    }

    /// <summary>
    /// Apply the dragging momentum.
    /// </summary>

    void LateUpdate()
    {
        float delta = UpdateRealTimeDelta();

        if (target == null) return;

        // While pressed, any SpringPosition on the target stays disabled so it cannot pull the
        // target back during the drag.
        if (mPressed)
        {
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;

            mScroll = 0f;
        }
        else
        {
            mMomentum += scale * (-mScroll * 0.05f);
            mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
            mScroll = 0f;

        }
    }
}
