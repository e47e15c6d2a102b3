/*
 * Tracks a seven-day award flag and shows its board. m_iFlag holds one bit per day, with day n in
 * bit n-1. Show requests the board asset once through EUI; until m_board is set, only that request
 * happens, and later shows activate the board and call Reset.
 */
using UnityEngine;

public class LeiJiLoginManager : UIBase
{
    #region 固定成员
    public LeiJiLoginBoard m_board;
    static LeiJiLoginManager m_Manager = null;

    public int m_iFlag;
    public int m_iLastDate;
    #endregion

    #region 固定方法
    public static LeiJiLoginManager Get()
    {
        if( null == m_Manager )
        {
            m_Manager = new LeiJiLoginManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "LeiJiLoginManager";
        m_SrcName = "LeiJiLoginBoard";
    }

    public override void Clear()
    {
        // Clearing resets the flag, so IsGetAllAward reports false until bits are set again.
        m_iFlag = 0;
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if(m_board != null)
        {
            m_board.gameObject.SetActiveRecursively(isShow);
            if(isShow)
            {
                m_board.Reset();
            }
        }
    }

    #endregion

    #region 自定义成员
    #endregion

    #region 自定义方法
    public void Refresh()
    {
        if (m_board != null)
        {
            m_board.Refresh();
        }
    }

    public void SetTime()
    {
        // Only an active board gets its time refreshed.
        if (m_board != null && m_board.gameObject.active == true)
        {
            m_board.SetTime();
        }
    }

    /// <summary>
    /// True only when bits 0 to 6 are all set, e.g. 127 gives true and 63 gives false because day
    /// 7's bit is clear; higher bits are ignored.
    /// </summary>
    public bool IsGetAllAward()
    {
        for (int i = 1; i <= 7; i++)
        {
            int flag = m_iFlag & 1 << i - 1;
            if (flag == 0)
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region UI组件
    #endregion

    #region UI及UI调用
    #endregion
}
