using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lines of the friends board's one-to-one chat, newest at the bottom. Each record is a head
/// label (name and time; none for a system notice) over its text, stacked downward from the
/// list's top. TotalHeight is the height of all records and m_ChatHeight the height of the visible
/// area (the collider of the chat record panel this list sits in); FriendBroad scrolls the list by
/// its local y between its top position and TotalHeight - m_ChatHeight above it. A new record
/// scrolls to the bottom. At most maxEntries records are kept, the oldest going first.
/// </summary>
public class ChatRecordList : MonoBehaviour
{
    public static float m_ChatHeight = 0f;

    public int maxEntries = 60;
    public float TotalHeight = 0f;

    private float m_fontSize = 22f;
    private float m_LineWidth = 0f;
    private float m_TopY = 0f;
    private bool m_Inited = false;
    private int m_Count = 0;
    private List<GameObject> m_RecordList = new List<GameObject>();
    private List<float> m_HeightList = new List<float>();

    /// <summary>
    /// Done on first use rather than in Awake: the chat window starts hidden.
    /// </summary>
    void Init()
    {
        if (m_Inited)
        {
            return;
        }
        m_Inited = true;
        m_TopY = transform.localPosition.y;
        BoxCollider box = (transform.parent != null) ? transform.parent.collider as BoxCollider : null;
        if (box != null)
        {
            m_ChatHeight = box.size.y;
            m_LineWidth = box.size.x;
        }
    }

    /// <summary>
    /// context starts with the 'Ф' text mark (FriendBroad.UpdateChatWindowView); what follows it
    /// is shown. type is the ChatMsgInfo.ChatMsgType of the record, which the head already tells.
    /// </summary>
    public void Add(int type, string rolenamecontext, string context)
    {
        Init();
        if (m_RecordList.Count >= maxEntries && m_RecordList.Count > 0)
        {
            RemoveFirst();
        }

        m_Count++;
        GameObject record = new GameObject("Record" + m_Count);
        record.transform.parent = transform;
        record.layer = gameObject.layer;
        record.transform.localRotation = Quaternion.identity;
        record.transform.localScale = Vector3.one;
        record.transform.localPosition = new Vector3(0f, -TotalHeight, 0f);

        float height = 0f;
        if (rolenamecontext != string.Empty)
        {
            height += NewLabel(record, rolenamecontext, height);
        }
        int mark = context.IndexOf('Ф');
        height += NewLabel(record, (mark >= 0) ? context.Substring(mark + 1) : context, height);

        m_RecordList.Add(record);
        m_HeightList.Add(height);
        TotalHeight += height;
        ScrollToBottom();
    }

    float NewLabel(GameObject record, string text, float top)
    {
        UILabel label = NGUITools.AddWidget<UILabel>(record);
        label.font = GameUI.Get().m_MyFont;
        label.pivot = UIWidget.Pivot.TopLeft;
        label.SetLabelSize(m_fontSize);
        if (m_LineWidth > 0f)
        {
            label.lineWidth = (int)m_LineWidth;
        }
        label.text = text;
        label.cachedTransform.localPosition = new Vector3(0f, -top, 0f);
        return label.relativeSize.y * m_fontSize;
    }

    /// <summary>
    /// Drops the oldest record and moves the others up by its height.
    /// </summary>
    void RemoveFirst()
    {
        float height = m_HeightList[0];
        Destroy(m_RecordList[0]);
        m_RecordList.RemoveAt(0);
        m_HeightList.RemoveAt(0);
        TotalHeight -= height;
        foreach (GameObject record in m_RecordList)
        {
            record.transform.localPosition += new Vector3(0f, height, 0f);
        }
    }

    void ScrollToBottom()
    {
        float y = m_TopY;
        if (TotalHeight > m_ChatHeight)
        {
            y += TotalHeight - m_ChatHeight;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
    }

    public void Clear()
    {
        Init();
        foreach (GameObject record in m_RecordList)
        {
            Destroy(record);
        }
        m_RecordList.Clear();
        m_HeightList.Clear();
        TotalHeight = 0f;
        transform.localPosition = new Vector3(transform.localPosition.x, m_TopY, transform.localPosition.z);
    }
}
