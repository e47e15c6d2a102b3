/// <summary>
/// Handles invitations to the LunHuiShiLian team instance. It shares the same LunHuiShiLianData
/// object as LunHuiShiLianManager, so invites stored here are visible there. NewInviteInfo keeps at
/// most the two latest invites and refreshes the main buttons. ShowInvite moves one invite into
/// m_curInviteInfo and opens the board. AcceptInvite either asks for the level data download or
/// sends the accept message, and closes the board in both cases.
/// </summary>
public class LunHuiShiLianInviteManager : UIBase
{
    static LunHuiShiLianInviteManager m_Manager;

    public LunHuiShiLianInviteBoard m_Board; //界面
    public LunHuiShiLianData m_Data;

    //单例构造函数
    public LunHuiShiLianInviteManager() { }

    //获取实例
    public static LunHuiShiLianInviteManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new LunHuiShiLianInviteManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    //初始化
    public override void Init()
    {
        m_Name = "LunHuiShiLianInviteManager";
        m_SrcName = "LunHuiShiLianInviteBoard";

        // Calling LunHuiShiLianManager.Get here creates and initialises that manager first if
        // needed, so m_Data is never null after Init.
        m_Data = LunHuiShiLianManager.Get().m_Data;
    }

    //显示界面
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

            if (isShow)
            {
                m_Board.InitUI();
            }
        }
    }

    //有新邀请
    public void NewInviteInfo(LHSLInviteInfo info)
    {
        m_Data.m_InviteList.Add(info);
        //只显示最近的2条邀请
        if (m_Data.m_InviteList.Count > 2)
        {
            // The oldest invite sits at index 0. For example, a third invite after A and B leaves
            // B and the new one.
            m_Data.m_InviteList.RemoveAt(0);
        }
        //刷新
        MainManager.Get().SetLunButs();
    }

    //展示邀请界面
    public void ShowInvite(int index)
    {
        // An out-of-range index does nothing. A valid one removes that invite from the list, so it
        // cannot be opened twice.
        if (m_Data.m_InviteList.Count > index)
        {
            m_Data.m_curInviteInfo = m_Data.m_InviteList[index];
            m_Data.m_InviteList.RemoveAt(index);
            Show(true);
        }
    }

    //接受邀请
    public void AcceptInvite()
    {
        if (m_Data.m_curInviteInfo != null)
        {
            // The download board is shown only when the map is not packed and the DownloadComplete
            // preference is still 0; otherwise the accept is sent.
            if (!GameMain.m_sGameMain.isPackedLevel(m_Data.m_curInviteInfo.iTeamWorkMapId) &&
                UnityEngine.PlayerPrefs.GetInt("DownloadComplete", 0) == 0)
            {
                // 请先下载游戏必须数据！
                DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
                DownloadGameLevelDataBoardManager.Get().Show(true);
            }
            else
            {
                new SendLHSLAcceptInviteMsg()
                {
                    iTeamWorkMapId = m_Data.m_curInviteInfo.iTeamWorkMapId,
                    strInviterName = m_Data.m_curInviteInfo.strInviterName
                }.Send();
            }

            Show(false);
        }
    }
}
