// 调起输入面板

using UnityEngine;

public class InputBroad : MonoBehaviour 
{
    // 调起时
    void Awake()
    {
        // Keeps the input field above the on-screen keyboard visible.
        TouchScreenKeyboard.hideInput = false;
    }

    public virtual bool selected
    {
        get { return true; }
        set { }
    }
}
