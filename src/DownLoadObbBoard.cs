using UnityEngine;

/// <summary>
/// Progress screen of the expansion file (OBB) download. It is part of the launcher scene and
/// registers with its manager in Awake, before DownLoadObbManager.Lanch2 shows it.
/// </summary>
public class DownLoadObbBoard : MonoBehaviour
{
    public UILabel m_FilePercent;
    public UIFilledSprite m_ProgressBar;
    public UILabel m_FileSize;
    public UISprite m_RunBoy;
    public UILabel m_DownloadSpeed;
    public Transform downloadTS;

    void Awake()
    {
        DownLoadObbManager.Get().m_board = this;
    }
}
