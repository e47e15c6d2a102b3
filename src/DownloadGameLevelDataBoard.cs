using UnityEngine;

/// <summary>
/// Prompt offering the level data download. Its manager binds the labels and buttons in initBoard,
/// after the board has linked itself here in Awake.
/// </summary>
public class DownloadGameLevelDataBoard : MonoBehaviour
{
    public GameObject contentLabel;
    public GameObject wifiTipLabel;
    public GameObject downloadLevelButton;
    public GameObject close;

    void Awake()
    {
        DownloadGameLevelDataBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(DownloadGameLevelDataBoardManager.Get());
    }
}
