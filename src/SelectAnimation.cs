using UnityEngine;

/// <summary>
/// Makes the animated frame that marks the selected item, head or reward. The boards keep the
/// object and move it under whatever is selected, hiding it by scaling it to zero.
/// </summary>
public class SelectAnimation
{
    static SelectAnimation m_SelectAnimation = null;

    public SelectAnimation()
    { }

    public static SelectAnimation Get()
    {
        if (m_SelectAnimation == null)
        {
            m_SelectAnimation = new SelectAnimation();
        }
        return m_SelectAnimation;
    }

    /// <summary>
    /// A new marker: an object at scale one holding the frame sprite ("selectd" in the heads
    /// atlas) that steps through the atlas's "selectd" frames. With a parent it is put on it at
    /// once, at z -2 so it is in front of the parent's widgets; without one the caller places it.
    /// </summary>
    public GameObject CreateSelcetObj(Transform parent = null)
    {
        GameObject selectObj = new GameObject("SelectAni");
        UISprite sprite = NGUITools.AddWidget<UISprite>(selectObj);
        sprite.atlas = GameUI.Get().m_HeadsAtlas;
        sprite.spriteName = "selectd";
        sprite.depth = 10;
        sprite.MakePixelPerfect();

        UISpriteAnimation anim = sprite.gameObject.AddComponent<UISpriteAnimation>();
        anim.framesPerSecond = 8;
        anim.namePrefix = "selectd";

        if (parent != null)
        {
            selectObj.transform.parent = parent;
            selectObj.transform.localScale = Vector3.one;
            selectObj.transform.localPosition = new Vector3(0, 0, -2);
        }
        return selectObj;
    }
}
