using UnityEngine;

/// <summary>
/// Text field of the friends board's chat window. The board sets isselected when it opens a chat
/// with the focus on this field; while it is set, Enter sends the line to that chat
/// (FriendBroad.SendChatMsg). Hiding the chat window clears it.
/// </summary>
public class UIChatWindowInput : UIInput
{
    public bool isselected = false;

    void OnSubmit()
    {
        if (isselected && FriendManager.Get().frdBroad != null)
        {
            FriendManager.Get().frdBroad.SendChatMsg();
        }
    }

    void OnDisable()
    {
        isselected = false;
    }
}
