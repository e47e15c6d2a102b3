using UnityEngine;

/// <summary>
/// Manager of the login reward board (DengluBroad): the daily login reward (QiandaoBroad) and the
/// divine-general soul training (ShenjiangyangchengBroad). The server's SeReNM_LOGIN_REWARD code
/// is kept in errcode: 0 a reward is waiting (the board opens on it), 1 just taken, 2 already
/// taken today.
/// </summary>
public class DengluManager : UIBase
{
    static DengluManager m_Manager = null;
    public DengluBroad mbd = null;
    private byte m_errcode;

    public DengluManager()
    {

    }

    public static DengluManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DengluManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DengluManager";
        m_SrcName = "DengluBroad";
    }

    public byte errcode
    {
        set
        {
            m_errcode = value;
            // The items of the waiting reward are in item list 6 by now; the board shows them.
            if (value == 0)
            {
                Show(true);
            }
        }
        get { return m_errcode; }
    }

    /// <summary>
    /// The board is loaded once. Each later show opens it on the login reward, refreshed from item
    /// list 6.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                mbd.SetQiandao();
            }
        }
    }
}
