// Part of the replacement for the NGUI 2.x library: UITweener, the base of the tweens that change a value over time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;

    /// <summary>
    /// A Once tween that reaches its end tells eventReceiver callWhenFinished(this tween).
    /// </summary>
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mDuration = 0f;
    float mAmountPerDelta = 1f;
    float mFactor = 0f;

    // How far the tween moves per second: 1 / duration, negative while playing backwards.
    float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                float amount = (duration > 0f) ? 1f / duration : 1000f;
                mAmountPerDelta = (mAmountPerDelta < 0f) ? -amount : amount;
            }
            return mAmountPerDelta;
        }
    }

    void Start()
    {
        Update();
    }

    void Update()
    {
        mFactor += amountPerDelta * Time.deltaTime;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= (float)System.Math.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp(mFactor, 0f, 1f);
            Sample(mFactor, true);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            // The receiver may have played the tween again.
            if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f)) enabled = false;
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    /// <summary>
    /// Applies the value at this point of the tween (0 = from, 1 = to), eased by the method.
    /// </summary>
    void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp(factor, 0f, 1f);
        if (method == Method.EaseIn)
        {
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        }
        else if (method == Method.EaseOut)
        {
            val = Mathf.Sin(0.5f * Mathf.PI * val);
        }
        else if (method == Method.EaseInOut)
        {
            const float pi2 = Mathf.PI * 2f;
            val = val - Mathf.Sin(val * pi2) / pi2;
        }
        OnUpdate(val, isFinished);
    }

    /// <summary>
    /// Plays the tween forward (toward to) or backward (toward from) from where it is.
    /// </summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
    }

    /// <summary>
    /// Goes back to the start (from, or to when playing backward) and applies it.
    /// </summary>
    public void Reset()
    {
        mFactor = (mAmountPerDelta < 0f) ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// The go's tween of this kind (added if missing), set to play once forward from the start
    /// over duration seconds, with no receiver.
    /// </summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.enabled = true;
        return comp;
    }

    // A tween of no duration jumps to its end at once.
    protected void FinishIfInstant()
    {
        if (duration > 0f) return;
        Sample(1f, true);
        enabled = false;
    }
}
