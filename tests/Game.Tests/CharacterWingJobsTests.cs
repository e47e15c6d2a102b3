using Xunit;

/// <summary>
/// Character jobs (wings, infusion, rides, cultivation, meditation),
/// through the player and the server stand-in.
/// </summary>
public class CharacterWingJobsTests : PlayerSession
{
    const string Left = A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/";
    const string Flow = A + "ScreenFlowWord";

    // A role without a wing, past the wing's guide step, opens the board on the first wing it
    // is given; one rank dan gives half the blessing, ten are refused with two in the bag, and a
    // rank-up with yuanbao reaches the next wing; the second has too little yuanbao left.
    [Fact]
    public void WingRankedWithADanAndWithYuanbao()
    {
        const string Wing = A + "WingBoard(Clone)/Rank/";
        StartServerWithRole("level=40\nguide=44\nyuanbao=15\nitems=2700104:3", "");
        string output = Play(EnterGame("wing11", "touch \"" + Left + "But(5chibang)\"", "wait " + Wing, "wait 10",
            "touch \"" + Wing + "Dan/Button(StartRank)\"", "wait 1s", "show " + Wing,
            "touch \"" + Wing + "Dan/item0/Button(ten)\"", "touch \"" + Wing + "Dan/Button(StartRank)\"", "wait 10", "show " + Flow,
            "touch \"" + Wing + "Button(UseYuanBao)\"", "wait 2s", "show " + Wing, "show " + Flow,
            "touch \"" + Wing + "Button(UseYuanBao)\"", "wait 2s", "show " + Flow, "quit"));

        Assert.Contains("Progress Bar(bless)/Label label: 50", output);
        Assert.Contains("label: You have no such item", output);
        Assert.Contains("Label(rankAndName) label: Level 1  Wing 1  2", output);
        Assert.Contains("Label(YuanBao) label: 5", output);
        Assert.Contains("Value/Label1 label: 10", output);
        Assert.Contains("RecvWingRankUpMsg err 2 blessing 0 wing 1000001002", ServerLog);
        Assert.Contains("label: Not enough yuanbao", output.Split("> show ")[5]);
    }

    // One infusion dan gives progress, ten take the wing up two levels, and with none left the
    // board sends the user to the shop instead.
    [Fact]
    public void WingInfusedOnceThenTenTimesThenSentToTheShop()
    {
        const string Board = A + "ZhulingBroad(Clone)/";
        StartServerWithRole("level=40\nguide=44\nwing=1000001001:0\nitems=2700102:11", "");
        string output = Play(EnterGame("wing12", "touch \"" + Left + "But(6zhuling)\"", "wait " + Board, "wait 10",
            "touch \"" + Board + "All Buttons/StartZhulingButton\"", "wait 10", "show " + Board, "show " + Flow, "wait 2s",
            "touch \"" + Board + "Item/Button(ten)\"", "touch \"" + Board + "All Buttons/StartZhulingButton\"", "wait 10",
            "show " + Board, "show " + Flow, "wait 3s", "show " + Board + "Orbs",
            "touch \"" + Board + "All Buttons/StartZhulingButton\"", "wait " + A + "ShopBroad(Clone)", "quit"));

        Assert.Contains("Progress Bar/Label label: 5/10", output);
        Assert.Contains("label: +1", output);
        Assert.Contains("Progress Bar/Label label: 25/30", output);
        Assert.Contains("label: +10, level 2 reached", output);
        Assert.Contains("Button1/Label label: [f6fbab]Level 3[-]", output);
        Assert.DoesNotContain("! no active object " + A + "ShopBroad(Clone)", output);
        Assert.Equal(2, Count(ServerLog, "SendWingLevelUpMsg type"));
    }

    // The main screen's ride button lists the role's two rides; one is summoned, the other is
    // refused while it is, then the first is dismissed and the second summoned.
    [Fact]
    public void RideSummonedRefusedDismissedAndTheOtherSummoned()
    {
        const string Board = A + "RideBroad(Clone)";
        StartServerWithRole("level=40\nguide=44\nrides=Cloud;Crane", "");
        string output = Play(EnterGame("ride13", "touch \"" + A + "MainBroad(Clone)/M_top/Top/Button(0qicheng)\"", "wait " + Board, "wait 10",
            "touch " + Board + "/Items/Item0/CallButton", "wait 1s", "show " + Board, "touch " + Board + "/Items/Item1/CallButton", "wait 10",
            "show " + Flow, "touch " + Board + "/Items/Item0/CallButton", "wait 1s", "touch " + Board + "/Items/Item1/CallButton", "wait 1s",
            "show " + Board, "quit"));

        Assert.Contains("Items/Item1/Label label: Crane", output);
        Assert.Contains("Items/Item0/CallButton sprite: xiuxi char", output);
        Assert.Contains("label: Get off the mount first", output);
        Assert.Contains("Items/Item0/CallButton sprite: zhaohuan char\n  Items/Item1/Label label: Crane\n  Items/Item1/CallButton sprite: xiuxi char", output.Replace("\r", ""));
        Assert.Contains("RecvNM_RECV_DISSUMM_RIDE err 0 ride 1", ServerLog);
    }

    // The cultivation NPC of the main town (T40ShuangXiu at 32,26) opens the board; a round
    // with the first partner and one with the next (a free refresh) fill the bar with the space key
    // and open the box, which gives the partner's prize (cultivateinfo exp); a third is refused, no
    // rounds being left.
    [Fact]
    public void TwoCultivationRoundsThenNoneLeft()
    {
        const string Board = A + "CultivateBroad(Clone)/";
        StartServerWithRole("level=40\nguide=44\ncultivate=2", " --firstmap 8100");
        var space = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 25; i++) space.Add("key Space");
        string[] round = Then(Then(new[] { "touch \"" + Board + "Start Button\"", "wait " + Board + "Doing" }, space.ToArray()),
            "wait \"" + Board + "Finish/Box Button\"", "touch \"" + Board + "Finish/Box Button\"", "wait " + Board + "OpenBox");
        string output = Play(EnterGame("culti15", Then(Then(Then(new[] { "tap 0 -6", "wait " + Board, "wait 10", "show " + Board + "Label(remain)" }, round),
            Then(new[] { "touch \"" + Board + "Refresh Button\"", "wait 10", "show " + Board + "Heads" }, round)),
            "touch \"" + Board + "Start Button\"", "wait 10", "show " + Flow, "show " + Board + "Label(remain)", "quit")));

        Assert.Contains("label: 2", output);
        Assert.Contains("head1 sprite: head1 grey", output);
        Assert.DoesNotContain("! no active object", output);
        Assert.Contains("label: No cultivation times left", output);
        Assert.Equal(2, Count(ServerLog, "CultiBeginMsg err 0"));
        Assert.Contains("RecvCultivateTimesMsg rounds 0", ServerLog);
        Assert.Contains("SendCultivatePrizeMsg partner 1", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 10, 10 in all", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 20, 30 in all", ServerLog);
    }

    // In the main town, meditation is refused beside the NPCs, begun away from them; on the
    // next login the meditation's reward is offered and its exp given: the dearer tier is taken for
    // the role's one yuanbao (twice the exp), the other paid tier is then refused for want of
    // yuanbao, and the free one closes the board.
    [Fact]
    public void MeditationBegunAndItsRewardOfferedOnTheNextLogin()
    {
        const string Dazuo = "touch \"" + A + "MainBroad(Clone)/M_Left/But(3dazuo)\"", Board = A + "RestTipBroad(Clone)";
        StartServerWithRole("level=20\nguide=44\nyuanbao=1", " --firstmap 8100");
        string first = Play(EnterGame("zazen16", Dazuo, "wait 10", "show " + Flow, "tap -15 15", "wait 5s", Dazuo, "wait 1s", "quit"));
        string output = Play(Then(LogIn("zazen16", "secret"), "wait " + Board, "wait 10", "show " + Board, "touch " + Board + "/Choice2",
            "touch " + Board + "/SureButton", "wait 3s", "touch " + Board + "/Choice1", "touch " + Board + "/SureButton", "wait 10", "show " + Flow,
            "touch " + Board + "/Choice0", "touch " + Board + "/SureButton",
            "wait 10", "show " + Board, "quit"));

        Assert.Contains("label: You cannot meditate here", first);
        Assert.Contains("SeReZazenBeginMsg begun", ServerLog);
        Assert.Matches("Labels/Label3 label: .*Rest reward: .*[1-9]", output);
        Assert.Contains("label: Not enough yuanbao", output);
        Assert.Contains("! no active object " + Board, output);
        System.Text.RegularExpressions.Match award = System.Text.RegularExpressions.Regex.Match(ServerLog, @"RecvZazenOfflineAwardMsg (\d+) ");
        int exp = int.Parse(award.Groups[1].Value);
        Assert.Contains("RecvSPCExpMsg exp " + exp + ", " + exp + " in all", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg tier 2"));
        Assert.Contains("RecvChangeMoneyMsg gold 1000 yuanbao 0", ServerLog);
        Assert.Contains(", " + exp * 2 + " in all", ServerLog);
    }
}
