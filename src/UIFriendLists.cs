/*
 * Keeps a paged friend list. Friends are stored as an online block followed by an offline block,
 * and each block is sorted by ascending guid. Add and Del keep the combined list and the two block
 * lists in step, then recompute the page count. UpdateShowItems copies the current page into the
 * fixed item slots, and CheckRollColor enables the page buttons only when paging in that direction
 * is possible.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIFriendLists : MonoBehaviour
{
    public GameObject FriendBroadObj;
    private UISprite m_sprRollUp;
    private UISprite m_sprRollNext;

    private int m_OnlineCnt;
    /// <summary>
    /// Invariant: this list always equals onlinefriendlist followed by offlinefriendlist. Del
    /// relies on this to tell which block an index belongs to.
    /// </summary>
    private List<UIFriend> friendlists = new List<UIFriend>();
    public List<UIFriend> onlinefriendlist = new List<UIFriend>();
    public List<UIFriend> offlinefriendlist = new List<UIFriend>();
    private UILabel m_lblPage;

    private int m_iCurPageNum = 1;
    private int m_iPageTotalNum = 1;
    /// <summary>
    /// Page size. It is also the number of item slots looked up in Awake.
    /// </summary>
    private int m_iItemNum = 4;
    List<FriendLink> m_ObjList = new List<FriendLink>();

    void Awake()
    {
        m_sprRollUp = transform.FindChild("Button(up)/Background") ? transform.FindChild("Button(up)/Background").GetComponent<UISprite>() : null;
        m_sprRollNext = transform.FindChild("Button(down)/Background") ? transform.FindChild("Button(down)/Background").GetComponent<UISprite>() : null;
        m_lblPage = transform.FindChild("Label(page)") ? transform.FindChild("Label(page)").GetComponent<UILabel>() : null;

        // Looks up slots item0 to item3 under "Item". Missing slots are skipped, so m_ObjList can
        // be shorter than m_iItemNum.
        for (int i = 0; i < m_iItemNum; i++)
        {
            FriendLink jb = transform.FindChild("Item/item" + i) ? transform.FindChild("Item/item" + i).GetComponent<FriendLink>() : null;
            if (jb != null)
            {
                m_ObjList.Add(jb);
            }
        }
        // Sends SetLabel with the game font to the parent and all of its children. Objects that do
        // not handle SetLabel are skipped.
        transform.parent.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    public void Add(FrdBlkInfo frdblkinfo)
    {
        if (frdblkinfo == null)
            return;

        // A friend whose role name is already listed is ignored.
        foreach (UIFriend frd in friendlists)
        {
            if (frd.rolename == frdblkinfo.objname)
                return;
        }
        UIFriend tmpfrd = new UIFriend();
        tmpfrd.Copy(frdblkinfo);

        int index = 0;
        index = FindIndexOfFrd(tmpfrd);
        // An entry with the same guid is not inserted again. Only a change in online state is
        // passed on to UpdateData.
        if (index >= 0)
        {
            if (tmpfrd.online != friendlists[index].online)
            {
                UpdateData(frdblkinfo);
            }
        }
        else
        {
            if (!tmpfrd.online)
            {
                int tmp = FindPosOfFrdList(offlinefriendlist, tmpfrd);
                offlinefriendlist.Insert(tmp, tmpfrd);
                // The offline position is shifted by the online count to keep the block order.
                // Example: with 3 friends online, offline position 1 becomes index 4 in
                // friendlists.
                friendlists.Insert(tmp + onlinefriendlist.Count, tmpfrd);
            }
            else
            {
                m_OnlineCnt++;
                int tmp = FindPosOfFrdList(onlinefriendlist, tmpfrd);
                onlinefriendlist.Insert(tmp, tmpfrd);
                // The online block comes first, so its position is also the index in the combined
                // list.
                friendlists.Insert(tmp, tmpfrd);
            }
        }

        if (friendlists.Count == 0)
        {
            m_iPageTotalNum = 1;
        }
        else
        {
            // Rounds up. For example, 9 friends at 4 per page give 3 pages, and 8 friends give 2.
            m_iPageTotalNum = (friendlists.Count % m_iItemNum == 0 ? friendlists.Count / m_iItemNum : friendlists.Count / m_iItemNum + 1);
        }
        CheckRollColor();
        // Slots are refreshed only while the object is active. OnEnable refreshes them when it is
        // shown again.
        if (gameObject.active)
            UpdateShowItems();
    }
    int FindIndexOfFrd(UIFriend frd)
    {
        for (int i = 0; i < friendlists.Count; i++)
        {  
            if (frd.m_frdblkinfo.guid == friendlists[i].m_frdblkinfo.guid)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Returns the index of the first entry with a larger guid, so an equal guid goes after the
    /// existing entries. If there is none, the new entry goes at the end.
    /// </summary>
    int FindPosOfFrdList(List<UIFriend> list, UIFriend frd)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].m_frdblkinfo.guid > frd.m_frdblkinfo.guid)
                return i;
        }
        return list.Count;
    }

    public void Del(FrdBlkInfo frdblkinfo)
    {
        if (frdblkinfo == null)
            return;

        // This placeholder is never in the list, so IndexOf returns -1 when no name matches.
        UIFriend frd = new UIFriend();
        foreach (UIFriend tmpfrd in friendlists)
        {
            if (tmpfrd.rolename == frdblkinfo.objname)
            {
                frd = tmpfrd;
                break;
            }
        }

        int index = friendlists.IndexOf(frd);
        if (index >= 0)
        {
            // Indexes inside the online block remove from onlinefriendlist. Other indexes are
            // shifted back by the online count before removing from the offline list.
            if (index <= onlinefriendlist.Count - 1)
                onlinefriendlist.RemoveAt(index);
            else
                offlinefriendlist.RemoveAt(index - onlinefriendlist.Count);
            friendlists.RemoveAt(index);
        }

        if (friendlists.Count == 0)
        {
            m_iPageTotalNum = 1;
        }
        else
        {
            m_iPageTotalNum = (friendlists.Count % m_iItemNum == 0 ? friendlists.Count / m_iItemNum : friendlists.Count / m_iItemNum + 1);
        }
        // Clamps the current page after the list shrinks. For example, on page 3 of 3, dropping
        // from 9 friends to 8 moves the view to page 2.
        if (m_iCurPageNum > m_iPageTotalNum)
        {
            m_iCurPageNum = m_iPageTotalNum;
        }

        CheckRollColor();
        UpdateShowItems();
    }


    public void Roll(int dir)
    {
        // Direction 0 pages back, and any other value pages forward. Both are clamped to the range
        // 1 to m_iPageTotalNum.
        if (dir == 0)
            m_iCurPageNum = (m_iCurPageNum > 1 ? m_iCurPageNum - 1 : 1);
        else
            m_iCurPageNum = (m_iCurPageNum < m_iPageTotalNum ? m_iCurPageNum + 1 : m_iPageTotalNum);
        UpdateShowItems();

        CheckRollColor();
    }
    void UpdateShowItems()
    {
        // Index of the first friend on the current page. For example, page 2 starts at index 4.
        // Slot i shows friend idx + i while one exists, and slots after that are cleared and
        // hidden.
        int idx = (m_iCurPageNum - 1) * m_iItemNum;
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            if (i < friendlists.Count - idx)
            {
                m_ObjList[i].gameObject.SetActiveRecursively(true);
                m_ObjList[i].frdblkinfo = friendlists[i + idx].m_frdblkinfo;
                m_ObjList[i].SetValues();
            }
            else
            {
                m_ObjList[i].Clear();
                m_ObjList[i].gameObject.SetActiveRecursively(false);
            }
        }
        m_lblPage.text = m_iCurPageNum + "/" + m_iPageTotalNum;
    }
    void CheckRollColor()
    {
        if (m_iCurPageNum == 1)
        {
            m_sprRollUp.color = Color.gray;
            // Disables the collider on the button object itself, so a grayed-out button ignores
            // clicks. With a single page, both buttons are disabled.
            m_sprRollUp.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollUp.color = Color.white;
            m_sprRollUp.transform.parent.collider.enabled = true;
        }

        if (m_iCurPageNum == m_iPageTotalNum)
        {
            m_sprRollNext.color = Color.gray;
            m_sprRollNext.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollNext.color = Color.white;
            m_sprRollNext.transform.parent.collider.enabled = true;
        }
    }

    public void UpdateData(FrdBlkInfo frdblkinfo)
    {
        if (frdblkinfo != null)
        {
            UIFriend frd = new UIFriend();
            foreach (UIFriend tmpfrd in friendlists)
            {
                // If several entries share the name, the last one is used.
                if (tmpfrd.rolename == frdblkinfo.objname)
                    frd = tmpfrd;
            }
            int index = friendlists.IndexOf(frd);
            if (index >= 0)
            {
                // Removing and re-adding the entry sorts it into the block that matches its new
                // online state.
                Del(frdblkinfo);
                Add(frdblkinfo);
            }
        }
    }

    void OnEnable()
    {
        // Every time the list is shown, it starts again at page 1.
        m_iCurPageNum = 1;
        UpdateShowItems();
        CheckRollColor();
    }

    public void Clear()
    {
        // Empties the data and resets the online count. The page counters and visible slots stay
        // as they are until the next Add, Del or OnEnable.
        friendlists.Clear();
        onlinefriendlist.Clear();
        offlinefriendlist.Clear();
        m_OnlineCnt = 0;
    }
}
