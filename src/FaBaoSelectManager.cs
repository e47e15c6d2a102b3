/*
 * Singleton manager for the FaBao select board. Show(bool) requests the board asset only once.
 * While the board exists, Show(bool) toggles it, refreshes it and sets its equip page on showing,
 * and blocks other input while it is visible. Show() toggles the current visibility.
 */
using UnityEngine;

public class FaBaoSelectManager : UIBase
{
    private static FaBaoSelectManager m_Manager = null;
    public FaBaoSelectBroad m_FaBaoSelectBroad = null;
    public int m_LeftHuoBanIndex = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    public static FaBaoSelectManager Get()
    {
        if ( m_Manager == null )
        {
            m_Manager = new FaBaoSelectManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "FaBaoSelectManager";
        m_SrcName = "FaBaoSelectBroad";
    }

    public override void Show( bool isShow )
    {
        m_isOpen = isShow;
        if ( m_is_SendLoad == false )
        {
            m_is_SendLoad = true;
            EUI.Get().Load( m_SrcName );
        }
        if ( m_FaBaoSelectBroad != null )
        {
            m_FaBaoSelectBroad.gameObject.SetActiveRecursively( isShow );
            if ( isShow )
            {
                m_FaBaoSelectBroad.UpdateShow();
                m_FaBaoSelectBroad.SetEquipPageId();
            }
            // Input blocking follows isShow, so hiding the board also lifts the block.
            ForbidOperate.Get().ForbidOtherOperate( m_FaBaoSelectBroad.gameObject, isShow, false );
        }
        if ( isShow == true )
        {
        }
    }
    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        // Before the board exists this always asks to show, which starts the load; after that it
        // flips the board's active state.
        if ( m_FaBaoSelectBroad == null )
        {
            Show( true );
        }
        else
        {
            bool flag = m_FaBaoSelectBroad.gameObject.active;
            Show( !flag );

        }
    }
    public override void Clear()
    {
        base.Clear();
        m_LeftHuoBanIndex = 0;
    }
}
