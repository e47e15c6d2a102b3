using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The duel, athletics, DanGuard, the sea market and the activity hub, as
/// players reach them from the main screen.
/// </summary>
public class ActivityArenaJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";
    const string Hub = A + "GodRegionBoard(Clone)/";

    const string Download = A + "DownloadGameLevelDataBoard(Clone)";

    // The dan house challenged from the hub's DanLu tab, up to its level-data prompt.
    static readonly string[] Challenge = { "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub + "Tag", "wait 10",
        "touch " + Hub + "Tag/Item/Check2", "wait 1s", "touch \"" + Hub + "Play/DanGuardCoverBoard(Clone)/Cover1/Challenge Button\"", "wait " + Download, "wait 10" };

    // Enters the game, then challenges the dan house up to its level-data prompt, then these lines.
    static string[] ChallengeDanHouse(string account, params string[] more)
    {
        return EnterGame(account, Then(Challenge, more));
    }

    // Enters the game, then the dan house (its level downloaded), then these lines.
    static string[] EnterDanHouse(string account, params string[] more)
    {
        return ChallengeDanHouse(account, Then(new[] { "touch " + Download + "/DownloadButton", "wait 3s" }, more));
    }

    // A second player of the server, in the game beside the test's own, running these lines.
    Process StartOther(string account, StringBuilder output, params string[] lines)
    {
        string root = Path.Combine(m_Root, account), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame(account, lines));
        return Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", output);
    }

    // In the athletics town the hub's DouFaChang page opens the challenge board on its own panel and
    // challenges by name: a name of no one in the game is not served; the second player's name
    // brings that player the invitation, which it accepts. Both enter the arena, where the
    // challenged one summons two partners, one cooldown apart, and so wins. A wait for the other
    // player is written twice, as a wait gives up after 30 s and a busy machine may take longer.
    [Fact]
    public void ADuelIsChallengedAndAccepted()
    {
        const string Single = A + "ChallengeSingleBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44\npartners=101;104", " --firstmap 8100");
        StringBuilder other = new StringBuilder();
        Process b = StartOther("duelb", other, "wait " + Single + "ChallengeTiShi", "wait " + Single + "ChallengeTiShi", "show " + Single + "ChallengeTiShi", "touch " + Single + "ChallengeTiShi/Button(yes)",
            "wait 4s", "touch " + A + "MusterBroad(Clone)/Item/item0", "wait 9s", "touch " + A + "MusterBroad(Clone)/Item/item1", "wait " + Single + "Over",
            "wait 10", "show " + Single + "Over", "touch " + Single + "Over/Button(queding)", "wait 2s", "quit");
        string output = Play(EnterGame("duela", "wait 5s", "wait " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)",
            "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub, "wait 10",
            "touch " + Hub + "Tag/Item/Check1", "wait " + Hub + "Play/ChallengeBoard(Clone)/DingXiangButton", "wait 1s",
            "touch " + Hub + "Play/ChallengeBoard(Clone)/DingXiangButton", "wait " + Single + "DingXiangChallenge", "show " + Single,
            "type " + Single + "DingXiangChallenge/Input Nobody", "touch " + Single + "DingXiangChallenge/Button(ok)", "wait 1s",
            "touch " + Hub + "Play/ChallengeBoard(Clone)/DingXiangButton", "wait " + Single + "DingXiangChallenge",
            "type " + Single + "DingXiangChallenge/Input Heroduelb", "touch " + Single + "DingXiangChallenge/Button(ok)",
            "wait " + Single + "Over", "wait " + Single + "Over", "wait 10", "show " + Single + "Over", "wait 3s", "quit"));
        Finish(b);

        string[] shown = output.Split("> show "), shownB = other.ToString().Split("> show ");
        Assert.Contains("DingXiangChallenge/", shown[1]);
        Assert.DoesNotContain("ChallengeTiShi/", shown[1]);
        Assert.DoesNotContain("Over/", shown[1]);
        Assert.Contains("SendApplyChallengeMsg type 1 guid 0 name 'Nobody', no such player in the game, not served", ServerLog);
        Assert.Contains("Label(name) label: Heroduela", shownB[1]);
        Assert.Matches("SendAcceptChallengeMsg type 1 from 10000. accepted", ServerLog);
        Assert.Equal(2, Count(ServerLog, "RecvEnterMapMsg map 9201"));
        Assert.Contains("RecvChallengeOverMsg won, fighters 1 to 3", ServerLog);
        Assert.DoesNotContain("not after a duel", ServerLog);
        Assert.Contains("Sprite(shengli) sprite: shibai", shown[2]);
        Assert.Contains("Sprite(shengli) sprite: shengli", shownB[2]);
        Assert.Contains("  Label label: 100", shownB[2]);
        Assert.Matches("SendChallengeExitMsg\\s+\\S+ gateway#\\d -> 71 RecvEnterMapMsg map 8100", ServerLog);
    }

    // In the athletics town a role of three partners opens the athletics board: its own row cannot
    // be challenged; the role ranked first, of one partner, is fought and beaten, which gives the
    // first rank. The yuanqi shop refuses goods dearer than the role's 150 yuanqi and sells the
    // other for 100.
    [Fact]
    public void AnAthleticsFightIsWonAndYuanqiGoodsBought()
    {
        const string Board = A + "AthleticsHonourBroad(Clone)/", List = Board + "HonourScrollPanel/", Shop = Board + "YuanqiPanel/";
        const string Button = Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(6lixianJingji)";
        StartServerWithRole("level=30\nguide=44\npartners=101", " --firstmap 8100");
        Finish(StartOther("athd", new StringBuilder(), "quit"));
        StartServerWithRole("level=30\nguide=44\npartners=101;104;105\nyuanqi=150", " --firstmap 8100");
        string output = Play(EnterGame("atha", "touch " + Button, "wait " + Board + "HonourScrollPanel", "wait 10", "show " + List + "ScrollPanel",
            "touch " + List + "MyselfCell/ChallengeButton", "wait 5", "show " + A + "ScreenFlowWord",
            "touch " + List + "ScrollPanel/GameObject/Cell_0/ChallengeButton", "wait 2s", "show " + A + "LiXiangJinJiDiRenBoard(Clone)", "wait 6s", "show " + A + "ChallengeSingleBoard(Clone)/Over",
            "touch " + A + "ChallengeSingleBoard(Clone)/Over/Button(queding)", "wait 3s", "touch " + Button, "wait 1s",
            "touch " + Board + "BgPanel/Tag/yuanqishangcheng", "wait 10", "touch " + Shop + "Item/1/item1/Button", "wait 5", "show " + A + "ScreenFlowWord",
            "touch " + Shop + "Item/1/item0/Button", "wait 10", "touch " + Shop + "DealPanel/Button(xiaobuy)", "wait 1s", "show " + Shop + "Label(yuanbaoNum)", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Cell_0/PlayerName label: Heroathd", shown[1]);
        Assert.Contains("Cell_0/HonourGrade label: 1", shown[1]);
        Assert.Contains("label: You cannot challenge yourself", shown[2]);
        Assert.Contains("Heroathd", shown[3]);
        Assert.Contains("Sprite(shengli) sprite: shengli", shown[4]);
        Assert.Contains("Label_1 label: Honour rank: 1", shown[4]);
        Assert.Contains("Heroatha beat Heroathd, fighters 4 to 2, rank 1", ServerLog);
        Assert.Contains("label: Not enough spirit", shown[5]);
        Assert.Contains("label: 50", shown[6]);
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("RecvBuyShopGoodsMsg err 0, yuanqi 50", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SendBuyShopGoodsMsg"));
    }

    // The hub's DanLu tab docks the DanGuard board with the state the server sends: three tries,
    // five stages to sweep. The double award is bought for 20 of the 30 yuanbao; a sweep of the
    // five stages begins, finishing it at once for 25 yuanbao is refused for want of them, and
    // once swept its prize comes doubled.
    [Fact]
    public void ADanGuardSweepPassesItsStagesAndGivesThePrize()
    {
        const string Board = Hub + "Play/DanGuardCoverBoard(Clone)/", Pop = A + "Popbox2Broad(Clone)";
        StartServerWithRole("level=30\nguide=44\nyuanbao=30\ndanpass=5\n[danguard]\nstagetime=2", "");
        string output = Play(EnterGame("dang", "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub + "Tag", "wait 10",
            "touch " + Hub + "Tag/Item/Check2", "wait 1s", "show " + Board + "Cover0",
            "touch \"" + Board + "Buff Button\"", "wait " + Pop, "wait 5", "touch " + Pop + "/Button(cancel)", "wait 1s", "show \"" + Board + "Buff Button\"",
            "touch " + Board + "Cover1/PassButton", "wait 1s", "show " + Board + "Cover2",
            "touch \"" + Board + "Cover2/Finish Button\"", "wait " + Pop, "wait 5", "touch " + Pop + "/Button(cancel)", "wait 5", "show UIRoot/Camera/Anchor",
            "wait \"" + Board + "Cover3/GetPrize Button\"", "touch \"" + Board + "Cover3/GetPrize Button\"", "wait 1s", "show " + Board + "Cover4", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Label(remain) label:   3", shown[1]);
        Assert.Contains("Label(pass) label: 5", shown[1]);
        Assert.Contains("Background sprite: yikaiqi", shown[2]);
        Assert.Contains("Label label: Stage 1 of 5", shown[3]);
        Assert.Contains("ScreenFlowWord label: Not enough yuanbao", shown[4]);
        Assert.Equal(0, Count(ServerLog, "SeReDanGuardFinishSweepMsg"));
        Assert.Contains("Label label: Reward: 5", shown[5]);
        Assert.Contains("label: Claimed", shown[6]);
        Assert.Contains("SeReDanGuardSweepAwardMsg, item 2300000 x100 for stages 1 to 5", ServerLog);
        Assert.DoesNotContain("Exception", output);
    }

    // The DanLu tab's challenge enters the dan house, map 9001, once its level is downloaded; its
    // monster killed by auto-battle, the stage is passed, and the furnace there reopens the tab with
    // the stage as the best, one try taken.
    [Fact]
    public void ADanGuardChallengeEntersTheDanHouseWhereAStageIsFought()
    {
        const string Board = Hub + "Play/DanGuardCoverBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44", "");
        string output = Play(EnterDanHouse("danh", "show " + Main + "M_top/Map", "touch " + Main + "M_top/Top/Button(1guaji)", "wait 6s",
            "tap 4 0", "wait " + Board + "Cover0", "wait 10", "show " + Board + "Cover0", "quit"));

        Assert.Contains("SeReDanGuardChallengeMsg from the cover, stage 1", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 9002", ServerLog);
        Assert.Contains("label: Map 9001", output);
        Assert.Contains("RecvObjHPMsg 9002002 hp 0", ServerLog);
        Assert.Contains("dan house stage 1 passed", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(best) label: 1", shown[2]);
        Assert.Contains("Label(remain) label:   2", shown[2]);
        Assert.DoesNotContain("Exception", output);
    }

    // The dan house is told as one (maptype 8), not as the hell: its leave button asks to leave the
    // map, not the hell.
    [Fact]
    public void TheDanHouseLeaveButtonAsksToLeaveTheDanHouse()
    {
        const string Pop = A + "Popbox2Broad(Clone)";
        StartServerWithRole("level=30\nguide=44", "");
        string output = Play(EnterDanHouse("danl", "touch " + Main + "M_top/Top/Button(4chubing)", "wait " + Pop, "wait 5", "show " + Pop, "quit"));

        Assert.Contains("RecvEnterMapMsg map 9002", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("label: Leave this map?", shown[1]);
        Assert.DoesNotContain("Leave hell?", shown[1]);
        Assert.DoesNotContain("Exception", output);
    }

    // A stage of the dan house passed, the prepare board shows the next stage as the server tells
    // it: stage 2, full house, 10 supply points, the three slots and the wave of the stage's boss.
    // The first slot bought for its 5 points leaves 5 and is ticked.
    [Fact]
    public void ThePrepareBoardShowsTheNextStageAndBuysASupply()
    {
        const string Prepare = A + "DanGuardPrepareBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44", "");
        string output = Play(EnterDanHouse("danp", "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Prepare + "Bars", "wait 10", "show " + Prepare,
            "show " + Prepare + "Waves/Wave0/Boss", "show " + Prepare + "Supply/Supply0/Duigou", "touch " + Prepare + "Supply/Supply0", "wait 5",
            "touch \"" + Prepare + "EffectIntro/Yes Button\"", "wait 1s", "show " + Prepare, "show " + Prepare + "Supply/Supply0/Duigou", "quit"));

        Assert.Contains("RecvDanGuardPrepareMsg stage 2 house 100% ", ServerLog);
        Assert.Contains("SendDanGuardSupplyMsg slot 0, supply 1 bought for 5 points", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(stage) label: 2", shown[1]);
        Assert.Contains("Label(supply) label: 10", shown[1]);
        Assert.Contains("DanLife/Label label: 100%", shown[1]);
        Assert.Contains("Supply0/Label(count) label: 5", shown[1]);
        Assert.Contains("Wave0/Label(name) label: Npc 1", shown[1]);
        Assert.Contains("local position", shown[2]);
        Assert.Contains("no active object", shown[3]);
        Assert.Contains("Label(supply) label: 5", shown[4]);
        Assert.Contains("sprite: duigou", shown[5]);
        Assert.DoesNotContain("Exception", output);
    }

    // The prepare board's Begin challenge goes on in the dan house at stage 2: the town it then asks
    // for is not served while the role enters the dan house. Stage 2 fought there, the board tells stage 3.
    [Fact]
    public void ThePrepareBoardsBeginChallengeFightsTheNextStageInTheDanHouse()
    {
        const string Prepare = A + "DanGuardPrepareBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44", "");
        string output = Play(EnterDanHouse("danb", "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Prepare + "Bars", "wait 10",
            "touch \"" + Prepare + "Challenge Button\"", "wait 3s", "show " + Main + "M_top/Map", "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Prepare + "Bars", "wait 10", "show " + Prepare + "Label(stage)", "quit"));

        Assert.Contains("SeReDanGuardChallengeMsg from the prepare board, stage 2", ServerLog);
        Assert.DoesNotContain("RecvEnterMapMsg map 8100", ServerLog);
        Assert.Contains("dan house stage 2 passed", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("label: Map 9001", shown[1]);
        Assert.Contains("label: 3", shown[2]);
        Assert.DoesNotContain("Exception", output);
    }

    // The dan house's level-data prompt closed, the role stays in 1001: its NPC stays in view and
    // none of the dan house's comes; a change of line and a new login enter 1001, and the world map
    // still takes it into dungeon 9101.
    [Fact]
    public void AfterTheDanHousePromptIsClosedTheRoleStaysInItsMap()
    {
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1", Map = Main + "M_top/Map/";
        StartServerWithRole("level=30\nguide=44", "");
        Play(ChallengeDanHouse("danc", "touch " + Download + "/Common/Close", "wait 10", "quit"));
        string output = Play(Then(Then(LogIn("danc", "secret"), "wait " + Main, "wait 30"), Then(Challenge, "touch " + Download + "/Common/Close", "wait 10",
            "touch \"" + Map + "Popup List\"", "touch \"" + Map + "Drop-down List/xian3\"", "wait 1s", "touch " + Map + "icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s", "show " + Map, "quit")));

        Assert.Contains("RecvEnterMapMsg map 9002", ServerLog);
        Assert.DoesNotContain("guid 9002", ServerLog);
        Assert.Contains("RecvEnterMapMsg map 1001 scene map1001 at 32,32 size 64x64 line 3", ServerLog);
        Assert.Contains("RecvLoginOKMsg role 100001 Herodanc map 1001", ServerLog);
        Assert.DoesNotContain("RecvObjLeaveMsg 1001001", ServerLog.Substring(0, ServerLog.IndexOf("in map 9101")));
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 9101", ServerLog);
        Assert.Contains("label: Map 9101", output.Split("> show ")[1]);
        Assert.DoesNotContain("Exception", output);
    }

    // In the east town the sea-market button shows once the server has told the activities, and
    // the day's entry has signed the role in to both. The first activity's make-up day is bought
    // for 10 of the 15 yuanbao, which signs its second day; the second's is refused for want of
    // yuanbao.
    [Fact]
    public void TheSeaMarketSignsInAndSellsAMakeUpDay()
    {
        const string Board = A + "DingHaiShenZhenBroad(Clone)";
        StartServerWithRole("level=30\nguide=44\nyuanbao=15\n[seamarket]\nactivities=10591;10592", " --firstmap 8100");
        string output = Play(EnterGame("seamkt", "touch " + Main + "M_top/Top/But(dinghaishenzhen)", "wait " + Board, "wait 10", "show " + Board,
            "touch \"" + Board + "/Needle Button\"", "wait 1s", "touch " + Board + "/Tags/Tag1", "wait 5", "show " + Board + "/Label(title)",
            "touch \"" + Board + "/Needle Button\"", "wait 5", "show UIRoot/Camera/Anchor", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Label(title) label: Sea market", shown[1]);
        Assert.Contains("Awards/Day1/Item0/Count label: 20", shown[1]);
        Assert.Contains("label: Sea sale", shown[2]);
        Assert.Contains("sea market activity 1 day 1 signed", ServerLog);
        Assert.Contains("sea market activity 0 day 2 signed", ServerLog);
        Assert.Contains("ScreenFlowWord label: Bought", shown[3]);
        Assert.Contains("ScreenFlowWord label: Not enough yuanbao", shown[3]);
        Assert.Contains("SeRecvNM_ASKBUY_SEAMARKETACTIVITY activity 1, refused 1", ServerLog);
    }

    // Each tab of the hub docks its board under Play (the ranking tab's case is empty), the DanLu
    // tab's with the state the server sent. The DouFaChang page challenges the whole server: the
    // second player's HUD shows the challenge button, whose popup accepts, and both enter the arena.
    [Fact]
    public void EveryHubTabDocksItsBoardAndAServerChallengeIsAccepted()
    {
        const string Pop = A + "Popbox2Broad(Clone)", Button = Main + "M_top/ActivityTiShi/Button(challenge)";
        StartServerWithRole("level=40\nguide=44\ndanpass=3", " --firstmap 8100");
        StringBuilder other = new StringBuilder();
        Process b = StartOther("hubb", other, "wait " + Button, "touch " + Button, "wait " + Pop, "wait 5", "touch " + Pop + "/Button(cancel)", "wait 3s", "quit");
        var lines = new System.Collections.Generic.List<string> { "wait 5s", "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub + "Tag", "wait 10" };
        for (int i = 0; i < 9; i++) lines.AddRange(new[] { "touch " + Hub + "Tag/Item/Check" + i, "wait 1s", "show " + Hub + "Play" });
        lines.AddRange(new[] { "touch " + Hub + "Tag/Item/Check1", "wait 10", "touch " + Hub + "Play/ChallengeBoard(Clone)/ServerButton", "wait 3s", "quit" });
        string output = Play(EnterGame("huba", lines.ToArray()));
        Finish(b);

        string[] shown = output.Split("> show ");
        Assert.Contains("SkyActivityCoverBoard(Clone)", shown[1]);
        Assert.Contains("DanGuardCoverBoard(Clone)/Cover0/Label(pass) label: 3", shown[3]);
        Assert.Contains("HellHuoDongBoard(Clone)", shown[4]);
        Assert.Contains("GuardWarBroad(Clone)", shown[5]);
        Assert.Contains("LunHuiShiLianBoard(Clone)", shown[9]);
        Assert.DoesNotContain("Exception", output);
        Assert.DoesNotContain("! no active object", other.ToString());
        Assert.Contains("RecvNewChallengeMsg type 0 from Herohuba", ServerLog);
        Assert.Matches("SendAcceptChallengeMsg type 0 from 10000. accepted", ServerLog);
        Assert.Equal(2, Count(ServerLog, "RecvEnterMapMsg map 9201"));
    }
}
