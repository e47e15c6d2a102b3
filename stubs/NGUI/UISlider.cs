// Part of the replacement for the NGUI 2.x library: UISlider, a bar holding a value from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    /// <summary>
    /// The part that shows the value: a filled sprite's fill amount, or else its x scale, follows it.
    /// </summary>
    public Transform foreground;

    /// <summary>
    /// Told functionName(float value) on each change.
    /// </summary>
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";

    float mValue = 1f;
    // The foreground's scale at a value of 1.
    Vector3 mFullScale;
    bool mInitDone = false;

    public float sliderValue
    {
        get { return mValue; }
        set { Set(value, false); }
    }

    void Init()
    {
        mInitDone = true;
        if (foreground != null) mFullScale = foreground.localScale;
    }

    // As in NGUI, the value is applied (and reported) at Start.
    void Start()
    {
        if (!mInitDone) Init();
        Set(mValue, true);
    }

    void Set(float input, bool force)
    {
        if (!mInitDone) Init();
        float value = Mathf.Clamp(input, 0f, 1f);
        if (value < 0.001f) value = 0f;
        if (!force && value == mValue) return;
        mValue = value;

        if (foreground != null)
        {
            UIFilledSprite filled = foreground.GetComponent<UIFilledSprite>();
            if (filled != null) filled.fillAmount = value;
            else foreground.localScale = new Vector3(mFullScale.x * value, mFullScale.y, mFullScale.z);
        }
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
    }
}
