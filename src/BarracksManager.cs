using UnityEngine;

/// <summary>
/// The barracks (faction) choice: the server opens the panel (772), the player picks a race or a
/// random one and confirms, and the join result (774) sets the player's barracks.
/// </summary>
public class BarracksManager : UIBase
{
    static BarracksManager m_Manager;
    public BarracksBroad m_broad;

    public BarracksManager()
    {
    }

    public static BarracksManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BarracksManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BarracksManager";
        m_SrcName = "BarracksBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_broad != null)
        {
            m_broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_broad.ShowNotice(false, 0, string.Empty, false);
            }
        }
    }

    /// <summary>
    /// The name of a race (1 ren, 2 xian, 3 yao); empty for no barracks.
    /// </summary>
    public static string GetRaceNameById(int raceid)
    {
        return BarracksBut.GetBarracksNameById(raceid);
    }

    /// <summary>
    /// Message 772: the panel opens with the player's barracks selected (0, none yet, selects
    /// nothing).
    /// </summary>
    public void ShowPanel(int barracksId)
    {
        BarracksBroad.s_iSelectRaceID = barracksId > 0 ? barracksId : -1;
        BarracksBroad.s_IsRandom = false;
        Show(true);
    }

    public void SendJoinMsgToSer(byte raceid)
    {
        new SendJoinBarracksMsg
        {
            m_RaceID = raceid
        }.Send();
    }

    public void SendRandomMsg()
    {
        new SendJoinBarracksMsg
        {
            m_RaceID = 0
        }.Send();
    }

    /// <summary>
    /// Message 774 with success: the player belongs to the barracks now, and the panel closes.
    /// </summary>
    public void JoinBarracksSucceed(byte barracksId, int yuanbaoCnt)
    {
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBarracksId = barracksId;
        Show(false);
    }
}
