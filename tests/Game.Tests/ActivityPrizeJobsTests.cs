using Xunit;

/// <summary>
/// Prize jobs (road to the west, KaiFu, YunYing, gift codes, wish pool), through the player and the server stand-in.
/// </summary>
public class ActivityPrizeJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/", KaiFu = A + "OpenActivityBoard(Clone)/",
        YunYing = A + "ActivityYYNewBoard(Clone)/", West = A + "RoadToWestBoard(Clone)/";

    // A level-10 role logged in two days in a row asks for the series on the HUD: the board shows
    // day 1, whose prize it takes, then day 2's; day 3 is not reached and is refused on the board.
    [Fact]
    public void RoadWestPrizesOfTheDaysLoggedInAreTaken()
    {
        StartServerWithRole("level=10\nseriesdays=2\n[westwalk]\nday1=2300000:100\nday2=2300001:5;2300000:10\nday3=2300001:50", "");
        string take = "touch \"" + West + "Day Button\"";
        string output = Play(EnterGame("west12", "touch " + Main + "M_top/Top/top/Button(lianxulogin)", "wait " + West + "Items", "wait 5",
            "show " + West, take, "wait 1s", take, "wait 1s", "show " + West, take, "wait 5", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("RecvSERIESLOGINSTATE days in a row 2 of 3, taken ", ServerLog);
        Assert.Contains("CurrentDay label: 1", output);
        Assert.DoesNotContain("Condition label: 2/1", output);
        Assert.Contains("SendGETSERIESLOGINAWARD day 1, prize 2300000:100", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 4 item 5 id 2300000 count 10", ServerLog);
        Assert.Contains("RecvSERIESLOGINSTATE days in a row 2 of 3, taken 1,2", ServerLog);
        Assert.Contains("Condition label: 2/3", output);
        Assert.Contains("label: Not reached yet", output);
        Assert.Equal(2, Count(ServerLog, "SendGETSERIESLOGINAWARD"));
    }

    // The open-server activities come on entering: the levels ranking shows the top three and
    // the level-10 role, first, claims its prize (the hidden button of ranks 2-3 takes nothing);
    // then the prizes of levels 5 and 10 of the levels activity, each by its own button; a prize
    // taken is refused on the board.
    [Fact]
    public void KaiFuPrizesAreClaimedOnceAndTheRankingShowsTheTopThree()
    {
        StartServerWithRole("level=10\n[kaifu]\nids=1;2\n[kaifu1]\ntype=11\nshow=1\ndays=5\nstage0=2300001-9\nparam0=1\nstage1=2300001-3\nparam1=2-3"
            + "\n[kaifu2]\ntype=1\ndays=5\ncontent=Reach the levels\nstage0=2300000-100\nparam0=5\nstage1=2300001-5;2300000-10\nparam1=10\nstage2=2300001-50\nparam2=20", "");
        string output = Play(EnterGame("kaifu13", "touch " + Main + "M_top/Top/top/Button(Kaifuhudong)", "wait " + KaiFu + "Move", "wait 1s",
            "show " + KaiFu + "ThreePersonData", "touch \"" + KaiFu + "Move/Stage0/Lingqu Button\"", "wait 1s", "touch \"" + KaiFu + "Move/Stage1/Lingqu Button\"", "wait 5",
            "touch " + KaiFu + "Tags/Tag0(Clone)", "wait 5",
            "touch \"" + KaiFu + "Move/Stage0/Lingqu Button\"", "wait 1s", "touch \"" + KaiFu + "Move/Stage1/Lingqu Button\"", "wait 3s",
            "touch \"" + KaiFu + "Move/Stage0/Lingqu Button\"", "wait 5", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("Rank0/Label(name) label: Herokaifu13", output);
        Assert.Contains("RecvOpenActivityStateMsg 1:100000 2:110000", ServerLog);
        Assert.Contains("SendOpenActivityAwardMsg activity 1 stage 0, prize 2300001-9", ServerLog);
        Assert.Contains("SendOpenActivityAwardMsg activity 2 stage 1, prize 2300001-5;2300000-10", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 5 item 6 id 2300000 count 10", ServerLog);
        Assert.Contains("label: Claimed already", output);
        Assert.Equal(3, Count(ServerLog, "SendOpenActivityAwardMsg"));
        Assert.DoesNotContain("Exception", output);
    }

    // The operations activities come on entering; the level-10 role claims the levels activity's
    // prizes of levels 5 and 10, each the stage the board shows, and the prize of level 20 is
    // refused with the way to the map.
    [Fact]
    public void YunYingLevelPrizesAreClaimedStageByStage()
    {
        StartServerWithRole("level=10\n[yunying]\nids=7\n[yunying7]\ntype=1\ndays=3\ntotaldays=10\ntitle=Levels\ncontent=Reach the levels"
            + "\nremark2=Prize of level 5;Prize of level 10;Prize of level 20\nstage0=2300000-100\nparam0=5\nstage1=2300001-5\nparam1=10\nstage2=2300001-50\nparam2=20", "");
        string get = "touch \"" + YunYing + "All Buttons/GetPrize Button\"";
        string output = Play(EnterGame("yy14", "touch " + Main + "M_top/Top/But(3huodong)", "wait " + YunYing + "Detail", "wait 1s",
            "show " + YunYing + "Detail", get, "wait 1s", "show " + YunYing + "Detail", get, "wait 3s", get, "wait 5", "show " + A + "ScreenFlowWord",
            "show " + A + "Popbox2Broad(Clone)", "quit"));

        Assert.Contains("RecvYunYingStateMsg 7:110000", ServerLog);
        Assert.Contains("Label(prize) label: Prize of level 5", output);
        Assert.Contains("Label(prize) label: Prize of level 10", output);
        Assert.Contains("SendYunYingAwardMsg activity 7 stage 0, prize 2300000-100", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 3 item 4 id 2300001 count 5", ServerLog);
        Assert.Equal(2, Count(ServerLog, "SendYunYingAwardMsg"));
        Assert.Contains("label: Not reached yet", output);
        Assert.Contains("label: Your level is too low for this award. Go to the map?", output);
    }

    // The newcomer helper's gift-code tab: an empty code is refused on the board, a code of the
    // stand-in's settings gives its prizes once, and an unknown one is not valid; on another tab,
    // with the gift tab shown, the helper is closed.
    [Fact]
    public void AGiftCodeIsTakenOnceAndAnEmptyOneIsRefused()
    {
        StartServerWithRole("[giftcode]\nGIFT1=2300001:7;2300000:3", "");
        const string Helper = A + "NewComerHelperBroad(Clone)/duijiangyouli/";
        string ok = "touch \"" + Helper + "Confirm Button\"", type = "type \"" + Helper + "SlicedSprite (shurukuang)\" ";
        string word = "show " + A + "ScreenFlowWord";
        string output = Play(EnterGame("code10", "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(9set)", "wait " + A + "NewComerHelperBroad(Clone)", "wait 5",
            "touch \"" + A + "NewComerHelperBroad(Clone)/duihuanyoujiang_button/Sprite (duihuanyoujiang1)\"", "wait 5", ok, "wait 5", word, "wait 3s",
            type + "GIFT1", ok, "wait 1s", word, "wait 3s", ok, "wait 1s", word, "wait 3s", type + "GIFT9", ok, "wait 1s", word,
            "touch \"" + A + "NewComerHelperBroad(Clone)/caozuozhinan_button/Sprite (caozuozhinan1)\"", "wait 5", "touch \"" + A + "NewComerHelperBroad(Clone)/Close Button\"",
            "wait 5", "show " + A + "NewComerHelperBroad(Clone)", "quit"));

        Assert.Contains("label: Enter a code", output);
        Assert.Contains("ExchangeMsg code GIFT1, prize 2300001:7;2300000:3", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 3 item 4 id 2300000 count 3", ServerLog);
        Assert.Contains("label: Claimed", output);
        Assert.Contains("label: This code was used already", output);
        Assert.Contains("label: The code is not valid", output);
        Assert.Equal(3, Count(ServerLog, "<- 2013 ExchangeMsg"));
        Assert.Contains("! no active object " + A + "NewComerHelperBroad(Clone)", output);
    }

    // The wish pool: a single wish and ten free wishes fill the pool's lingqi by 40 each, and each
    // full pool gives the partner's souls; ten more before their free time want yuanbao the role
    // does not have.
    [Fact]
    public void TwoWishesFillThePoolAndTenMoreWantYuanbao()
    {
        StartServerWithRole("level=40\nguide=44\n[wish]\npartner=710001\nsouls=3\nstep=40", "");
        const string Pool = A + "WishPoolBroad(Clone)/PusaPanel/";
        string output = Play(EnterGame("wish11", "touch " + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(5zhaomu)", "wait " + Pool + "ShangXiangButton",
            "wait 1s", "touch " + Pool + "ShangXiangButton", "wait 8s", "touch \"" + Pool + "ShangXiangButton/Sprite (shangxiang)\"", "wait 15s",
            "show " + Pool, "touch \"" + Pool + "ShangXiangButton/Sprite (shangxiang)\"", "wait 5", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("RecvLingQiMsg 40", ServerLog);
        Assert.Contains("RecvLingQiMsg 80,100,40,80,100,40,80,100,40,80", ServerLog);
        Assert.Contains("RecvPartnerOpenCntMsg souls of 710001: 9", ServerLog);
        Assert.Contains("TipLabel5 label: 80%", output);
        Assert.Contains("TipLabel4 label: You have no Wish incense", output);
        Assert.Contains("TipLabel22 label: Free in 00:59:", output);
        Assert.Contains("label: Not enough yuanbao", output);
        Assert.Equal(2, Count(ServerLog, "<- 3056 SendNM_QUE_WISH_PARTNER"));
    }
}
