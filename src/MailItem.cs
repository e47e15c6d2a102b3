/*
 * Holds one mail and its list row. MailItem stores the sender, text, rewards, time left and an
 * ordered list of (id, count) attachment pairs that can be read by index. MailListItem clones a
 * row prefab, finds its labels, icon and buttons by child name, and shows a MailItem in the row,
 * switching the envelope sprite between read and unread. Its static getUIElement is the shared
 * child lookup also used by ItemBox and ConfirmPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailItem
{
    public long id { get; set; }

    public bool Readed { get; set; }

    public string Sender { get; set; }

    public string Subject { get; set; }

    public string Content { get; set; }

    public int Exp { get; set; }

    public int Golden { get; set; }

    public int retainDays { get; set; }

    /// <summary>
    /// Treats retainDays as seconds and rounds up to whole days: 90000 gives 89999/86400 + 1 = 2
    /// days, and 3600 gives 1 day. Values from 0 up give a day count of at least 1, so the day text
    /// is returned for them.
    /// </summary>
    public string getRetainDays()
    {
        int day = (retainDays - 1) / (24 * 3600) + 1;
        // The hour count is taken from what is left within the current day, rounded up the same
        // way.
        int hour = (retainDays % (24 * 3600) - 1) / 3600 + 1;
        if (day > 0)
        {
            return string.Format(GameUI.Get().GetDicText(10222), day);
        }
        return hour + GameUI.Get().GetDicText(28011);
    }

    /// <summary>
    /// Each pair holds an item id and a count, kept in the order added; the indexer below reads
    /// this list directly.
    /// </summary>
    private List<Pair<int, int>> itemList = new List<Pair<int, int>>();

    public void addItem(int id, int count)
    {
        itemList.Add(new Pair<int, int>(id, count));
    }

    public int ItemCount
    {
        get { return itemList.Count; }
    }

    public Pair<int, int> this[int index]
    {
        get { return itemList[index]; }
    }

    public void Clear()
    {
        itemList.Clear();
    }

}

class MailListItem
{

    private Transform listItemTS;

    private UILabel retainDays;
    private UILabel sender;
    private UILabel subject;
    private UISprite mailIcon;

    public MailItem mailItem;

    public MailListItem(Transform ts)
    {
        // The row works on its own clone of the prefab, and every lookup below searches inside
        // that clone.
        listItemTS = UnityEngine.Object.Instantiate(ts) as Transform;
        retainDays = MailListItem.getUIElement<UILabel>("days", listItemTS);
        sender = MailListItem.getUIElement<UILabel>("sender", listItemTS);
        subject = MailListItem.getUIElement<UILabel>("subject", listItemTS);
        // The icon is found under the name of its unread sprite, and setReaded swaps only its
        // spriteName.
        mailIcon = MailListItem.getUIElement<UISprite>("Sprite (xinfeng (1))", listItemTS);
        DeleteMsg = MailListItem.getUIElement<SystemSettingButtonMessage>("delete", listItemTS);
        ClickMsg = MailListItem.getUIElement<SystemSettingButtonMessage>("highlight", listItemTS);
    }

    public void setName(string name)
    {
        listItemTS.name = name;
    }

    public void setPosition(Vector3 pos)
    {
        listItemTS.localPosition = pos;
    }

    public bool active
    {
        set { listItemTS.gameObject.SetActiveRecursively(value); }
    }

    public Transform parent
    {
        set { listItemTS.parent = value; }
    }

    public Transform transform
    {
        get { return listItemTS; }
    }

    /// <summary>
    /// 获取界面元素的封装
    /// </summary>
    /// <typeparam name="T">要获取的界面元素类型</typeparam>
    /// <param name="name">要获得物体的路径名，如"path1/path2/path3"</param>
    /// <param name="ts">初始物体</param>
    /// <returns>得到的界面元素</returns>
    public static T getUIElement<T>(string name, Transform ts) where T : Component
    {
        // A path that is not found returns null instead of throwing. Any exception is logged and
        // also gives null, so callers get null either way.
        try
        {
            if (ts.FindChild(name) != null)
                return ts.FindChild(name).GetComponent<T>();
            else
                return null;
        }
        catch (System.Exception e)
        {
            Debug.LogError(": " + e.Source + ": " + e.Message);
            return null;
        }
    }

    public void reset()
    {
        retainDays.text = string.Empty;
        sender.text = string.Empty;
        subject.text = string.Empty;
        setReaded(false);
    }

    public SystemSettingButtonMessage DeleteMsg { get; set; }

    public SystemSettingButtonMessage ClickMsg { get; set; }

    public void setValue(MailItem item)
    {
        sender.text = item.Sender;
        subject.text = item.Subject;
        // The row keeps a reference to the mail so click and delete can find it from the slot
        // index.
        mailItem = item;
        setReaded(item.Readed);
        retainDays.text = item.getRetainDays();
    }

    public void setReaded(bool readed)
    {
        if (readed)
        {
            mailIcon.spriteName = "xinfeng (2)";
            // Resizes the sprite to the new image's own size after the swap.
            mailIcon.MakePixelPerfect();
        }
        else
        {
            mailIcon.spriteName = "xinfeng (1)";
            mailIcon.MakePixelPerfect();
        }
    }
}
