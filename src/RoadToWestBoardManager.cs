using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager of the road-to-the-west (series login) board. The HUD entry asks the server for the
/// series-login state (SendREQUESTSERIESLOGINSTATE) and sets clickToShow, so that the answer opens
/// the board; the entry stays on the HUD while the series is not done.
/// </summary>
public class RoadToWestBoardManager : UIBase
{
    static RoadToWestBoardManager m_Manager = null;
    /// <summary>
    /// True from the player's tap on the entry until the board it asked for is shown.
    /// </summary>
    public static bool clickToShow = false;
    public RoadToWestBoard m_Board;
    /// <summary>
    /// Every day's reward of the series has been taken.
    /// </summary>
    public bool m_bAllTaken = false;
    /// <summary>
    /// The days logged in a row, each day's prize taken, and each day's prizes (item id, count).
    /// </summary>
    public int m_LoginDays = 0;
    public List<bool> m_Taken = new List<bool>();
    public List<List<int[]>> m_Prizes = new List<List<int[]>>();

    public RoadToWestBoardManager()
    {

    }

    public static RoadToWestBoardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RoadToWestBoardManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RoadToWestBoardManager";
        m_SrcName = "RoadToWestBoard";
    }

    /// <summary>
    /// True while some day's reward of the series is still to be taken.
    /// </summary>
    public bool UnDone()
    {
        return !m_bAllTaken;
    }

    public override void Show(bool isShow)
    {
        if (!m_is_SendLoad && isShow)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, InitBoard);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                Refresh();
            }
        }
    }

    void InitBoard(bool value)
    {
        foreach (UISprite sp in m_Board.mCommon.GetComponentsInChildren<UISprite>())
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
        }
        Refresh();
    }

    /// <summary>
    /// The state came: the HUD entry stays while a prize is to be taken; the board opens when the
    /// player's tap asked for it, or shows the new state.
    /// </summary>
    public void RecvState()
    {
        m_bAllTaken = !m_Taken.Contains(false);
        MainManager.Get().SetManManXiXingLuBut();
        if (clickToShow)
        {
            clickToShow = false;
            Show(true);
        }
        else if (m_Board != null && m_Board.gameObject.active)
        {
            Refresh();
        }
    }

    // The first day whose prize is not taken (the last day when all are).
    int CurrentDay()
    {
        int day = m_Taken.IndexOf(false);
        return day < 0 ? m_Taken.Count - 1 : day;
    }

    void Refresh()
    {
        if (m_Board == null || m_Taken.Count == 0)
        {
            return;
        }
        int day = CurrentDay();
        m_Board.mCurrentDay.GetComponent<UILabel>().text = (day + 1).ToString();
        bool reached = day < m_LoginDays;
        m_Board.mCondition.gameObject.SetActiveRecursively(!reached);
        m_Board.mCondition.GetComponent<UILabel>().text = m_LoginDays + "/" + (day + 1);
        m_Board.mTaken.gameObject.SetActiveRecursively(m_Taken[day]);
        m_Board.mDayButton.gameObject.SetActiveRecursively(!m_Taken[day]);
        BagItemBroad[] cells = m_Board.mItem.GetComponentsInChildren<BagItemBroad>();
        for (int i = 0; i < cells.Length; i++)
        {
            if (i < m_Prizes[day].Count)
            {
                cells[i].m_Item = Item.GetItem(m_Prizes[day][i][0]);
                cells[i].m_Item.attribute_normal.count = m_Prizes[day][i][1];
                cells[i].Refresh(cells[i].m_Item);
            }
            else
            {
                cells[i].clear();
            }
        }
    }

    /// <summary>
    /// The day's prize is taken once the day is reached.
    /// </summary>
    public void Take()
    {
        int day = CurrentDay();
        if (day >= m_LoginDays)
        {
            ScreenFlowWordMgr.Get().Add(12568);
            return;
        }
        SendGETSERIESLOGINAWARD msg = new SendGETSERIESLOGINAWARD();
        msg.m_Day = (byte)(day + 1);
        msg.Send();
    }
}
