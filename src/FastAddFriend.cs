using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Quick-add panel of the friends board ("FastAddPanel"), six lines a page ("Line List/Line1" ..
/// "Line6", each with a name and a level label and a Button). m_type 0 lists the players the
/// server suggests (RecvFriendFastAddMsg): a line's button sends a friend request, the add-all
/// button sends one for every line not yet dealt with. m_type 1 lists the players who asked to be
/// friends: a line's button opens the reply panel (FriendHuiFu) for that player. The buttons reach
/// it through UIButtonMessage: AllAddFriend, OnAddOne, OnPageUp, OnPageDown, OnClose.
/// </summary>
public class FastAddFriend : MonoBehaviour
{
    public int m_type = 0;              //0 快速添加，1 好友请求
    public GameObject alladdobj;        //全部添加按钮
    public GameObject LineListObj;

    private int m_iItemNum = 6;
    private int m_iCurPageNum = 1;
    private List<GameObject> m_LineList = new List<GameObject>();
    private List<UILabel> m_NameLabelList = new List<UILabel>();
    private List<UILabel> m_LevelLabelList = new List<UILabel>();
    private UILabel m_lblPage;

    private List<FastAddFriendInfo> m_InfoList = new List<FastAddFriendInfo>();
    // Names of the add-all still to be sent; each request sent goes on with the next one.
    private List<string> m_AllAddQueue = new List<string>();

    /// <summary>
    /// The lines are looked up on first use: the panel starts hidden, before its Awake would run.
    /// </summary>
    void FindLines()
    {
        if (m_LineList.Count > 0)
        {
            return;
        }
        for (int i = 1; i <= m_iItemNum; i++)
        {
            Transform line = LineListObj.transform.FindChild("Line" + i);
            m_LineList.Add(line.gameObject);
            m_NameLabelList.Add(line.FindChild("Label(name)").GetComponent<UILabel>());
            m_LevelLabelList.Add(line.FindChild("Label(level)").GetComponent<UILabel>());
        }
        m_lblPage = transform.FindChild("Label(page)") ? transform.FindChild("Label(page)").GetComponent<UILabel>() : null;
    }

    /// <summary>
    /// Opening keeps the lines already listed while the panel is open with the same type, so the
    /// players can be inserted one by one; otherwise it starts empty on the first page.
    /// </summary>
    public void OpenBlankFastAddPanel(bool isOpen, int type = 0)
    {
        if (!isOpen)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        FindLines();
        bool isBlank = !gameObject.active || m_type != type;
        m_type = type;
        gameObject.SetActiveRecursively(true);
        if (isBlank)
        {
            m_InfoList.Clear();
            m_AllAddQueue.Clear();
            m_iCurPageNum = 1;
        }
        // Requests are answered one at a time, so add-all serves the suggestions only.
        DisableAddAllBtn(m_type == 1);
        UpdateLines();
    }

    /// <summary>
    /// A player already listed is not listed twice; at most frdData.fastaddlimit are listed.
    /// </summary>
    public void InsertFastFriend(FastAddFriendInfo info)
    {
        FindLines();
        foreach (FastAddFriendInfo tmp in m_InfoList)
        {
            if (tmp.rolename == info.rolename)
            {
                return;
            }
        }
        if (m_InfoList.Count >= FriendManager.Get().frdData.fastaddlimit)
        {
            return;
        }
        m_InfoList.Add(info);
        UpdateLines();
    }

    public void RemoveFastFriend(string rolename)
    {
        for (int i = 0; i < m_InfoList.Count; i++)
        {
            if (m_InfoList[i].rolename == rolename)
            {
                m_InfoList.RemoveAt(i);
                break;
            }
        }
        if (m_iCurPageNum > GetPageTotal())
        {
            m_iCurPageNum = GetPageTotal();
        }
        UpdateLines();
    }

    /// <summary>
    /// Add-all: the first call (the button) puts every line not yet dealt with into
    /// frdData.alladdnamelist and sets frdData.isall; each call then sends the next request through
    /// FriendManager.OpenAddfrdUI, which calls back here while isall is set and the name is in
    /// alladdnamelist, until none is left.
    /// </summary>
    public void AllAddFriend(GameObject obj)
    {
        FriendData data = FriendManager.Get().frdData;
        if (obj != null)
        {
            alladdobj = obj;
        }
        if (!data.isall)
        {
            data.isall = true;
            data.alladdnamelist.Clear();
            m_AllAddQueue.Clear();
            foreach (FastAddFriendInfo info in m_InfoList)
            {
                if (!info.isdealed)
                {
                    data.alladdnamelist.Add(info.rolename);
                    m_AllAddQueue.Add(info.rolename);
                }
            }
            DisableAddAllBtn(true);
        }
        if (m_AllAddQueue.Count == 0)
        {
            data.isall = false;
            return;
        }
        string rolename = m_AllAddQueue[0];
        m_AllAddQueue.RemoveAt(0);
        SetDealed(rolename);
        FriendManager.Get().OpenAddfrdUI(rolename, 0);
    }

    public void DisableAddAllBtn(bool disable)
    {
        if (alladdobj == null)
        {
            return;
        }
        if (alladdobj.collider != null)
        {
            alladdobj.collider.enabled = !disable;
        }
        foreach (UISprite sprite in alladdobj.GetComponentsInChildren<UISprite>(true))
        {
            sprite.color = disable ? Color.gray : Color.white;
        }
    }

    void SetDealed(string rolename)
    {
        foreach (FastAddFriendInfo info in m_InfoList)
        {
            if (info.rolename == rolename)
            {
                info.isdealed = true;
                break;
            }
        }
        UpdateLines();
    }

    int GetPageTotal()
    {
        if (m_InfoList.Count == 0)
        {
            return 1;
        }
        return (m_InfoList.Count + m_iItemNum - 1) / m_iItemNum;
    }

    /// <summary>
    /// Lines past the listed players are hidden; a line already dealt with is grey and its button
    /// no longer answers.
    /// </summary>
    void UpdateLines()
    {
        if (!gameObject.active)
        {
            return;
        }
        int idx = (m_iCurPageNum - 1) * m_iItemNum;
        for (int i = 0; i < m_LineList.Count; i++)
        {
            if (idx + i < m_InfoList.Count)
            {
                FastAddFriendInfo info = m_InfoList[idx + i];
                m_LineList[i].SetActiveRecursively(true);
                m_NameLabelList[i].text = info.rolename;
                m_LevelLabelList[i].text = info.level.ToString();
                Color color = info.isdealed ? Color.gray : Color.white;
                m_NameLabelList[i].color = color;
                m_LevelLabelList[i].color = color;
                Transform button = m_LineList[i].transform.FindChild("Button");
                if (button != null && button.collider != null)
                {
                    button.collider.enabled = !info.isdealed;
                }
            }
            else
            {
                m_LineList[i].SetActiveRecursively(false);
            }
        }
        if (m_lblPage != null)
        {
            m_lblPage.text = m_iCurPageNum + "/" + GetPageTotal();
        }
    }

    /// <summary>
    /// A line's button: the line is the button's parent.
    /// </summary>
    void OnAddOne(GameObject button)
    {
        int line = m_LineList.IndexOf(button.transform.parent.gameObject);
        int idx = (m_iCurPageNum - 1) * m_iItemNum + line;
        if (line < 0 || idx >= m_InfoList.Count)
        {
            return;
        }
        FastAddFriendInfo info = m_InfoList[idx];
        if (m_type == 1)
        {
            FriendManager.Get().frdData.currequestname = info.rolename;
            FriendManager.Get().frdBroad.m_FriendHuiFuPanel.ShowHuiFuPlane(true);
        }
        else
        {
            SetDealed(info.rolename);
            FriendManager.Get().OpenAddfrdUI(info.rolename, 0);
        }
    }

    void OnPageUp()
    {
        m_iCurPageNum = (m_iCurPageNum > 1 ? m_iCurPageNum - 1 : 1);
        UpdateLines();
    }

    void OnPageDown()
    {
        m_iCurPageNum = (m_iCurPageNum < GetPageTotal() ? m_iCurPageNum + 1 : GetPageTotal());
        UpdateLines();
    }

    void OnClose()
    {
        OpenBlankFastAddPanel(false);
        FriendManager.Get().PrioritySet(false);
    }
}
