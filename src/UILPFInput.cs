using UnityEngine;

/// <summary>
/// Text field of the sign-up form (name, password, repeated password, e-mail). When it loses the
/// focus, by Enter or by a touch elsewhere, it tells the objects above it OnFinishInput with
/// itself, so the form checks that one field.
/// </summary>
public class UILPFInput : UIInput
{
    void OnSelect(bool isSelected)
    {
        // Writing the text back does what UIInput does on a focus change: the label shows the
        // text, or the default text once the empty field has lost the focus.
        text = text;

        if (!isSelected)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                t.gameObject.SendMessage("OnFinishInput", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
