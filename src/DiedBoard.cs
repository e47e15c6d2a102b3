using UnityEngine;

/// <summary>
/// Death board: counts down the revive wait and offers revive in place, restart of the instance,
/// or return (to the door on sky and hell maps, to the main city elsewhere). Its buttons (Diedbut)
/// call it; it links itself to DiedReliveManager in Awake.
/// </summary>
public class DiedBoard : MonoBehaviour
{
    public UILabel m_TimeLabel;                 // 剩余等待时间，秒

    ETimer m_Timer = new ETimer();
    int m_TimeLeft = 0;

    void Awake()
    {
        DiedReliveManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(DiedReliveManager.Get());
    }

    // Shown for the first time, the board came after the manager's Show: it counts down from here.
    void Start()
    {
        Reset();
    }

    void Update()
    {
        if (m_TimeLeft > 0 && m_Timer.TimePass(1f))
        {
            m_TimeLeft--;
            ShowTime();
            if (m_TimeLeft == 0)
            {
                m_Timer.Stop();
            }
        }
    }

    /// <summary>
    /// Starts the countdown again from the map's revive time (milliseconds), each time the board
    /// is shown.
    /// </summary>
    public void Reset()
    {
        m_TimeLeft = GameMain.m_sGameMain.m_CurReliveTime / 1000;
        m_Timer.Start();
        ShowTime();
    }

    void ShowTime()
    {
        if (m_TimeLabel != null)
        {
            m_TimeLabel.text = m_TimeLeft.ToString();
        }
    }

    /// <summary>
    /// 原地复活: free while the revive item 2200025 is in the bag, one bound diamond otherwise, as
    /// DiedReliveManager counts it.
    /// </summary>
    public void FuHuo()
    {
        byte cost = 1;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[1].Count; i++)
        {
            if (((GameMain.m_sGameMain.m_Me.m_ItemList[1][i]) as Item).attribute_normal.itemNumber == 2200025L)
            {
                cost = 0;
                break;
            }
        }
        Relive(0, cost);
    }

    /// <summary>
    /// 重开副本: asks to enter the current instance again.
    /// </summary>
    public void ChongKaiFuBen()
    {
        GameMain.m_sGameMain.SendChangeSenceMsg(GameMain.m_sGameMain.m_CurSceneID);
    }

    /// <summary>
    /// Sky and hell maps: back to the map's door, the return point the server gives for revive
    /// type 1 there.
    /// </summary>
    public void GoBackDoor()
    {
        Relive(1, 0);
    }

    /// <summary>
    /// 回城: revive type 1, back at the main city's return point.
    /// </summary>
    public void GoBackZhuCheng()
    {
        Relive(1, 0);
    }

    void Relive(byte type, byte cost)
    {
        SendMeReliveMsg msg = new SendMeReliveMsg();
        msg.m_type = type;
        msg.m_Cost = cost;
        msg.Send();
    }
}
