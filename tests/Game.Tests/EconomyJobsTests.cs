using Xunit;

/// <summary>
/// Economy jobs (shop, recharge, VIP and total recharge, sign-in calendar,
/// seven-day login, daily reward and money tree), through the player and the server stand-in.
/// </summary>
public class EconomyJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/", Shop = A + "ShopBroad(Clone)/", Bag = A + "BagBroad(Clone)/", Tip = A + "TooltipBroad(Clone)/";

    // With 100 yuanbao a herb (10) is bought at once and two rename cards (30 each) through the
    // deal panel; the revive pill (500) is refused for too little yuanbao; the herb sells back to
    // the shop for item_main's price 25.
    [Fact]
    public void TwoGoodsAreBoughtOneIsSoldAndTooLittleMoneyIsRefused()
    {
        StartServerWithRole("guide=44\nyuanbao=100", "");
        string output = Play(EnterGame("shop1", "touch \"" + Main + "M_center/bottom/plane/b_but/But(7shop)\"", "wait " + Shop + "Item", "wait 10",
            "touch " + Shop + "Item/1/item0/Button", "wait 1s", "touch " + Shop + "Item/1/item1/Button", "wait 10",
            "type " + Shop + "DealPanel/Input/Background 2", "wait 5", "touch \"" + Shop + "DealPanel/Button(xiaobuy)\"", "wait 3s",
            "touch " + Shop + "Item/2/item0/Button", "wait 5", "show " + A + "ScreenFlowWord", "show " + Shop,
            "touch \"" + Shop + "Button(close)\"", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(2bag)\"", "wait " + Bag + "Grid", "wait 10",
            "touch " + Bag + "Grid/Item02", "wait 10", "touch \"" + Tip + "TipPanel/Image Button(chushou)\"", "wait 10",
            "touch " + Tip + "SellTipsPanel/Queding", "wait 1s", "show " + Bag, "quit"));

        Assert.Contains("RecvItemChangeMsg bag grid 2 item 3 id 2600001 count 1", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 3 item 4 id 2210011 count 2", ServerLog);
        Assert.Contains("label: Not enough yuanbao", output);
        Assert.Contains("Label(yuanbaoNum) label: 30", output);
        Assert.DoesNotContain("id 2200025", ServerLog);
        Assert.Contains("RecvBuybackGoodsMsg err 0 item 3", ServerLog);
        Assert.Contains("Money/Label(gold) label: 1025", output);
    }

    // On the Wandoujia iOS channel (its SDK logs in), the 30 package and a typed 100 each get an
    // order from the server that goes to the SDK, which answers unpaid, so no yuanbao comes (the
    // money is told once, on entering); a
    // typed "12a" is refused on the spot.
    [Fact]
    public void ARechargeGetsAnOrderAndIsToldUnpaid()
    {
        const string Recharge = A + "RechargeBroad(Clone)/";
        m_Channel = "ios__dj";
        StartServerWithRole("guide=44\nyuanbao=50", "");
        string output = Play("wait " + Create + "Cards", "wait 1s", "type " + Create + "bottom/InputPanel/NameInput Herodj",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + A + "MainBroad(Clone)", "wait 30",
            "touch \"" + Main + "M_center/bottom/plane/b_but/But(7shop)\"", "wait " + Shop + "Item", "touch \"" + Shop + "Button(chongzhi)\"",
            "wait " + Recharge + "RechargePanel", "wait 10", "touch " + Recharge + "RechargePanel/Grid/cell_1/RechargeButton", "wait 1s",
            "type " + Recharge + "Input 12a", "touch " + Recharge + "RechargeButton", "wait 5", "show " + A + "ScreenFlowWord",
            "type " + Recharge + "Input 100", "touch " + Recharge + "RechargeButton", "wait 1s", "quit");

        Assert.Contains("label: Enter a whole number", output);
        Assert.Contains("NM_SPC_PURCHASEMsg order 1 server 1", ServerLog);
        Assert.Contains("payment 1 of 300 coins on server 1 unpaid", output);
        Assert.Contains("payment 2 of 1000 coins on server 1 unpaid", output);
        Assert.Equal(1, Count(ServerLog, "RecvChangeMoneyMsg gold 1000 yuanbao 50"));
    }

    // On 360 the 30 package asks the server for the payment's token, notify address and rate
    // (1043), which start the SDK's recharge of 3000 fen, answered unpaid; billing's login gave the
    // same notify address.
    [Fact]
    public void A360RechargeGetsItsTokenAndIsToldUnpaid()
    {
        const string Recharge = A + "RechargeBroad(Clone)/";
        m_Channel = "a_s360_";
        StartServerWithRole("guide=44\nyuanbao=50", "");
        string notify = "http://127.0.0.1:" + m_Http + "/paynotify";
        string output = Play("wait " + Create + "Cards", "wait 1s", "type " + Create + "bottom/InputPanel/NameInput Hero360",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + A + "MainBroad(Clone)", "wait 30",
            "touch \"" + Main + "M_center/bottom/plane/b_but/But(7shop)\"", "wait " + Shop + "Item", "touch \"" + Shop + "Button(chongzhi)\"",
            "wait " + Recharge + "RechargePanel", "wait 10", "touch " + Recharge + "RechargePanel/Grid/cell_1/RechargeButton", "wait 1s", "quit");

        Assert.Contains("call_back_url=" + notify, ServerLog);
        Assert.Contains("-> 1043 SeReNM_CL_CHECK_TOKEN token sdksession1 notify " + notify + " rate 10", ServerLog);
        Assert.Contains("of 3000 fen by sdkplayer1 on server 1 (notify " + notify + ") unpaid", output);
    }

    // A VIP 2 role that recharged 1000 (100 by yuanBaoBiLi) opens the first top-up button, past
    // its guide step: it claims the VIP 1 and 2 prizes, finds VIP 3's button off (no prizes), sees
    // VIP 2's prize slot again, and claims the total-recharge prizes of 38 and 100. Logged in again, the muster's VIP button opens the board
    // with VIP 1 taken, whose button leads to the limited-time shop, where a good is bought.
    [Fact]
    public void VipAndTotalRechargePrizesAreClaimed()
    {
        const string Vip = A + "VipAndLeiChongBoard(Clone)/VipBoard/", Lc = A + "VipAndLeiChongBoard(Clone)/LeiChongBoard/";
        StartServerWithRole("guide=44\nvip=2\nrecharge=1000\nyuanbao=30", "");
        string output = Play(EnterGame("vip1", "touch \"" + Main + "M_top/Top/top/But(ShouChong)\"", "wait " + Vip + "TakenButton", "wait 10",
            "touch " + Vip + "TakenButton", "wait 1s", "touch " + Vip + "RightButton", "wait 10", "touch " + Vip + "TakenButton", "wait 1s",
            "show " + Vip, "touch " + Vip + "RightButton", "wait 10", "touch " + Vip + "TakenButton", "wait 1s",
            "touch " + Vip + "LeftButton", "wait 10", "show " + Vip + "Items",
            "touch " + A + "VipAndLeiChongBoard(Clone)/Common/LcTab", "wait 10", "touch " + Lc + "TakenButton", "wait 1s",
            "touch " + Lc + "RightButton", "wait 10", "touch " + Lc + "TakenButton", "wait 1s", "show " + Lc, "quit"));

        Assert.Contains("RecvGetVipAwardMsg err 0 flag 3", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 3 item 4 id 2210011 count 2", ServerLog);
        Assert.DoesNotContain("SendGetVipAwardMsg level 3", ServerLog);
        Assert.Contains(" item/SlicedSprite sprite: lv", output);
        Assert.Contains("RecvGetTotalPayAwardMsg err 0 flag 3", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 5 item 6 id 2210011 count 1", ServerLog);
        Assert.Equal(2, Count(output, "TakenButton/Sprite (lingqu)/Label label: To the shop"));

        output = Play(Then(LogIn("vip1", "secret"), "wait " + Main, "wait 30", "touch " + A + "MusterBroad(Clone)/feizhandou/vip/Button(vip)",
            "wait " + Vip + "TakenButton", "wait 10", "touch " + Vip + "LeftButton", "wait 10", "show " + Vip, "touch " + Vip + "TakenButton",
            "wait " + Shop + "Item", "wait 10", "show " + Shop + "Item", "touch " + Shop + "Item/1/item0/Button", "wait 1s", "quit"));

        Assert.Contains("RecvSpcInfoMsg role 100001 Herovip1 level 1 vip 2 gold 1000 yuanbao 30 fame 0 stamina 100 prizes taken vip 3 total 3", ServerLog);
        Assert.Contains("TakenButton/Sprite (lingqu)/Label label: To the shop", output);
        Assert.Equal(2, Count(ServerLog, "SendGetVipAwardMsg"));
        Assert.Contains("item0/Label(name) label: Refine stone", output);
        Assert.Contains("RecvItemChangeMsg bag grid 6 item 7 id 2300100 count 1", ServerLog);
    }

    // On the calendar's 6/10/2014 (a Sunday first of the month), past the guide step: today is
    // signed for its item and the 9th made up for PatchSignInCost 10 of the 15 yuanbao; the 8th is
    // refused for too little yuanbao; today signed again is answered with the month; the two days'
    // streak takes the first tier's award.
    [Fact]
    public void TwoDaysAreSignedInAndTheStreakAwardTaken()
    {
        const string Board = A + "EverydayQianDaoBoard(Clone)/", Popbox = A + "Popbox2Broad(Clone)/";
        StartServerWithRole("guide=44\nyuanbao=15\nsigndate=6/10/2014", "");
        string output = Play(EnterGame("sign1", "touch \"" + Main + "M_top/Top/But(5qiandao)\"", "wait " + Board + "Calendar", "wait 1s",
            "touch " + Board + "Calendar/line1/item2", "wait 1s", "touch " + Board + "Calendar/line1/item1", "wait 10",
            "touch \"" + Popbox + "Button(cancel)\"", "wait 3s", "touch " + Board + "Calendar/line1/item0", "wait 10",
            "touch \"" + Popbox + "Button(cancel)\"", "wait 5", "show " + A + "ScreenFlowWord", "touch " + Board + "Calendar/line1/item2", "wait 10", "show " + Board,
            "touch " + Board + "Lianqian/Button0", "wait 10", "touch \"" + Board + "LianQianPanel/Award/DangWeiRank/DangWei0/Button(lingqu)\"", "wait 1s", "quit"));

        Assert.Contains("RecvItemChangeMsg bag grid 2 item 3 id 2210011 count 1", ServerLog);
        Assert.Contains("SendQianDaoAndBuQianMsg day 9, made up for 10", ServerLog);
        Assert.Matches("day 10, signed, [^\n]*refused\r?\n[^\n]*RecvQianDaoInfoMsg 6/10/2014 signed 1536 streak 2", ServerLog);
        Assert.Contains("label: Not enough yuanbao", output);
        Assert.DoesNotContain("day 8", ServerLog);
        Assert.Contains("Label(lianxuqiandaoTianshu) label: Signed in 2 days", output);
        Assert.Contains("RecvGetLianQianAwardMsg result 0", ServerLog);
        Assert.Contains("signed 1536 streak 2 tiers 10000", ServerLog);
    }

    // A level 5 role (denglujianglikaiqi) that entered on two days before is told its third
    // (RecvLeiJiLoginPushMsg): it takes the awards of days 1 and 2; day 5's is refused for too few
    // login days.
    [Fact]
    public void TheSevenDayLoginGivesTwoDaysAwards()
    {
        const string Board = A + "LeiJiLoginBoard(Clone)/";
        StartServerWithRole("guide=44\nlevel=5\nlogindays=2", "");
        string output = Play(EnterGame("login7", "touch \"" + Main + "M_top/Top/top/Button(leijilogin)\"", "wait " + Board + "Days", "wait 10",
            "show " + Board + "Label(Tishi)", "touch \"" + Board + "Button(lingqu)\"", "wait 1s", "touch " + Board + "Days/day1", "wait 5",
            "touch \"" + Board + "Button(lingqu)\"", "wait 1s", "touch " + Board + "Days/day4", "wait 5", "touch \"" + Board + "Button(lingqu)\"", "wait 5",
            "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("RecvLeiJiLoginPushMsg days 3 left 4 taken 0", ServerLog);
        Assert.Contains("label: 3", output);
        Assert.Contains("RecvLeiJiLoginGetAwardMsg result 0 taken 3", ServerLog);
        Assert.Contains("RecvLeiJiLoginGetAwardMsg result 2 taken 3", ServerLog);
        Assert.Contains("label: Not enough login days", output);
    }

    // In town 8100 the money tree (T48) is shaken before any reward waits (refused); the main
    // screen's login button shows the day's reward, and the tree, shaken again, takes it into the
    // bag; asked again, the reward is taken already.
    [Fact]
    public void TheMoneyTreeTakesTheDaysLoginReward()
    {
        const string Board = A + "DengluBroad(Clone)/", Login = Main + "M_top/Top/top/But(2login)";
        StartServerWithRole("guide=44", " --firstmap 8100");
        string output = Play(EnterGame("tree1", "tap -6 6", "wait 3s", "show " + A + "ScreenFlowWord", "touch \"" + Login + "\"",
            "wait " + Board + "Qiandao", "wait 10", "show " + Board + "Qiandao", "touch \"" + Board + "Close Button\"", "wait 3s",
            "tap -6 6", "wait 6s", "touch \"" + Login + "\"", "wait 1s", "quit"));

        Assert.Contains("label: No login reward is waiting today", output);
        Assert.Contains("Item0/Count label: 100", output);
        Assert.Contains("RecvItemChangeMsg bag grid 2 item 3 id 2300000 count 100", ServerLog);
        Assert.Contains("SeReNM_LOGIN_REWARD code 1 items 2300000:100;2300001:10", ServerLog);
        Assert.Contains("SeReNM_LOGIN_REWARD code 2", ServerLog);
    }
}
