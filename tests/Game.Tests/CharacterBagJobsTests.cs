using Xunit;

/// <summary>
/// Character jobs (blacksmith gems, bag, rename), through the player and the server stand-in.
/// </summary>
public class CharacterBagJobsTests : PlayerSession
{
    const string Bag = A + "BagBroad(Clone)/", Store = A + "CangkuBroad(Clone)/", Tip = A + "TooltipBroad(Clone)/";
    const string BagButton = A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(2bag)";

    // A weapon is stored and taken back, which, new in the bag and better than nothing worn, the
    // auto-dress board offers and puts on; two of three herbs are sold for item_main's price 25
    // each, after asking to sell more than the three (refused).
    [Fact]
    public void AnItemIsStoredTakenBackAndWornAndHerbsAreSold()
    {
        StartServerWithRole("guide=44\nitems=11000101:1;2600001:3", "");
        string output = Play(EnterGame("bag5", "touch \"" + BagButton + "\"", "wait " + Bag + "Grid", "wait 10",
            "touch " + Bag + "Grid/Item00", "wait 10", "touch \"" + Tip + "TipPanel/Image Button(cunru)\"", "wait " + Store + "Grid", "wait 1s",
            "touch " + Store + "Grid/Item00", "wait 10", "touch \"" + Tip + "TipPanel/Image Button(cunru)\"", "wait " + A + "AutoDressBroad(Clone)", "wait 10",
            "show " + A + "AutoDressBroad(Clone)", "touch \"" + A + "AutoDressBroad(Clone)/use Button\"", "wait 1s",
            "touch " + Bag + "Grid/Item01", "wait 10", "touch \"" + Tip + "TipPanel/Image Button(chushou)\"", "wait 10",
            "touch " + Tip + "SellTipsPanel/Add", "wait 5", "show " + A + "ScreenFlowWord", "touch " + Tip + "SellTipsPanel/Reduce", "wait 5",
            "touch " + Tip + "SellTipsPanel/Queding", "wait 1s", "show " + Bag, "quit"));

        Assert.Contains("RecvItemChangeMsg store grid 0 item 1 id 11000101 count 1", ServerLog);
        Assert.Contains("Label(attr) label: Life+10", output);
        Assert.Contains("RecvItemChangeMsg equip grid 0 item 1 id 11000101 count 1", ServerLog);
        Assert.Contains("label: You do not have that many", output);
        Assert.Contains("SendSaleGoodsMsg item 2 id 2600001 x2", ServerLog);
        Assert.Contains("Money/Label(gold) label: 1050", output);
        Assert.Contains("Grid/Item01/Count label: 1", output);
    }

    // Two rename cards (globalconf ChangeNameItemID): an empty name is refused on the spot, then
    // each card renames the role once, and the main screen shows the last name.
    [Fact]
    public void TwoRenameCardsRenameTheRoleTwice()
    {
        const string Rename = A + "ChangeNameBroad(Clone)/";
        StartServerWithRole("guide=44\nitems=2210011:2", "");
        string[] use = { "touch \"" + BagButton + "\"", "wait " + Bag + "Grid", "wait 10", "touch " + Bag + "Grid/Item00", "wait 10",
            "touch \"" + Tip + "TipPanel/Image Button(use)\"", "wait " + Rename + "NameInput", "wait 10" };
        string output = Play(EnterGame("ren6", Then(Then(use, "touch \"" + Rename + "OK Button\"", "wait 5", "show " + A + "ScreenFlowWord",
            "type " + Rename + "NameInput Firstname", "touch \"" + Rename + "OK Button\"", "wait 1s"), Then(use,
            "type " + Rename + "NameInput Secondname", "touch \"" + Rename + "OK Button\"", "wait 1s", "show " + A + "MusterBroad(Clone)", "quit"))));

        Assert.Contains("label: Enter a name", output);
        Assert.Contains("RecvChangeNameMsg result 0 Firstname", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 0 item 1 id 2210011 count 0", ServerLog);
        Assert.Contains("Mustername label: Secondname", output);
        Assert.Equal(2, Count(ServerLog, "SendChangeNameMsg"));
    }
}
