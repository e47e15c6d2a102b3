// Part of the replacement for the NGUI 2.x library: UIImageButton, which swaps its sprite for the normal, hover and pressed states.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    void Awake()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void OnHover(bool isOver)
    {
        if (!enabled || target == null) return;
        target.spriteName = isOver ? hoverSprite : normalSprite;
        target.MakePixelPerfect();
    }

    void OnPress(bool pressed)
    {
        if (!enabled || target == null) return;
        target.spriteName = pressed ? pressedSprite : normalSprite;
        target.MakePixelPerfect();
    }
}
