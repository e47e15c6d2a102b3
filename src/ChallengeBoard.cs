using UnityEngine;

/// <summary>
/// The DouFaChang page of the GodRegion hub: challenge a named player, or the whole server. The
/// challenge requests are sent from here for every screen that challenges (the player view, the
/// challenge-server item).
/// </summary>
public class ChallengeBoard : MonoBehaviour
{
    void Start()
    {
        ChallengeManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(ChallengeManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        GodRegionManager.Get().SetParent(transform, new Vector3(), ChallengeManager.Get());
        if (!GodRegionManager.Get().m_isOpen)
        {
            ChallengeManager.Get().Show(false);
        }
    }

    /// <summary>
    /// Asks the server for a challenge: type 1 against the player of that guid or name, type 0
    /// against the whole server.
    /// </summary>
    public static void ApplyChallenge(byte type, long guid, string name)
    {
        SendApplyChallengeMsg msg = new SendApplyChallengeMsg();
        msg.m_type = type;
        msg.m_Guid = guid;
        msg.m_Name = name;
        msg.Send();
    }

    /// <summary>
    /// Challenges the whole server; the server announces it to every player.
    /// </summary>
    public static void ChallengeServer()
    {
        ApplyChallenge(0, 0L, string.Empty);
    }

    // Buttons of the page.
    void DingXiang()
    {
        ChallengeSingleManager.Get().ShowDingXiang(true);
    }

    void Server()
    {
        ChallengeServer();
    }
}
