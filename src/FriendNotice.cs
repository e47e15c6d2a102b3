using UnityEngine;

/// <summary>
/// A confirmation notice of the friends board. FriendBroad clones one from its NoticeObj for each
/// question (a NoticeType about m_dealName) and keeps the clones in noticeObjList. Its buttons
/// (UIButtonMessage, OnOk / OnCancel) answer it, and either answer removes the clone.
/// </summary>
public class FriendNotice : MonoBehaviour
{
    public string m_dealName = string.Empty;
    public NoticeType m_noticeType = NoticeType.DELETEFRIEND;
    public UILabel m_contextLabel;

    void OnOk()
    {
        FriendBroad frdBroad = FriendManager.Get().frdBroad;
        if (frdBroad != null)
        {
            switch (m_noticeType)
            {
                case NoticeType.DELETEFRIEND:
                    frdBroad.DelFriendYes(m_dealName);
                    break;
            }
        }
        CloseNotice();
    }

    void OnCancel()
    {
        CloseNotice();
    }

    /// <summary>
    /// A clone is destroyed; the NoticeObj it was cloned from is only hidden.
    /// </summary>
    void CloseNotice()
    {
        FriendBroad frdBroad = FriendManager.Get().frdBroad;
        if (frdBroad != null && frdBroad.noticeObjList.Remove(gameObject))
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
