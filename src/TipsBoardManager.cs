using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton manager for the tips board: short notices (welcome, level up, new or finished task,
/// walking to the transport) shown one at a time. A tip given a time is shown for that many
/// seconds and then the next one follows; a tip without a time stays until DeleteTip. The board
/// is shown while a tip is up and hidden when none is left.
/// </summary>
public class TipsBoardManager : UIBase
{
    static TipsBoardManager m_Manager = null;
    public TipsBoard m_Board;

    // The waiting tips and their times in seconds (0: until DeleteTip); index 0 is the tip on show
    // while m_bShowing is set.
    List<string> m_TipList = new List<string>();
    List<int> m_TimeList = new List<int>();
    bool m_bShowing = false;
    // Whether the tip at index 0 is on the board yet (the board may still be loading), and since
    // when.
    bool m_bOnBoard = false;
    float m_fShowTime = 0f;

    public TipsBoardManager()
    { }

    public static TipsBoardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new TipsBoardManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "TipsBoardManager";
        m_SrcName = "TipsBoard";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// Queues a tip behind the ones waiting; it is shown at once when none is up.
    /// </summary>
    public void addTips(string text, int time = 0)
    {
        m_TipList.Add(text);
        m_TimeList.Add(time);
        if (!m_bShowing)
        {
            ShowFirst();
        }
    }

    /// <summary>
    /// Shows a tip at once, in place of the one on show; the waiting ones follow it.
    /// </summary>
    public void assertTips(string text, int time)
    {
        if (m_bShowing)
        {
            m_TipList.RemoveAt(0);
            m_TimeList.RemoveAt(0);
        }
        m_TipList.Insert(0, text);
        m_TimeList.Insert(0, time);
        ShowFirst();
    }

    /// <summary>
    /// Takes away the tip on show and the waiting ones, and hides the board.
    /// </summary>
    public void DeleteTip()
    {
        m_TipList.Clear();
        m_TimeList.Clear();
        m_bShowing = false;
        m_bOnBoard = false;
        if (m_Board != null)
        {
            Show(false);
        }
    }

    /// <summary>
    /// Runs every frame once the board has added this manager to GameUI.m_GameList: puts a tip on
    /// the board when it arrives, moves on when a timed tip has had its time, and keeps the board
    /// hidden while there is no tip.
    /// </summary>
    public override void Update()
    {
        if (m_Board == null)
        {
            return;
        }

        if (!m_bShowing)
        {
            if (m_Board.gameObject.active)
            {
                Show(false);
            }
            return;
        }

        if (!m_bOnBoard)
        {
            PutOnBoard();
        }
        else if (m_TimeList[0] > 0 && Time.time - m_fShowTime >= m_TimeList[0])
        {
            m_TipList.RemoveAt(0);
            m_TimeList.RemoveAt(0);
            if (m_TipList.Count > 0)
            {
                ShowFirst();
            }
            else
            {
                m_bShowing = false;
                m_bOnBoard = false;
                Show(false);
            }
        }
    }

    void ShowFirst()
    {
        m_bShowing = true;
        m_bOnBoard = false;
        // Loads the board the first time; the tip goes on it as soon as it is there.
        Show(true);
        PutOnBoard();
    }

    // The text goes on the label of the board's tips object (a UILabel on it or below it), and the
    // tip's time starts now.
    void PutOnBoard()
    {
        if (m_Board == null)
        {
            return;
        }

        if (!m_Board.gameObject.active)
        {
            Show(true);
        }
        UILabel label = m_Board.tips.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = m_TipList[0];
        }
        m_fShowTime = Time.time;
        m_bOnBoard = true;
    }
}
