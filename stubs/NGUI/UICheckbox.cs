// Part of the replacement for the NGUI 2.x library: UICheckbox, a box that a touch checks and unchecks (alone or as a radio group).
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    /// <summary>
    /// The check mark: shown (alpha 1) while checked, hidden (alpha 0) otherwise.
    /// </summary>
    public UISprite checkSprite;
    public bool startsChecked = true;

    /// <summary>
    /// When set, the checkboxes below it with the same root form a radio group: checking one
    /// unchecks the others, and one can only be unchecked by checking another (unless
    /// optionCanBeNone).
    /// </summary>
    public Transform radioButtonRoot;
    public bool optionCanBeNone = false;

    /// <summary>
    /// Told functionName(bool isChecked) on each change; this object when none is set.
    /// </summary>
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    bool mChecked = true;
    bool mStarted = false;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value);
        }
    }

    void Awake()
    {
        if (checkSprite != null) checkSprite.alpha = startsChecked ? 1f : 0f;
    }

    // As in NGUI, the first state is applied (and reported) at Start.
    void Start()
    {
        if (eventReceiver == null) eventReceiver = gameObject;
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled) isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
            if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mChecked == state) return;

        if (radioButtonRoot != null && state)
        {
            UICheckbox[] group = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
            foreach (UICheckbox cb in group)
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
            }
        }

        mChecked = state;
        if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
    }
}
