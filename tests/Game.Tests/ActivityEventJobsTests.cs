using Xunit;

/// <summary>
/// Activity jobs (hell, team trial, guard war, sky event), from the
/// activity hub, through the player and the server stand-in.
/// </summary>
public class ActivityEventJobsTests : PlayerSession
{
    const string Hub = A + "GodRegionBoard(Clone)/";
    const string OpenHub = "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)\"";
    const string Flow = A + "ScreenFlowWord";

    static string[] Tab(int tab, params string[] more)
    {
        return Then(new[] { OpenHub, "wait " + Hub, "wait 10", "touch " + Hub + "Tag/Item/Check" + tab, "wait 1s" }, more);
    }

    // The hell tab; the second mode's 200 yuanbao is refused, the first mode (free) joins and
    // enters the hell's first stage; auto-battle passes it and each next stage, whose monster
    // comes after the last one's, to the last of globalconf DiFuGuanShu (10); leaving then tells
    // the hell cleared in the seconds of the clear, and the ranking has the role first with ten
    // stages. The next join is a new run, at stage 1.
    [Fact]
    public void HellJoinedInTheFreeModeClearedAndRanked()
    {
        const string Hell = Hub + "Play/HellHuoDongBoard(Clone)/", Ranking = A + "HellHonourBroad(Clone)", Pop = A + "Popbox2Broad(Clone)", Box = A + "Popbox1Broad(Clone)";
        StartServerWithRole("level=35\nguide=44\nyuanbao=100\nattack=50", "");
        string output = Play(EnterGame("hell2", Then(Then(Tab(3, "touch " + Hell + "Mode/Checkbox2", "touch \"" + Hell + "Button(baoming)\"", "wait 10",
            "show " + Flow, "wait 2s", "touch " + Hell + "Mode/Checkbox1", "touch \"" + Hell + "Button(baoming)\"",
            "wait " + A + "HellJiShaBoard(Clone)/ChuangGuanInfo", "wait 10", "show " + A + "HellJiShaBoard(Clone)/ChuangGuanInfo",
            "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 20s", "show " + A + "HellJiShaBoard(Clone)/ChuangGuanInfo",
            "touch " + A + "MainBroad(Clone)/M_top/Top/Button(4chubing)", "wait " + Pop, "wait 5", "touch " + Pop + "/Button(cancel)", "wait 4s",
            "show " + Box, "touch " + Box + "/Button(center)", "wait 3s"),
            Tab(3, "touch \"" + Hell + "Button(PaiMing)\"", "wait " + Ranking, "wait 10", "show " + Ranking + "/ScrollPanel")),
            Then(Tab(3, "touch " + Hell + "Mode/Checkbox1", "touch \"" + Hell + "Button(baoming)\""), "wait " + A + "HellJiShaBoard(Clone)/ChuangGuanInfo", "wait 10",
            "show " + A + "HellJiShaBoard(Clone)/ChuangGuanInfo", "quit"))));

        Assert.Contains("label: Not enough yuanbao", output);
        Assert.Equal(2, Count(ServerLog, "SendHellJoinHuoDongMsg mode"));
        Assert.Contains("RecvEnterMapMsg map 9007", ServerLog);
        Assert.Contains("Label(chuangguo) label: 1", output);
        Assert.Equal(11, Count(ServerLog, "RecvNPCEnterMsg npc 1 guid 9007001")); // ten stages, then the next run's first
        Assert.Contains("Label(chuangguo) label: 10\n  Label(shengyu) label: 0", output.Replace("\r", ""));
        string cleared = ServerLog.Split("hell's 10 stages passed in ")[1].Split(' ')[0];
        Assert.Contains("Label(noticeCenter) label: Hell cleared in00:00:" + cleared.PadLeft(2, '0'), output);
        Assert.Contains("Cell_0/PlayerIndex label: Rank 1\n  OneLayer/Cell_0/PlayerName label: Herohell2\n  OneLayer/Cell_0/PlayerPassNum label: 10", output.Replace("\r", ""));
        Assert.Contains("Label(chuangguo) label: 1\n  Label(shengyu) label: 9", output.Split("> show ")[^1].Replace("\r", ""));
    }

    // The hell left before its last stage ends the run: back in town its popup tells the time,
    // and its stage board is gone. A try past the day's ([hell] tries 1) is refused.
    [Fact]
    public void TheHellLeftEndsTheRunThenATryPastTheDaysIsRefused()
    {
        const string Pop = A + "Popbox2Broad(Clone)", Stages = A + "HellJiShaBoard(Clone)/ChuangGuanInfo", Box = A + "Popbox1Broad(Clone)";
        const string Hell = Hub + "Play/HellHuoDongBoard(Clone)/";
        StartServerWithRole("level=35\nguide=44\nyuanbao=100\n[hell]\ntries=1", "");
        string output = Play(EnterGame("hell3", Then(Then(Then(Tab(3, "touch " + Hell + "Mode/Checkbox1", "touch \"" + Hell + "Button(baoming)\"",
            "wait " + Stages, "wait 10", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(4chubing)", "wait " + Pop, "wait 5", "touch " + Pop + "/Button(cancel)", "wait 4s"),
            "show " + Box, "show " + Stages, "touch " + Box + "/Button(center)", "wait 3s"),
            Tab(3, "touch " + Hell + "Mode/Checkbox1", "touch \"" + Hell + "Button(baoming)\"", "wait 10", "show " + Flow)), "quit")));

        Assert.Contains("RecvHellOverMsg type 1 seconds ", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(noticeCenter) label: Hell over, time 00:00:0", shown[1]);
        Assert.Contains("no active object", shown[2]);
        Assert.Contains("RecvHellJoinHuoDongMsg err 52", ServerLog);
        Assert.Contains("label: No hell tries left today", shown[3]);
    }

    // The trial tab lists the two team-trial maps; the first, its dungeon 9101 not cleared, and
    // the second, above the role's level, show their condition and no enter button.
    // 9101, entered from the world map and cleared by auto-battle, opens the first, which is
    // entered from town for its stamina.
    [Fact]
    public void TeamTrialRefusedBeforeItsDungeonIsClearedThenEntered()
    {
        const string Trial = Hub + "Play/LunHuiShiLianBoard(Clone)", Main = A + "MainBroad(Clone)/M_top/", Pop = A + "Popbox2Broad(Clone)";
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        StartServerWithRole("level=30\nhp=200\nguide=44\nstamina=100\n[map9101]\ncards=", "");
        string output = Play(EnterGame("lhsl3", Then(Tab(8, "show " + Trial, "touch \"" + Trial + "/Detail/Enter Map Button\"", "wait 5",
            "touch \"" + Trial + "/Right Chong Button\"", "wait 10", "show " + Trial + "/Detail", "touch \"" + Trial + "/Detail/Enter Map Button\"", "wait 10",
            "touch " + Hub + "Close", "wait 1s", "touch " + Main + "Map/icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s",
            "touch " + Main + "Top/Button(1guaji)", "wait 8s", "touch " + Main + "Top/Button(4chubing)", "wait " + Pop, "wait 5",
            "touch " + Pop + "/Button(cancel)", "wait 3s"), Tab(8, "touch \"" + Trial + "/Left Chong Button\"", "wait 10",
            "touch \"" + Trial + "/Detail/Enter Map Button\"", "wait 2s", "quit"))));

        string[] shown = output.Split("> show ");
        Assert.Contains("Strength/Label label: 100/100\n  Detail/Tips label: Stamina cost: 10", output.Replace("\r", ""));
        Assert.Contains("RecvLHSLMapListInfoMsg maps 9301:0,9310:0", ServerLog);
        Assert.Contains("Detail/Condition label: Level [00ff00]20[-], clear [ff0000]Map 9101[-] first", shown[1]);
        Assert.Contains("Condition label: Level [ff0000]40[-]", shown[2]);
        Assert.Equal(2, Count(output, "the touch goes to Prize0"));
        Assert.Contains("RecvLHSLMapStateMsg map 9301 open", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SendLHSLEnterMapMsg map 9301"));
        Assert.Contains("RecvSpcStrenghMsg stamina 90", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 9301", ServerLog);
    }

    // Baoxiang (level 40) is refused to a level-35 role and so is an award before any war;
    // Chang'an's war is entered, its monster killed by auto-battle, the city defended, and back in
    // town its honour ranking has the role and the award is taken.
    [Fact]
    public void CityDefendedThenItsHonourAwardTaken()
    {
        const string War = Hub + "Play/GuardWarBroad(Clone)/", Box = A + "Popbox1Broad(Clone)";
        StartServerWithRole("level=35\nguide=44", "");
        string output = Play(EnterGame("guard4", Then(Then(Tab(5, "touch " + War + "TipPanel/EnterButton", "wait 10", "show " + Flow, "wait 2s",
            "touch " + Hub + "Tag/Item/Check4", "wait 1s", "touch " + War + "TipPanel/HonourButton", "wait 10", "touch " + War + "HonourPanel/RewardButton",
            "wait 10", "show " + Flow, "touch " + War + "HonourPanel/BackButton", "wait 10", "touch " + War + "TipPanel/EnterButton", "wait 1s",
            "touch " + Hub + "Close", "wait 1s", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait " + Box, "wait 10", "show " + Box,
            "touch \"" + Box + "/Button(center)\"", "wait 2s"), Tab(4, "show " + War + "TipPanel", "touch " + War + "TipPanel/HonourButton", "wait 10",
            "show " + War + "HonourPanel", "touch " + War + "HonourPanel/RewardButton", "wait 10", "show " + Flow)), "quit")));

        Assert.Contains("label: Your level is too low for this city", output);
        Assert.Contains("label: No defended city to reward", output);
        Assert.Contains("Label(noticeCenter) label: The city is defended", output);
        Assert.Contains("RemainLabel label: The guard war is over", output);
        Assert.Contains("Cell_0/PlayerName label: Heroguard4\n  ScrollPanel/GameObject/Cell_0/PlayerIntegral label: 50", output.Replace("\r", ""));
        Assert.Contains("label: Honour award: 50 gold", output);
        Assert.Equal(1, Count(ServerLog, "SendNM_ACTIVITY_ENTERGUARDWARMsg, city 0"));
        Assert.Contains("RecvChangeMoneyMsg gold 1050", ServerLog);
    }

    // The sky tab opens on its cover; its shop exchanges two of the first goods and one of the
    // second for 300 fame, refuses a third good's "+" with no fame left, and the cover's sign-up
    // enters the sky's map.
    [Fact]
    public void TwoSkyShopExchangesThenTheCoverSignsUp()
    {
        const string Cover = Hub + "Play/SkyActivityCoverBoard(Clone)/", Shop = Hub + "Play/SkyShopBoard(Clone)/", Buy = Shop + "Buy Notice/";
        StartServerWithRole("level=30\nguide=44\nfame=300", "");
        string output = Play(EnterGame("sky5", Tab(0, "show " + Cover + "Cover", "touch \"" + Cover + "Cover/Shop Button\"", "wait 1s",
            "touch \"" + Shop + "Shelf/Item1/Buy Button\"", "wait 10", "touch \"" + Buy + "+ Button\"", "wait 5", "touch \"" + Buy + "Affirm Button\"", "wait 1s",
            "touch \"" + Shop + "Shelf/Item2/Buy Button\"", "wait 10", "touch \"" + Buy + "Affirm Button\"", "wait 3s",
            "touch \"" + Shop + "Shelf/Item3/Buy Button\"", "wait 10", "touch \"" + Buy + "+ Button\"", "wait 10", "show " + Flow,
            "touch \"" + Buy + "Close Button\"", "wait 5", "show " + Shop + "Shelf", "touch " + Cover + "Tag_Cover", "wait 1s",
            "touch \"" + Cover + "Cover/Sign Button\"", "wait 2s", "quit")));

        Assert.Contains("  Time label: 300", output);
        Assert.Contains("Item1/Name label: [FFFFFF]Sky Jade\n  Item1/Limit label: Left: 3", output.Replace("\r", ""));
        Assert.Contains("Item2/Name label: [FFFFFF]Cloud Silk\n  Item2/Limit label: Left: 4", output.Replace("\r", ""));
        Assert.Contains("label: Not enough fame", output);
        Assert.Equal(2, Count(ServerLog, "RecvSkyExchangeItemResultMsg err 0"));
        Assert.Contains("RecvItemChangeMsg bag grid 2 item 3 id 2400001 count 2", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 7001", ServerLog);
    }
}
