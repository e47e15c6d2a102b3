/*
 * Registers the download progress board with ResourceUpdateBoardManager in Awake, which Unity runs
 * before any Start. If the Texture(ditu) child has a UITexture, it shows GameClient.m_texture
 * there, stretched to 1400 by 640.
 */
using UnityEngine;

public class ResourceUpdateBoard : MonoBehaviour
{
    public UILabel m_FilePercent;
    public UIFilledSprite m_ProgressBar;
    public UILabel m_FileSize;
    public UISprite m_RunBoy;
    public UILabel m_DownloadSpeed;
    public Transform downloadTS;
    UITexture m_BgTexture;
    // Use this for initialization
    void Awake()
    {
        ResourceUpdateBoardManager.Get().m_board = this;
        
        m_BgTexture = transform.FindChild("Texture(ditu)").GetComponent<UITexture>();
        if (m_BgTexture != null)
        {
            m_BgTexture.mainTexture = (Texture)GameClient.m_texture;
            m_BgTexture.transform.localScale = new Vector3(1400, 640, 1);
        }
    }
}
