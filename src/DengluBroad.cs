using UnityEngine;

/// <summary>
/// The login reward board: the daily reward page (m_qdb) and the soul training page (m_sjb), one
/// shown at a time. The soul page opens when the server answers SeReNM_SOUL_COUNT with the level
/// and lingqi in item list 7.
/// </summary>
public class DengluBroad : MonoBehaviour
{
    public QiandaoBroad m_qdb;
    public ShenjiangyangchengBroad m_sjb;

    void Start()
    {
        DengluManager.Get().mbd = this;
        GameUI.Get().m_GameList.Add(DengluManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        SetQiandao();
    }

    /// <summary>
    /// Shows the daily reward page, refreshed from item list 6.
    /// </summary>
    public void SetQiandao()
    {
        m_sjb.gameObject.SetActiveRecursively(false);
        m_qdb.gameObject.SetActiveRecursively(true);
        m_qdb.Refresh();
    }

    /// <summary>
    /// Shows the soul training page, refreshed from item list 7.
    /// </summary>
    public void OpenShenjiang()
    {
        m_qdb.gameObject.SetActiveRecursively(false);
        m_sjb.gameObject.SetActiveRecursively(true);
        m_sjb.Refresh();
    }

    /// <summary>
    /// The player has no divine general to train: the soul page stays hidden.
    /// </summary>
    public void Noshenjiang()
    {
        m_sjb.gameObject.SetActiveRecursively(false);
    }

    // Tab buttons.
    void Qiandao()
    {
        SetQiandao();
    }

    void Shenjiang()
    {
        m_sjb.SendSoulMSG(0);
    }

    void Close()
    {
        DengluManager.Get().Show(false);
    }
}
