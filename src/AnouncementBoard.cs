/*
 * On Awake, registers the announcement board with AnouncementBoardManager, adds the manager to
 * GameUI's game list and calls CretaLabel on the Ok child.
 */
using UnityEngine;

public class AnouncementBoard : MonoBehaviour {
    public Transform m_OK = null;
    public Transform m_Text = null;
    // Use this for initialization
    void Awake()
    {
        AnouncementBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(AnouncementBoardManager.Get());

        MainManager.Get().CretaLabel("queding", 0.0f, 0.0f, transform.FindChild("Position/Self/Ok").gameObject, 50097, 24);
    }

}
