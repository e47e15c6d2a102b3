using UnityEngine;

/// <summary>
/// Text field of the login board (account and password). It is UIInput with the text and the label
/// refresh open to the board, which fills the fields from the saved account and reads them back
/// when the player logs in.
/// </summary>
public class UILoginInput : UIInput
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
