/*
 * Opens and closes the exchange board, loading its asset on the first Show and calling the board's
 * Init on each open before activating it.
 */
using UnityEngine;

public class ExchangeManager : UIBase {

    private static ExchangeManager m_Instance;

    public ExchangeBroad m_ExchangeBroad;

    public static ExchangeManager Get()
    {
        if(m_Instance == null)
        {
            m_Instance = new ExchangeManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name      = "ExchangeManager";  
        m_SrcName   = "ExchangeBroad";  
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }        

        if (m_ExchangeBroad != null)
        {
            if (isShow)//界面打开的时候
            {
                m_ExchangeBroad.Init();//进行界面的初始化工作
            }
            // On close, the board is only deactivated, with no call to Init.
            m_ExchangeBroad.gameObject.SetActiveRecursively(isShow);
        }
    }
}
