using UnityEngine;

/// <summary>
/// Text field of the chat board. A submit, by Enter or by the board's send button (which sends it
/// OnSubmit), hands the line to ChatManager.Submit, which sends it and clears the field.
/// </summary>
public class UIMyInput : UIInput
{
    void OnSubmit()
    {
        ChatManager.Get().Submit(text);
    }

    /// <summary>
    /// Puts a text in the keyboard the field is typed from, so typing goes on from it (a "@name "
    /// for a private reply). On a phone the open on-screen keyboard keeps its own copy of the text;
    /// here typing goes straight to the field, so the field's text is that copy.
    /// </summary>
    public void SetKeyboardText(string str)
    {
        text = str;
    }
}
