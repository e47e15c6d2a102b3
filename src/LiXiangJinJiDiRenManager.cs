/*
 * Opens its board through a lazily created single instance. The first Show asks EUI to load the
 * board asset, and once mbd has been set each Show toggles it; showing also calls Reset and places
 * the board at a fixed local position.
 */
using UnityEngine;

public class LiXiangJinJiDiRenManager : UIBase
{
    #region 固定成员

    static LiXiangJinJiDiRenManager m_Manager = null;

    public LiXiangJinJiDiRenBoard mbd;
    public DataRole m_data;

    #endregion

    #region 固定方法
    public static LiXiangJinJiDiRenManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new LiXiangJinJiDiRenManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "LiXiangJinJiDiRenManager";
        m_SrcName = "LiXiangJinJiDiRenBoard";
    }
    public override void Show(bool isShow)
    {
        // m_is_SendLoad makes the load request happen only once, even if Show is called again
        // before the board arrives.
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
                mbd.transform.localPosition = new Vector3(319.5f, 240.5f, 0);
            }
        }
    }
    #endregion

    #region 自定义成员
    #endregion

    #region 自定义方法
    #endregion

    #region UI组件
    #endregion

    #region UI及UI调用

    #endregion
}
