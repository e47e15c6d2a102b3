using UnityEngine;

/// <summary>
/// Reply panel for a friend request (回复): shows frdData.currequestname, the player being
/// answered, and accepts or rejects the request through its buttons (UIButtonMessage, OnAccept /
/// OnReject / OnClose). An answered request leaves the request list and the quick-add panel.
/// </summary>
public class FriendHuiFu : MonoBehaviour
{
    public UILabel m_NameLabel;

    public void ShowHuiFuPlane(bool isShow)
    {
        gameObject.SetActiveRecursively(isShow);
        if (isShow)
        {
            m_NameLabel.text = FriendManager.Get().frdData.currequestname;
        }
        else
        {
            FriendManager.Get().frdData.currequestname = string.Empty;
        }
    }

    void OnAccept()
    {
        string rolename = FriendManager.Get().frdData.currequestname;
        FriendManager.Get().frdBroad.AcceptAddMsg(rolename);
        Answered(rolename);
    }

    void OnReject()
    {
        string rolename = FriendManager.Get().frdData.currequestname;
        FriendManager.Get().frdBroad.RejectAddMsg(rolename);
        Answered(rolename);
    }

    void OnClose()
    {
        ShowHuiFuPlane(false);
    }

    void Answered(string rolename)
    {
        FriendData frdData = FriendManager.Get().frdData;
        for (int i = 0; i < frdData.requestList.Count; i++)
        {
            if (frdData.requestList[i].rolename == rolename)
            {
                frdData.requestList.RemoveAt(i);
                break;
            }
        }
        FriendManager.Get().frdBroad.fastAddFriend.RemoveFastFriend(rolename);
        ShowHuiFuPlane(false);
        MainManager.Get().SetYouBut();
    }
}
