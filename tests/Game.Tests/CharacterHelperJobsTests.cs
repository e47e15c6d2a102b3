using Xunit;

/// <summary>
/// Soul training (C17), the barracks (C18), the seven stars (C19) and the helper partners (C20),
/// as a player reaches them from the main screen.
/// </summary>
public class CharacterHelperJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";

    // At level 30 the roster's seven-star button opens the board: the second star is refused
    // while the first is locked; the first is unlocked through its popup, with the role's first
    // partner as its exclusive one, and a refresh gives it the next partner.
    [Fact]
    public void ASevenStarIsUnlockedAndRefreshed()
    {
        const string Board = A + "BeiDouQiXingBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44\nyuanbao=100\npartners=101;104;105", "");
        string output = Play(EnterGame("star", "touch " + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(4lead)",
            "wait " + A + "GeneralBroad(Clone)", "wait 10", "touch " + A + "GeneralBroad(Clone)/MainTag/Info/Hide/Button(beidouqixing)",
            "wait " + Board, "wait 10", "touch " + Board + "Stars/Star1", "wait 5", "show " + A + "ScreenFlowWord",
            "touch " + Board + "Stars/Star0", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "touch " + A + "Popbox2Broad(Clone)/Button(cancel)", "wait 1s",
            "touch \"" + Board + "Current/YBRefresh Button\"", "wait " + A + "Popbox2Broad(Clone)", "wait 5", "touch " + A + "Popbox2Broad(Clone)/Button(cancel)",
            "wait 1s", "show " + Board + "Current", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("label: Not yet unlocked", shown[1]);
        Assert.Contains("Label(partner) label: Partner 104", shown[2]);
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
}
