using UnityEngine;

/// <summary>
/// The friends board's small "requests" button (YouButtonObj): shown while friend requests are
/// waiting; a click lists them in the quick-add panel.
/// </summary>
public class MinYouButton : MonoBehaviour
{
    public void ShowYouBut(bool isShow)
    {
        gameObject.SetActiveRecursively(isShow && FriendManager.Get().frdData.requestList.Count > 0);
    }

    void OnClick()
    {
        if (FriendManager.Get().frdBroad != null)
        {
            ShowYouBut(false);
            FriendManager.Get().frdBroad.OpenRequestUI();
        }
    }
}
