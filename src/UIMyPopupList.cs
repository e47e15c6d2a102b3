using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A popup list: a click opens the list of items below the button (mChild, null while closed),
/// pressing an item selects it and closes the list, and a click on the button or anywhere else
/// closes it too. The selection is told to eventReceiver as functionName(string) and shown on
/// textLabel. Closing tells the objects on the button MapReset (MainMap turns its arrow back).
/// </summary>
public class UIMyPopupList : MonoBehaviour
{
    public UIFont font;
    public UILabel textLabel;
    public List<string> items = new List<string>();
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";

    /// <summary>
    /// The open list's object, under the button's parent; null while the list is closed.
    /// </summary>
    public GameObject mChild;

    void OnClick()
    {
        if (mChild == null)
        {
            Open();
        }
        else
        {
            Close();
        }
    }

    void OnSelect(bool isSelected)
    {
        if (!isSelected)
        {
            Close();
        }
    }

    // One label per item, from the button downwards, each with a collider that answers a press.
    void Open()
    {
        if (items.Count == 0)
        {
            return;
        }

        mChild = new GameObject("Drop-down List");
        mChild.layer = gameObject.layer;
        mChild.transform.parent = transform.parent;
        mChild.transform.localPosition = transform.localPosition + new Vector3(0, 0, -1);
        mChild.transform.localRotation = Quaternion.identity;
        mChild.transform.localScale = Vector3.one;

        float height = (font != null && font.size > 0) ? font.size : 24;
        for (int i = 0; i < items.Count; i++)
        {
            UILabel label = NGUITools.AddWidget<UILabel>(mChild);
            label.name = items[i];
            label.font = font;
            label.text = items[i];
            label.pivot = UIWidget.Pivot.TopLeft;
            label.transform.localScale = new Vector3(height, height, 1);
            label.transform.localPosition = new Vector3(0, -height * (i + 1), 0);
            NGUITools.AddWidgetCollider(label.gameObject);

            // The press comes before the touch moves the focus off the button, which closes the
            // list.
            UIButtonMessage message = label.gameObject.AddComponent<UIButtonMessage>();
            message.target = gameObject;
            message.functionName = "OnItemPress";
            message.trigger = UIButtonMessage.Trigger.OnPress;
        }
    }

    void Close()
    {
        if (mChild == null)
        {
            return;
        }
        NGUITools.Destroy(mChild);
        mChild = null;
        gameObject.SendMessage("MapReset", null, SendMessageOptions.DontRequireReceiver);
    }

    void OnItemPress(GameObject item)
    {
        UILabel label = item.GetComponent<UILabel>();
        if (label != null)
        {
            if (textLabel != null)
            {
                textLabel.text = label.text;
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, label.text, SendMessageOptions.DontRequireReceiver);
            }
        }
        Close();
    }
}
