/*
 * Singleton controller for the arena challenge enemy board. Show records the open state, requests
 * the prefab by m_SrcName once, and once the board exists toggles it, calling Reset when it opens.
 * Get only constructs the instance, and m_SrcName is set only by Init, so Init has to run before
 * the first Show.
 */
using UnityEngine;

/**
 * 竞技挑战基本管理类
 * */

public class JingJiPartner_EnemyManager : UIBase
{

    static private JingJiPartner_EnemyManager m_Manager = null;

    public JingJiPartner_Enemy mbd;

    public JingJiPartner_EnemyManager()
    {

    }

    static public JingJiPartner_EnemyManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new JingJiPartner_EnemyManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "JingJiPartner_EnemyManager";
        m_SrcName = "JingJiPartner_Enemy";

    }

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
                mbd.Reset();

            }
        }
    }

}
