using Xunit;

/// <summary>
/// Task jobs (tasks, loop and sky tasks, guide, helper, unlock notices), through the
/// player and the server stand-in.
/// </summary>
public class TaskJobsTests : PlayerSession
{
    const string Dialog = A + "NPCDialogBroad(Clone)";
    const string Tracker = A + "ZhuizongNewBroad(Clone)";

    // On map 1001 (the scene's corner at -32,-32) NPC 11 stands at 4,0: talking to it hands in task 17,
    // and the server gives the next main-line task, 18. The unfinished task's claim mark, scaled to 0,
    // takes no touch.
    [Fact]
    public void TaskSeventeenIsHandedInAtNpcElevenAndTheNextTaken()
    {
        string output = Play(EnterGame("task1", "show " + Tracker, "touch \"" + Tracker + "/Left/a1-17Task 17/Lingqu/Button(reward)\"", "tap 4 0", "wait 3s",
            "touch " + Dialog + "/buttomLabel/ButtomLabel", "wait 1s", "show " + Tracker, "quit"));

        Assert.Contains("Content label: Talk to Npc 11(0/1)", output);
        Assert.Contains("Title Label label: Task 18", output);
        Assert.Contains("Content label: Beat Npc 1(0/1)", output);
        Assert.Contains("RecvTaskOverMsg task 17", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 20,", ServerLog);
        Assert.Contains("RecvChangeMoneyMsg gold 1010", ServerLog);
        Assert.Contains("no collider takes the touch", output);
        Assert.DoesNotContain("Exception", output);
    }

    // A role holding task 18 (Beat Npc 1) kills Npc 1 in dungeon 9101 by auto-fight: the server counts
    // the kill and finishes the task, and the tracker shows the count; its claim mark (the finished
    // slot is renamed 0) hands it in.
    [Fact]
    public void AKillOfTheGoalMonsterCountsForTheTaskAndFinishesIt()
    {
        StartServerWithRole("tasks=18:1\nhp=200\n[map9101]\ncards=", " --firstmap 9101");
        string output = Play(EnterGame("kill1", "show " + Tracker, "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 10s", "show " + Tracker,
            "touch \"" + Tracker + "/Left/0/Lingqu/Button(reward)\"", "wait 1s", "quit"));

        Assert.Contains("Content label: Beat Npc 1(0/1)", output);
        Assert.Contains("RecvTaskProcessMsg task 18 npc 1 1/1", ServerLog);
        Assert.Contains("RecvTaskFinishMsg task 18", ServerLog);
        Assert.Contains("Content label: Beat Npc 1(1/1)", output);
        Assert.Contains("RecvTaskOverMsg task 18", ServerLog);
    }

    // One kill finishes main task 18 and sky task 6101: the tracker's claim hands in the last finished goal
    // it drew, 6101; the tracker is then drawn again (the finished slot renamed 2), and its claim hands in 18.
    [Fact]
    public void TwoTasksFinishedByOneKillAreHandedInOneAfterTheOtherFromTheTracker()
    {
        StartServerWithRole("tasks=18:1;6101:6\nhp=200\n[map9101]\ncards=", " --firstmap 9101");
        Play(EnterGame("kill2", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 10s",
            "touch \"" + Tracker + "/Left/0/Lingqu/Button(reward)\"", "wait 1s", "touch \"" + Tracker + "/Left/2/Lingqu/Button(reward)\"", "wait 1s", "quit"));

        Assert.Contains("RecvTaskOverMsg task 6101", ServerLog);
        Assert.Contains("RecvTaskOverMsg task 18", ServerLog);
    }

    // The helper's stage goals: six zhuiqiu rows on two pages; past the last page the next-page button
    // takes no touch; a goal picked shows its text.
    [Fact]
    public void StageGoalsArePaged()
    {
        const string Goals = A + "NewComerHelperBroad(Clone)/jieduanzhuiqiu";
        string output = Play(EnterGame("goal1", "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Up/UpPlane/But(9set)\"",
            "wait " + Goals, "wait 10", "show " + Goals, "touch \"" + Goals + "/Sprite (xiayiye)\"", "wait 10",
            "touch \"" + Goals + "/Sprite (xiayiye)\"", "touch " + Goals + "/zhuiqiu2", "wait 5", "show " + Goals, "quit"));

        Assert.Contains("PageLabel label: 1/2", output);
        Assert.Contains("zhuiqiu1/Label1 label: Sky tasks", output);
        Assert.Contains("PageLabel label: 2/2", output);
        Assert.Contains("no collider takes the touch", output);
        Assert.Contains("Content/item/Label label: Recruit partners and send them into battle.", output);
        Assert.DoesNotContain("Exception", output);
    }

    // A kill takes a level-4 role to level 5, a goal's level: the stage goals open on that goal (the
    // second); paged on and back, the first page has its first goal picked, and only that one. The
    // map's second monster, out of reach of a kill, keeps the dungeon's award board away.
    [Fact]
    public void AGoalLevelReachedOpensTheStageGoalsOnItsGoal()
    {
        const string Goals = A + "NewComerHelperBroad(Clone)/jieduanzhuiqiu";
        StartServerWithRole("level=4\n[map9101]\nnpcs=1,1,1,50,36,32,10,100;1,1,1,100000,36,60,0,0\ncards=", " --firstmap 9101");
        string output = Play(EnterGame("goal2", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait " + Goals, "wait 5s",
            "show " + Goals, "touch \"" + Goals + "/Sprite (xiayiye)\"", "wait 5", "touch \"" + Goals + "/Sprite (shangyiye)\"", "wait 5",
            "show " + Goals, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("zhuiqiu2/Sprite (tu1) sprite: tu1", shown[1]);
        Assert.Contains("zhuiqiu1/Sprite (tu1) sprite: tu1", shown[2]);
        Assert.Contains("zhuiqiu2/Sprite (tu1) sprite: tu2", shown[2]);
    }

    // A role at guide 41 (the world-map guide) is shown its first step at the main screen's map button;
    // its tap opens the world map, where the guide moves on to its second step. A guide done moves the
    // role's guide step on at the server.
    [Fact]
    public void TheGuideMovesOnFromItsFirstStepToItsSecond()
    {
        const string Map = A + "MainBroad(Clone)/M_top/Map/icon/Button(map)";
        StartServerWithRole("guide=41", "");
        string output = Play(EnterGame("guide1", "wait " + Map + "/NewComerGuideBroad(Clone)", "wait 5", "show " + Map,
            "touch \"" + Map + "/NewComerGuideBroad(Clone)/yuanquan/SlicedSprite (diceng)\"", "wait 2s", "show " + A + "WorldMapBroad(Clone)", "quit"));

        Assert.Contains("NewComerGuideBroad(Clone)/font/Label(content) label: Open the world map here", output);
        Assert.Contains("NewComerGuideBroad(Clone)/font/Label(content) label: Pick a map to enter", output);
        Assert.Contains("RecvNewComerGuidMsg step 41", ServerLog);

        // The charge guide (21) is done with its one step, at the first-charge button: the role's step moves on.
        const string Charge = A + "MainBroad(Clone)/M_top/Top/top/But(ShouChong)/NewComerGuideBroad(Clone)";
        m_Server.Kill();
        m_Server.WaitForExit();
        System.IO.Directory.Delete(System.IO.Path.Combine(m_Root, "run"), true);
        StartServerWithRole("guide=21\n[uiswitch]\nvipandleichong=1", "");
        Play(EnterGame("guide2", "wait " + Charge, "wait 5", "touch \"" + Charge + "/yuanquan/SlicedSprite (diceng)\"", "wait 2s", "quit"));
        Assert.Contains("SendNewComerGuidMsg 1 done, guide step 22", ServerLog);
    }

    // In the main town 8100 the sky guard (script 56) stands at 10,0: talking to it opens the sky task
    // board, whose three tasks the client numbers from the sky tasks done that the server tells it.
    // The first row's accept button takes its task; a second is refused while one is held.
    [Fact]
    public void TheSkyGuardShowsTheSkyTasksOnOfferAndOneIsTaken()
    {
        const string Sky = A + "SkyTaskBoard(Clone)";
        StartServer(" --firstmap 8100");
        string output = Play(EnterGame("sky1", "tap 10 0", "wait " + Sky, "wait 10", "show " + Sky,
            "touch \"" + Sky + "/Details/Detail1/Sprite (accept)\"", "wait 10", "touch \"" + Sky + "/Details/Detail2/Sprite (accept)\"",
            "wait 5", "show " + Sky + "/Details/Detail1", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("Background/Finish label: 0/10", output);
        Assert.Contains("Details/Detail1/Name label: Sky task, green", output);
        Assert.Contains("Details/Detail3/Goal label: Beat Npc 1(0/3)", output);
        Assert.Contains("RecvSkyTaskCountMsg 0 sky tasks done", ServerLog);
        Assert.Contains("RecvTaskNewMsg sky task 6101", ServerLog);
        Assert.Contains("Sprite (accept)/Char label: Under way", output);
        Assert.Contains("label: You hold all the tasks you can", output);
    }

    // A sky task taken is touched again on the board: it is under way, so the board offers to give it up,
    // and the server drops it.
    [Fact]
    public void ASkyTaskUnderWayIsGivenUpFromTheBoard()
    {
        const string Sky = A + "SkyTaskBoard(Clone)", Ok = A + "Popbox2Broad(Clone)/Button(cancel)";
        StartServer(" --firstmap 8100");
        string output = Play(EnterGame("sky2", "tap 10 0", "wait " + Sky, "wait 10", "show " + Sky + "/Details/Detail1",
            "touch \"" + Sky + "/Details/Detail1/Sprite (accept)\"", "wait 10", "touch \"" + Sky + "/Details/Detail1/Sprite (accept)\"",
            "wait " + Ok, "wait 5", "show " + A + "Popbox2Broad(Clone)", "touch " + Ok, "wait 10", "quit"));

        Assert.Contains("Sprite (accept)/Char label: Accept", output);
        Assert.Contains("RecvTaskNewMsg sky task 6101", ServerLog);
        Assert.Contains("label: Give up this task?", output);
        Assert.Contains("RecvTaskOverMsg task 6101 given up", ServerLog);
    }

    // With the sky guard and a monster of the sky task's goal (Npc 1) on map 8100, made a dungeon for
    // its auto-fight, the sky task taken is finished by a kill and handed in from the board: the board
    // then offers the next green task, 6102, which is taken.
    [Fact]
    public void ASkyTaskHandedInIsFollowedByTheNextOnTheBoard()
    {
        const string Sky = A + "SkyTaskBoard(Clone)", Accept = "touch \"" + Sky + "/Details/Detail1/Sprite (accept)\"";
        StartServerWithRole("hp=200\n[map8100]\nmaptype=2\nnpcs=21003006,2,1,100,42,32;1,1,1,50,36,32", " --firstmap 8100");
        string output = Play(EnterGame("sky3", "tap 10 0", "wait " + Sky, "wait 10", Accept, "wait 10",
            "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 8s", "show " + Sky + "/Details/Detail1",
            Accept, "wait 20", "show " + Sky, Accept, "wait 10", "quit"));

        Assert.Contains("RecvTaskFinishMsg task 6101", ServerLog);
        Assert.Contains("Sprite (accept)/Char label: Claim", output);
        Assert.Contains("RecvSkyTaskCountMsg 1 sky tasks done", ServerLog);
        Assert.Contains("Background/Finish label: 1/10", output);
        Assert.Contains("Details/Detail1/Name label: Sky task, green", output);
        Assert.Contains("Details/Detail1/Sprite (accept)/Char label: Accept", output);
        Assert.Contains("RecvTaskNewMsg sky task 6102", ServerLog);
    }

    // In the main town the loop-task giver stands at -10,0: talking to it at level 30 opens the four loop
    // tasks the server offers, their prizes those of the role's level; the second is taken, and a third
    // is refused while one is held.
    [Fact]
    public void TheLoopTaskGiverOffersLoopTasksAndOneIsTaken()
    {
        const string Loop = A + "LoopTaskBroad(Clone)";
        StartServerWithRole("level=30", " --firstmap 8100");
        string output = Play(EnterGame("loop1", "tap -10 0", "wait " + Loop, "wait 10",
            "touch \"" + Loop + "/Details/Detail2/Sprite (accept)\"", "wait 10", "touch \"" + Loop + "/Details/Detail3/Sprite (accept)\"",
            "wait 5", "show " + Loop + "/Details", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("Detail1/Name label: Loop task, green", output);
        Assert.Contains("Detail2/Gold label: 225", output);
        Assert.Contains("Detail2/Sprite (accept)/Label label: Under way", output);
        Assert.Contains("Detail3/Sprite (accept)/Label label: Accept", output);
        Assert.Contains("label: You hold all the loop tasks you can", output);
        Assert.Contains("RecvTaskNewMsg loop task 5000202", ServerLog);
    }

    // At level 10 a loop task taken is given up (the board's YuanBao Finish), the next one taken is
    // finished at once for 10 yuanbao (its accept button again), and the offer is refreshed for 10 more,
    // each slot a quality on; a refresh without the yuanbao is refused.
    [Fact]
    public void ALoopTaskIsGivenUpAnotherFinishedForYuanbaoAndTheOfferRefreshed()
    {
        const string Loop = A + "LoopTaskBroad(Clone)", Ok = A + "Popbox2Broad(Clone)/Button(cancel)", Confirm = "touch \"" + Loop + "/Notice/Confirm Button\"";
        StartServerWithRole("level=10\nyuanbao=20", " --firstmap 8100");
        string output = Play(EnterGame("loop2", "tap -10 0", "wait " + Loop, "wait 10", "show " + Loop + "/Details/Detail1",
            "touch \"" + Loop + "/Details/Detail2/Sprite (accept)\"", "wait 10", "touch \"" + Loop + "/YuanBao Finish\"", "wait " + Ok, "wait 5",
            "touch " + Ok, "wait 10", "touch \"" + Loop + "/Details/Detail3/Sprite (accept)\"", "wait 10",
            "touch \"" + Loop + "/Details/Detail3/Sprite (accept)\"", "wait 5", Confirm, "wait 20", "show " + Loop + "/Details",
            "touch \"" + Loop + "/Sprite (refresh)\"", "wait 5", Confirm, "wait 20", "show " + Loop + "/Details/Detail1", "wait 2s",
            "touch \"" + Loop + "/Sprite (refresh)\"", "wait 5", Confirm, "wait 5", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("Gold label: 50", output);
        Assert.Contains("RecvTaskOverMsg task 5000202 given up", ServerLog);
        Assert.Contains("RecvTaskFinishMsg task 5000303", ServerLog);
        Assert.Contains("RecvTaskOverMsg task 5000303", ServerLog);
        Assert.Contains("Detail3/Sprite (accept)/Label label: Done", output);
        Assert.Contains("RecvLoopTaskMsg 5000202:2 5000303:5 5000404:2 5000101:2", ServerLog);
        Assert.Contains("Name label: Loop task, blue", output);
        Assert.Contains("RecvChangeMoneyMsg gold 1100 yuanbao 0", ServerLog);
        Assert.Contains("label: Not enough yuanbao", output);
    }

    // A loop task given up is on offer again; one finished for yuanbao is counted (the board's Finish)
    // and, at the next login, is still done and counted.
    [Fact]
    public void AGivenUpLoopTaskIsOfferedAgainAndAFinishedOneStaysDoneAndCounted()
    {
        const string Loop = A + "LoopTaskBroad(Clone)", Ok = A + "Popbox2Broad(Clone)/Button(cancel)";
        StartServerWithRole("level=10\nyuanbao=10", " --firstmap 8100");
        string output = Play(EnterGame("loop3", "tap -10 0", "wait " + Loop, "wait 10",
            "touch \"" + Loop + "/Details/Detail2/Sprite (accept)\"", "wait 10", "touch \"" + Loop + "/YuanBao Finish\"", "wait " + Ok, "wait 5",
            "touch " + Ok, "wait 10", "touch \"" + Loop + "/Details/Detail3/Sprite (accept)\"", "wait 10",
            "touch \"" + Loop + "/Details/Detail3/Sprite (accept)\"", "wait 5", "touch \"" + Loop + "/Notice/Confirm Button\"", "wait 1s",
            "show " + Loop, "quit"));
        string again = Play(Then(LogIn("loop3", "secret"), "wait " + A + "MainBroad(Clone)", "wait 30", "tap -10 0", "wait " + Loop, "wait 1s",
            "show " + Loop, "quit"));

        Assert.Contains("Detail2/Sprite (accept)/Label label: Accept", output);
        Assert.Contains("Detail3/Sprite (accept)/Label label: Done", output);
        Assert.Contains("Background/Finish label: 1", output);
        Assert.Contains("Detail3/Sprite (accept)/Label label: Done", again);
        Assert.Contains("Background/Finish label: 1", again);
        Assert.Equal(2, Count(ServerLog, "RecvLoopTaskCountMsg 1 loop tasks done today"));
    }

    // A level 40 role holds loop task 5000101 and sky task 6101 in the main town, made a dungeon with their
    // goal's monster: the kill finishes both. The loop board then offers the loop task to claim, and its
    // claim pays the prize the board shows (exp a level-up each 100, gold); the sky board's claim pays
    // the sky task's row.
    [Fact]
    public void ALoopAndASkyTaskFinishedByAKillAreClaimedFromTheirBoardsForTheirPrizes()
    {
        const string Loop = A + "LoopTaskBroad(Clone)", Sky = A + "SkyTaskBoard(Clone)";
        StartServerWithRole("level=40\nhp=200\ntasks=5000101:5;6101:6\n[map8100]\nmaptype=2\nnpcs=21003030,2,1,100,22,32;21003006,2,1,100,42,32;1,1,1,50,36,32", " --firstmap 8100");
        string output = Play(EnterGame("loop5", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 8s", "tap -10 0", "wait " + Loop, "wait 1s",
            "show " + Loop + "/Details/Detail1", "touch \"" + Loop + "/Details/Detail1/Sprite (accept)\"", "wait 1s", "show " + A + "ScreenFlowWord",
            "touch \"" + Loop + "/Close Button\"", "wait 10", "tap 10 0", "wait " + Sky, "wait 10", "touch \"" + Sky + "/Details/Detail1/Sprite (accept)\"", "wait 20", "quit"));

        Assert.Contains("RecvLoopTaskMsg 5000101:4", ServerLog);
        Assert.Contains("Sprite (accept)/Label label: Claim", output);
        Assert.Contains("RecvTaskOverMsg task 5000101", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 400", ServerLog);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 44", ServerLog);
        Assert.Contains("label: Gold +200", output);
        Assert.Contains("RecvTaskOverMsg task 6101", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 40", ServerLog);
        Assert.Contains("RecvChangeMoneyMsg gold 1220", ServerLog);
    }

    // Four loop tasks finished for yuanbao and handed in (no level-up, whose helper board would cover the
    // loop board) bring the next four loop rows on offer; the board counts down to the day's end.
    [Fact]
    public void FourLoopTasksHandedInBringTheNextFourOnOffer()
    {
        const string Loop = A + "LoopTaskBroad(Clone)";
        StartServerWithRole("level=10\nyuanbao=40\nneedexp=100000", " --firstmap 8100");
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string> { "tap -10 0", "wait " + Loop, "wait 10" };
        for (int i = 1; i <= 4; i++)
        {
            string accept = "touch \"" + Loop + "/Details/Detail" + i + "/Sprite (accept)\"";
            lines.AddRange(new[] { accept, "wait 10", accept, "wait 5", "touch \"" + Loop + "/Notice/Confirm Button\"", "wait 20" });
        }
        lines.AddRange(new[] { "show " + Loop, "quit" });
        string output = Play(EnterGame("loop6", lines.ToArray()));

        Assert.Contains("RecvLoopTaskCountMsg 4 loop tasks done today", ServerLog);
        Assert.Contains("RecvLoopTaskMsg 5000501:2 5000602:2 5000703:2 5000804:2", ServerLog);
        Assert.Contains("Detail1/Name label: Loop task 2, green", output);
        Assert.Contains("Detail4/Sprite (accept)/Label label: Accept", output);
        Assert.Contains("RecvLoopTaskTimeMsg", ServerLog);
        Assert.Contains("Background/Time label: 00:", output);
        Assert.DoesNotContain("Time label: 00:00:00", output);
    }

    // At level 40, between the levels of the first rows, the loop tasks show the prizes of its own row.
    [Fact]
    public void TheLoopTasksOfALevelFortyRoleShowItsPrizes()
    {
        const string Loop = A + "LoopTaskBroad(Clone)";
        StartServerWithRole("level=40", " --firstmap 8100");
        string output = Play(EnterGame("loop4", "tap -10 0", "wait " + Loop, "wait 10", "show " + Loop + "/Details", "quit"));

        Assert.Contains("Detail1/Gold label: 200", output);
        Assert.Contains("Detail4/Exp label: 1200", output);
        Assert.DoesNotContain("Exception", output);
    }

    // A role of level 4 kills the dungeon's monster and reaches level 5 (globalconf jijiangkaiqiyindao):
    // the next function's hint comes on the top bar, flies its first-open flight (about 3 s, hidden) and
    // comes back; a touch tells which function opens at which level.
    // A second monster, farther, takes the role to level 8, where the partners open: the hint moves on.
    [Fact]
    public void ALevelUpFromAKillShowsTheNextFunctionsUnlockNotice()
    {
        const string Hint = A + "MainBroad(Clone)/M_top/Top/NewWanFaSimpleBoard(Clone)";
        StartServerWithRole("level=4\n[map9101]\nnpcs=1,1,1,50,36,32,10,100;1,1,1,50,36,60,0,300\ncards=", " --firstmap 9101");
        string output = Play(EnterGame("unlock1", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait " + Hint, "wait 3s", "wait " + Hint,
            "show " + Hint, "touch " + Hint, "wait 5", "show " + A + "ScreenFlowWord", "wait 20s", "show " + Hint, "quit"));

        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 5", ServerLog);
        Assert.Contains("Sprite(icon) sprite: huoban", output);
        Assert.Contains("label: [ff0000][ff0000]Partners open at Lv.[-]8.[-]", output);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 8", ServerLog);
        Assert.Contains("Sprite(icon) sprite: paihangbang", output);
    }

    // The loop task's level cap: a level 99 role's kill is worth ten levels, but the level stops at globalconf
    // MaxHeroLv (100), which the loop prizes have a row for; a second kill brings no level.
    [Fact]
    public void TheLevelStopsAtMaxHeroLv()
    {
        const string Muster = A + "MusterBroad(Clone)";
        StartServerWithRole("level=99\nneedexp=10\n[map9101]\nnpcs=1,1,1,30,36,32,0,100;1,1,1,30,38,32,0,100\ncards=", " --firstmap 9101");
        string output = Play(EnterGame("cap1", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 10s", "show " + Muster, "quit"));

        Assert.Contains("RecvSPCExpMsg exp 100, 100 in all", ServerLog);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 100 exp 0", ServerLog);
        Assert.Equal(1, Count(ServerLog, "RecvSpcLevelUpMsg"));
        Assert.Contains("Level/Label label: 100", output);
    }

    // A VIP role with 10 yuanbao clears the dungeon 9101; entering it again, its quick finish (10
    // yuanbao, globalconf skipFbCost) kills the monster; a second is refused for want of yuanbao.
    [Fact]
    public void AClearedDungeonIsQuicklyFinishedOnceForItsYuanbao()
    {
        const string Quick = A + "MainBroad(Clone)/M_top/Top/But(7kuaisuwancheng)", Ok = A + "Popbox2Broad(Clone)/Button(cancel)";
        // No reward cards after the kills, whose board would cover the quick-finish button.
        StartServerWithRole("vip=1\nyuanbao=10\nhp=200\n[map9101]\ncards=", " --firstmap 9101");
        Play(EnterGame("quick1", "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 12s", "quit"));
        string output = Play(Then(LogIn("quick1", "secret"), "wait " + A + "MainBroad(Clone)", "wait " + Quick, "touch " + Quick, "wait " + Ok, "wait 5",
            "touch " + Ok, "wait 10", "show " + A + "ScreenFlowWord", "wait 3s", "touch " + Quick, "wait " + Ok, "wait 5", "touch " + Ok, "wait 10",
            "show " + A, "quit"));

        Assert.Contains("map 9101 cleared", ServerLog);
        Assert.Contains("RecvChangeMoneyMsg yuanbao 0", ServerLog);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 3", ServerLog);
        Assert.Contains("label: Yuanbao -10", output);
        Assert.Contains("ScreenFlowWord label: Not enough yuanbao", output);
    }
}
