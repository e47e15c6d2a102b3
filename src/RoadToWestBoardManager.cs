using UnityEngine;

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
}
