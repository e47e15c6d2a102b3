using UnityEngine;

/// <summary>
/// Chat bubble of the minimised chat window (BubbleButtonObj): the friends whose private messages
/// came while their chat was not open are kept in frdData.MinBubbleChatList, oldest first. It shows
/// while that list is not empty, with the count; a click opens the chat with the oldest one.
/// </summary>
public class MinBubbleButton : MonoBehaviour
{
    public UILabel m_CountLabel;

    public void ShowBubble(bool isShow, FrdBlkInfo frdinfo)
    {
        FriendData frdData = FriendManager.Get().frdData;
        if (frdinfo != null)
        {
            // One entry per friend, however many messages came.
            foreach (FrdBlkInfo info in frdData.MinBubbleChatList)
            {
                if (info.objname == frdinfo.objname)
                {
                    Refresh(isShow);
                    return;
                }
            }
            frdData.MinBubbleChatList.Add(frdinfo);
        }
        Refresh(isShow);
    }

    public void RemoveMsg(string rolename)
    {
        FriendData frdData = FriendManager.Get().frdData;
        for (int i = frdData.MinBubbleChatList.Count - 1; i >= 0; i--)
        {
            if (frdData.MinBubbleChatList[i].objname == rolename)
            {
                frdData.MinBubbleChatList.RemoveAt(i);
            }
        }
        Refresh(true);
    }

    void Refresh(bool isShow)
    {
        int count = FriendManager.Get().frdData.MinBubbleChatList.Count;
        gameObject.SetActiveRecursively(isShow && count > 0);
        if (m_CountLabel != null)
        {
            m_CountLabel.text = count.ToString();
        }
    }

    void OnClick()
    {
        FriendBroad frdBroad = FriendManager.Get().frdBroad;
        FriendData frdData = FriendManager.Get().frdData;
        if (frdBroad != null && frdData.MinBubbleChatList.Count > 0)
        {
            frdBroad.OpenChatWindow(frdData.MinBubbleChatList[0]);
            FriendManager.Get().PrioritySet(true);
        }
    }
}
