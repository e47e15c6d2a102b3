using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// Soul training, the barracks, the seven stars and the helper partners,
/// as a player reaches them from the main screen.
/// </summary>
public class CharacterHelperJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";

    // At level 30 the roster's seven-star button opens the board: the second star is refused
    // while the first is locked; the first is unlocked through its popup for 50 of the 55 yuanbao
    // (no key held), with the role's first partner as its exclusive one, and a refresh for the
    // dice held gives it the next partner. Of the roster, a partner of the lineup is refused for
    // the star; 103, in none, goes on it and its head shows. The second star's unlock, 2 keys or
    // 100 yuanbao, is then refused with 5 left.
    [Fact]
    public void ASevenStarIsUnlockedAndRefreshedAndTakesAPartner()
    {
        const string Board = A + "BeiDouQiXingBoard(Clone)/", General = A + "GeneralBroad(Clone)/";
        StartServerWithRole("level=30\nguide=44\nyuanbao=55\nitems=2900002:1\npartners=101;104;105;102;103", "");
        string output = Play(EnterGame("star", "touch " + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(4lead)",
            "wait " + A + "GeneralBroad(Clone)", "wait 10", "touch " + A + "GeneralBroad(Clone)/MainTag/Info/Hide/Button(beidouqixing)",
            "wait " + Board, "wait 10", "touch " + Board + "Stars/Star1", "wait 5", "show " + A + "ScreenFlowWord",
            "touch " + Board + "Stars/Star0", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "show " + A + "Popbox2Broad(Clone)", "touch " + A + "Popbox2Broad(Clone)/Button(cancel)", "wait 1s",
            "touch \"" + Board + "Current/YBRefresh Button\"", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "touch " + A + "Popbox2Broad(Clone)/Button(cancel)",
            "wait 1s", "show " + Board + "Current", "touch \"" + Board + "Current/ChangePartner Button\"", "wait " + General, "wait 1s",
            "touch " + General + "Rank/Item/item1", "wait 5", "touch " + General + "MainTag/Info/Button(ShangWei)", "wait 5", "show " + A + "ScreenFlowWord",
            "touch " + General + "Rank/Item/item5", "wait 5", "touch " + General + "MainTag/Info/Button(ShangWei)", "wait 1s", "show " + Board + "Stars/Star0",
            "touch " + Board + "Stars/Star1", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "touch " + A + "Popbox2Broad(Clone)/Button(cancel)", "wait 5",
            "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("label: Not yet unlocked", shown[1]);
        Assert.Contains("Label(noticeCenter) label: Unlock for 1 Star key or 50 yuanbao?", shown[2]);
        Assert.Contains("Label(partner) label: Partner 104", shown[3]);
        Assert.Contains("label: That partner is busy already", shown[4]);
        Assert.Contains("Head Sprite sprite: general103", shown[5]);
        Assert.Contains("label: Not enough yuanbao", shown[6]);
        Assert.Contains("RecvChangeMoneyMsg gold 1000 yuanbao 5 ", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 0 item 1 id 2900002 count 0", ServerLog);
        Assert.Equal(1, Count(ServerLog, "<- 3011 "));
        Assert.Contains("SeReBeiDouQiXingChangePartnerMsg star 0 partner 103", ServerLog);
        Assert.Contains("SeReBeiDouQiXingUnlockMsg star 0 exclusive partner 101", ServerLog);
        Assert.Contains("SeReBeiDouQiXingRefreshPartnerMsg star 0 exclusive partner 104", ServerLog);
        Assert.DoesNotContain("Exception", output);
    }

    // The main screen's login button asks for the day's reward, whose board opens on it; its soul
    // tab shows the lingqi of [role] lingqi. The take button is hidden below level 7; seven raises
    // spend 43 of the 45 lingqi, and at level 7 the trained general gives its souls.
    [Fact]
    public void ASoulIsTrainedToLevelSevenAndTaken()
    {
        const string Page = A + "DengluBroad(Clone)/Shenjiang/";
        StartServerWithRole("guide=44\nlingqi=45", "");
        var lines = new System.Collections.Generic.List<string> { "touch " + Main + "M_top/Top/top/But(2login)", "wait " + A + "DengluBroad(Clone)",
            "wait 10", "touch " + A + "DengluBroad(Clone)/ShenjiangTab", "wait 1s", "show " + Page, "touch \"" + Page + "Huode Button\"" };
        for (int i = 0; i < 7; i++) lines.AddRange(new[] { "touch \"" + Page + "Tisheng Button\"", "wait 10" });
        lines.AddRange(new[] { "show " + Page, "touch \"" + Page + "Huode Button\"", "wait 1s", "quit" });
        string output = Play(EnterGame("soul", lines.ToArray()));

        string[] shown = output.Split("> show ");
        Assert.Contains("Label(lingqi) label: 45", shown[1]);
        Assert.Contains("! no active object " + Page + "Huode Button", shown[1]);
        Assert.Contains("Label(lingqi) label: 2", shown[2]);
        Assert.Contains("SeReNM_SOUL_COUNT code 1 level 7 lingqi 2", ServerLog);
        Assert.Contains("RecvUpdateSoulMsg souls 100", ServerLog);
        Assert.DoesNotContain("Exception", output);
    }

    // A role of the barracks' level that has joined none is asked on entering: the confirm
    // without a race asks nothing; of two races ticked the last is asked about, the random one is
    // asked about and cancelled, and the confirmed race is joined, which closes the panel.
    [Fact]
    public void ABarracksIsJoined()
    {
        const string Panel = A + "BarracksBroad(Clone)/";
        StartServerWithRole("level=20\nbarracksopen=20", "");
        string output = Play(EnterGame("camp", "wait " + Panel, "wait 10", "touch " + Panel + "Button(ok)", "wait 5", "show " + Panel,
            "touch " + Panel + "Races/Checkbox(ren)", "touch " + Panel + "Races/Checkbox(xian)", "touch " + Panel + "Button(ok)", "wait 5", "show " + Panel,
            "touch " + Panel + "Notice/Confirm/Button(cancel)", "touch " + Panel + "Button(random)", "wait 5", "show " + Panel,
            "touch " + Panel + "Notice/Confirm/Button(cancel)", "touch " + Panel + "Button(ok)", "wait 5",
            "touch " + Panel + "Notice/Confirm/Button(ok2)", "wait 1s", "show " + Panel, "quit"));

        string[] shown = output.Split("> show ");
        Assert.DoesNotContain("Notice/Label", shown[1]);
        Assert.Contains("Notice/Label label: Join the barracks Immortal?", shown[2]);
        Assert.Contains("Notice/Label label: Join a random barracks?", shown[3]);
        Assert.Contains("! no active object " + Panel, shown[4]);
        Assert.Contains("RecvJoinBarracksMsg barracks 2 result 0", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SendJoinBarracksMsg"));
    }

    // A role of level 35 with partners lends them: another role of 35 opens the hub, whose DanLu
    // tab docks its board, then the hell's join lists the lender's lineup. Starting with no helper
    // asks first; of the two partners picked the second goes along into the hell's map, where the
    // partner bar has the role's two partners and the borrowed one.
    [Fact]
    public void AHelperPartnerIsBorrowedIntoTheHell()
    {
        const string Hub = A + "GodRegionBoard(Clone)/", Board = A + "HelpfulPartnerBoard(Clone)/";
        StartServerWithRole("level=35\nguide=44\npartners=101;104", "");
        string root = Path.Combine(m_Root, "lender"), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame("lend", "quit"));
        Finish(Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", new StringBuilder()));
        string output = Play(EnterGame("borrow", "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub, "wait 10",
            "touch " + Hub + "Tag/Item/Check2", "wait 1s", "show " + Hub + "Play", "touch " + Hub + "Tag/Item/Check3", "wait 1s",
            "touch " + Hub + "Play/HellHuoDongBoard(Clone)/Button(baoming)", "wait " + Board, "wait 10", "show " + Board,
            "touch \"" + Board + "Start Button\"", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "show " + A + "Popbox2Broad(Clone)",
            "touch " + A + "Popbox2Broad(Clone)/Button(leftOk)", "wait 5", "touch " + Board + "Drag/Spc0/Partner0", "touch " + Board + "Drag/Spc0/Partner1",
            "wait 5", "touch \"" + Board + "Start Button\"", "wait 2s", "show " + A + "MusterBroad(Clone)/Item", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("DanGuardCoverBoard(Clone)/Cover0/Label(best) label: 0", shown[1]);
        Assert.DoesNotContain("at DanGuardCoverBoard", output);
        Assert.Contains("Drag/Spc0/Name label: Herolend", shown[2]);
        Assert.Contains("Drag/Spc0/Partner1/Name label: Partner 104", shown[2]);
        Assert.Contains("label: No helper is chosen. Go on without one?", shown[3]);
        Assert.Contains("item2/Sprite(PinJie) sprite: C", shown[4]);
        Assert.Contains("SendChooseHelpfulPartnerMsg master 100001 partner 104 map type 7", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 9007", ServerLog);
        Assert.Contains("RecvHelpfulPartnerInfoMsg partner 104 of Herolend", ServerLog);
    }
}
