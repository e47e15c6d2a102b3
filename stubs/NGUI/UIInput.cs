// Part of the replacement for the NGUI 2.x library: UIInput, a text field that holds typed text and shows it on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>
    /// The label that shows the text; the first label below this object when none is set. Its
    /// text at start is the default text, shown while the field is empty and not selected.
    /// </summary>
    public UILabel label;

    /// <summary>
    /// The most characters the field takes; 0 means no limit.
    /// </summary>
    public int maxChars = 0;

    /// <summary>
    /// Told functionName(string text) when the text is submitted; this object when none is set.
    /// </summary>
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";

    string mText = "";
    string mDefaultText = "";
    bool mDoInit = true;

    public string text
    {
        get
        {
            if (mDoInit) Init();
            return mText;
        }
        set
        {
            if (mDoInit) Init();
            mText = (value != null) ? value : "";
            UpdateLabel();
        }
    }

    /// <summary>
    /// Whether the field has the focus (is UICamera.selectedObject).
    /// </summary>
    public bool selected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (!value && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
            else if (value) UICamera.selectedObject = gameObject;
        }
    }

    void Init()
    {
        mDoInit = false;
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null)
        {
            mDefaultText = label.text;
            label.supportEncoding = false;
        }
        else
        {
            enabled = false;
        }
    }

    void Start()
    {
        if (mDoInit) Init();
    }

    void OnSelect(bool isSelected)
    {
        if (mDoInit) Init();
        UpdateLabel();
    }

    /// <summary>
    /// Typed characters: '\b' deletes the last one, '\n' or '\r' submits (sends functionName with
    /// the text to the receiver and gives up the focus), others are added. UICamera sends this to
    /// the selected field only; whoever types here sends it to the field itself.
    /// </summary>
    void OnInput(string input)
    {
        if (mDoInit) Init();
        if (!enabled || !gameObject.active) return;

        foreach (char c in input)
        {
            if (c == '\b')
            {
                if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
            }
            else if (c == '\r' || c == '\n')
            {
                if (eventReceiver == null) eventReceiver = gameObject;
                eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
                selected = false;
                return;
            }
            else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
            {
                mText += c;
            }
        }
        UpdateLabel();
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = (mText.Length == 0 && !selected) ? mDefaultText : mText;
    }
}
