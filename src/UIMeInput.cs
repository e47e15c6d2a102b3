using UnityEngine;

/// <summary>
/// Number field of the honour shop's buy panel. It is UIInput with the text and the label refresh
/// open to the board, which keeps only the digits and clamps the count every frame.
/// </summary>
public class UIMeInput : UIInput
{
    /// <summary>
    /// The typed text, never null; setting it redraws the label as well.
    /// </summary>
    public string mText
    {
        get { return text; }
        set { text = value; }
    }

    /// <summary>
    /// Redraws the label from the text: the text, or the default text while the field is empty and
    /// has no focus.
    /// </summary>
    public void UpdateLabel()
    {
        text = text;
    }
}
