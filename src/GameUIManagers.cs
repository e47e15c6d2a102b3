using UnityEngine;

/// <summary>
/// The managers that GameUI starts and updates itself: those no board adds to m_GameList, and
/// those whose Get() does not call their Init.
/// </summary>
public partial class GameUI
{
    partial void PreInitManagers()
    {
        // Its Get() is null until an instance is initialised; Lanch shows the board.
        new ResourceUpdateBoardManager().Init();
        ResourceUpdateBoardManager.Get().Lanch();
    }

    partial void InitManagers()
    {
        UIBase[] managers =
        {
            AfficheManager.Get(), BloodBarBoardManager.Get(), ChatManager.Get(), CreateRoleManager.Get(),
            DownLoadObbManager.Get(), EquipManager.Get(), EverydayQianDaoManager.Get(), FaBaoSelectManager.Get(),
            FriendManager.Get(), GameInitManager.Get(), GeneralManager.Get(), JingJiPartner_EnemyManager.Get(),
            LiXiangJinJiDiRenManager.Get(), LoadManager.Get(), LoopTaskManager.Get(), MainManager.Get(), MapManager.Get(),
            MapTipsManager.Get(), MiniMapManager.Get(), MusterManager.Get(), NPCDialogManager.Get(),
            NewComerGuideManager.Get(), NewComerHelperManager.Get(), NewTrainManager.Get(), ObbTishiManager.Get(),
            ObjectManager.Get(), OnLineAwardManager.Get(), OtherDetailManager.Get(), Popbox2Manager.Get(),
            RewardManager.Get(), RideManager.Get(), StepData.ItemIntensifyManager.Get(), StickManager.Get(), WishPoolManager.Get(),
            ZhuceManager.Get(),
        };
        foreach (UIBase ui in managers)
        {
            ui.Init();
        }
    }

    partial void UpdateManagers()
    {
        DiedReliveManager.Get().Update();
        FirstOpenManager.Get().Update();
        MainManager.Get().Update();
        MiniMapManager.Get().Update();
        if (ResourceUpdateBoardManager.Get() != null) ResourceUpdateBoardManager.Get().Update();
    }

    partial void EnterSceneManagers()
    {
        CreateRoleManager.Get().EnterScene();
        MiniMapManager.Get().OnEnterScene();
    }

    partial void LeaveSceneManagers()
    {
        MiniMapManager.Get().ClearMiniMap();
    }

    partial void ClearManagers()
    {
        ReconnectResetUI.Get().Reset();
    }
}
