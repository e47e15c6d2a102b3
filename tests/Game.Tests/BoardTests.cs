/*
 * Runs one theory case for each UIBase subclass in the assembly that holds UIBase, if that
 * subclass has a public static parameterless Get and is not listed in NoBoard. Each case starts
 * the game world, takes the manager from Get or makes and inits one, calls Show(true) and runs
 * frames until a clone of the board named by m_SrcName exists under the UI root. The player loop's
 * exception count is read before opening and compared afterwards, so any exception thrown while
 * the board loads or runs fails the case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BoardTests
{
    // Managers whose Show(true) opens no board of their own, and why.
    static readonly Dictionary<string, string> NoBoard = new Dictionary<string, string>
    {
        { "AutoDressManager", "opens only when the bag holds better equipment" },
        { "BubbleManager", "shows notices on other boards" },
        { "DownLoadObbManager", "its board belongs to the launcher, not to EUI" },
        { "FirstOpenManager", "names no board" },
        { "HaoLiSongBuTingManager", "switched off by the client config's uiswitch" },
        { "LeiChongBoardManager", "a page of VipAndLeiChongBoard" },
        { "LittleButManager", "its buttons are part of MainBroad" },
        { "LoadManager", "loads nothing" },
        { "MiniMapManager", "the per-scene board's name comes from the scene" },
        { "NewWanFaSimpleManager", "Show is empty" },
        { "ObbTishiManager", "shown by type through ShowByType" },
        { "RoadToWestBoardManager", "has no Show" },
        { "VipBoardManager", "a page of VipAndLeiChongBoard" },
        { "VipAndLeiChongBoardManager", "switched off by the client config's uiswitch" },
        { "NPCDialogManager", "opens for an NPC's talk or a task's reward only" },
        { "LunHuiShiLianInviteManager", "opens for an invite only (ShowInvite)" },
        { "LunHuiShiLianReliveManager", "opens for a partner to revive only (Show(true, partnerid))" },
        { "PartnerInfoManager", "opens for a partner only (Show(true, id))" },
        { "NewTrainManager", "opens for a partner only (Show(trainId))" },
        { "LiXiangJinJiDiRenManager", "opens with the arena's data only" },
        { "DengluManager", "opens with the login reward's days only" },
        { "EquipEffectManager", "shows the effect of four worn equipment items only" },
        { "WingManager", "opens for the player's wing only" },
        { "AnouncementBoardManager", "shows nothing at level 1" },
        { "CreateRoleManager", "opens in the login level (StartupTests)" },
        { "DanGuardCoverManager", "its preview needs the camera that UICharacterManager makes with the partner boards" },
        { "BeiDouQiXingManager", "opens from level 30 (beidouopen), above the level of these tests" },
    };

    // Every UI manager of the game whose Show loads a board.
    public static IEnumerable<object[]> Managers()
    {
        // Sorting by name keeps the cases in the same order on every run; each case carries only
        // the type's name as its one argument.
        return typeof(UIBase).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(UIBase)) && !NoBoard.ContainsKey(t.Name) && t.GetMethod("Get", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes) != null)
            .OrderBy(t => t.Name)
            .Select(t => new object[] { t.Name });
    }

    [Theory]
    [MemberData(nameof(Managers))]
    public void BoardOpensThroughItsManager(string manager)
    {
        GameWorld.Start();
        UIBase ui = (UIBase)TypeByName(manager).GetMethod("Get", Type.EmptyTypes).Invoke(null, null);
        if (ui == null)
        {
            // Get gave no instance, so one is made here and Init runs before m_SrcName is read.
            ui = (UIBase)Activator.CreateInstance(TypeByName(manager));
            ui.Init();
        }
        Assert.False(string.IsNullOrEmpty(ui.m_SrcName), manager + " names no board");
        // Read before any Show, so the final check counts only exceptions raised while this
        // manager opens.
        int errors = PlayerLoop.ExceptionCount;

        if (manager == "WishPoolManager")
        {
            // The server names the pool's partner on entering (RecvWishPartnerMsg).
            WishPoolManager.Get().SetPartner(710001);
        }
        if (manager == "FaBaoSelectManager")
        {
            // Opened from the role board.
            RoleManager.Get().Show(true);
            // FaBaoSelectManager's board opens from the role board, so that board must exist
            // first.
            GameWorld.Frames(() => RoleManager.Get().m_Broad != null);
        }
        ui.Show(true);
        // Some boards hide themselves while they have nothing to show (tips, tooltips), some move
        // into another board.
        bool loaded = GameWorld.Frames(() => Exists(ui.m_SrcName + "(Clone)"));
        // A condition that never holds keeps Frames running until it gives up, so exceptions from
        // the board's later updates are counted before the check.
        GameWorld.Frames(() => false);

        Assert.True(loaded, manager + ": no board " + ui.m_SrcName);
        Assert.True(errors == PlayerLoop.ExceptionCount, manager + ": " + PlayerLoop.LastException);
    }

    static bool Exists(string name)
    {
        foreach (Transform t in GameUI.Get().m_UIRoot.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == name) return true;
        }
        return false;
    }

    static Type TypeByName(string name)
    {
        // First throws when no type has the name; types are matched by simple name only.
        return typeof(UIBase).Assembly.GetTypes().First(t => t.Name == name);
    }
}
