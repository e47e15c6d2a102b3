using Xunit;

/// <summary>
/// The world jobs of the map: lines, the mini-map and the arrow toward a monster, each
/// run from the start by the player through the server stand-in.
/// </summary>
public class WorldMapJobsTests : PlayerSession
{
    const string Arrow = A + "MonsterDirGuideBoard(Clone)";
    const string Map = A + "MainBroad(Clone)/M_top/Map/";

    // Lines 2 and 5 picked from the main screen's line list are each answered with the map on
    // that line; picking line 5 again, the line the role is on, is refused.
    [Fact]
    public void TwoLinesAreSwitched()
    {
        string output = Play(EnterGame("line01",
            "touch \"" + Map + "Popup List\"", "touch \"" + Map + "Drop-down List/xian2\"", "wait 1s",
            "touch \"" + Map + "Popup List\"", "touch \"" + Map + "Drop-down List/xian5\"", "wait 1s",
            "touch \"" + Map + "Popup List\"", "touch \"" + Map + "Drop-down List/xian5\"", "wait 1s",
            "show \"" + Map + "\"", "quit"));
        Assert.Contains("SendEnterLine line 2 from line 1", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 1001 scene map1001 at 32,32 size 64x64 line 2", ServerLog);
        Assert.Contains("SendEnterLine line 5 from line 2", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 1001 scene map1001 at 32,32 size 64x64 line 5", ServerLog);
        Assert.Contains("SendEnterLine line 5 from line 5", ServerLog);
        Assert.Equal(2, Count(ServerLog, "RecvEnterLineMsg err 0"));
        Assert.Equal(1, Count(ServerLog, "RecvEnterLineMsg err 1"));
        // The client loaded the map again on each new line, not on the refusal.
        Assert.Equal(3, Count(ServerLog, "SendLoadOkSceneMsg role"));
        Assert.Contains("Popup List/Label label: xian5", output);
    }

    // The main screen's Button(Chang) shows the dungeon's mini-map with the role's mark and the
    // monster's; the monster's mark goes when it is killed, and a second tap closes the mini-map.
    [Fact]
    public void TheMiniMapShowsTheRoleAndAMonster()
    {
        const string Mini = A + "MiniMapBroad(Clone)";
        const string Chang = "touch \"" + A + "MainBroad(Clone)/M_Right/right/Button(Chang)\"";
        // a dungeon without reward cards: no reward board covers the screen after the kill
        StartServerWithRole("level=1\nhp=200\n[map9101]\ncards=", " --firstmap 9101");
        string output = Play(EnterGame("mmap03", Chang, "wait 1s", "show " + Mini,
            "touch \"" + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)\"", "wait 8s", "show " + Mini,
            Chang, "wait 10", "show " + Mini, "quit"));
        string[] shown = output.Split("> show");
        Assert.Contains("Map sprite: map9101", shown[1]);
        Assert.Contains("Map/Sprite sprite: blue_full_circle", shown[1]);
        Assert.Contains("Map/Sprite sprite: green_full_circle", shown[1]);
        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
        Assert.Contains("Map/Sprite sprite: blue_full_circle", shown[2]);
        Assert.DoesNotContain("green_full_circle", shown[2]);
        Assert.Contains("no active object " + Mini, shown[3]);
    }

    // In the dungeon the arrow turns toward the one monster out of view, to the right or to
    // the left; a monster in view leaves no arrow.
    [Fact]
    public void TheArrowPointsAtAMonsterOutOfView()
    {
        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,4,32", " --firstmap 9101");
        string right = Play(EnterGame("arrow13", "wait 1s", "show " + Arrow, "quit"));
        Assert.Contains("Sprite (tuichudi) sprite: jiantouzuo turned 180", right);

        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,32,60", " --firstmap 9101");
        string left = Play(Then(LogIn("arrow13", "secret"), "wait " + A + "MainBroad(Clone)", "wait 60", "show " + Arrow, "quit"));
        Assert.Contains("Sprite (tuichudi) sprite: jiantouzuo\n", left.Replace("\r", string.Empty));

        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,36,32;1,1,1,50,4,32", " --firstmap 9101");
        string inView = Play(Then(LogIn("arrow13", "secret"), "wait " + A + "MainBroad(Clone)", "wait 60", "show " + Arrow, "quit"));
        Assert.Contains("no active object " + Arrow, inView);
        Assert.Contains("RecvNPCEnterMsg npc 1 guid 9101002 at 4,32", ServerLog);
    }
}
