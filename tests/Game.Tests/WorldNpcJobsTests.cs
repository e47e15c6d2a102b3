using Xunit;

/// <summary>
/// World jobs (NPC talk, the town's mini-map, main screen), through the player
/// and the server stand-in.
/// </summary>
public class WorldNpcJobsTests : PlayerSession
{
    const string Dialog = A + "NPCDialogBroad(Clone)";

    // In the main town 8100 (the scene's corner at -32,-32) the mini-map marks the role and the NPCs
    // by name; NPC 11 (4,0) talks the lines of its task, the smith (-4,0) opens the smith, the wish
    // pool (-10,-19) the wish pool, NPC 46 (-6,-19) says it is not open, and the stairs (18,-19) take
    // the role to map 9006.
    [Fact]
    public void TheMainTownsNpcsTalkAndOpenTheirBoards()
    {
        const string Chang = "touch \"" + A + "MainBroad(Clone)/M_Right/right/Button(Chang)\"", Wish = A + "WishPoolBroad(Clone)/PusaPanel";
        StartServerWithRole("level=1", " --firstmap 8100");
        string output = Play(EnterGame("npc1", Chang, "wait 1s", "show " + A + "MiniMapBroad(Clone)", Chang, "wait 10",
            "tap 4 0", "wait 3s", "show " + Dialog,
            "touch " + Dialog + "/buttomLabel/ButtomLabel", "wait 10", "tap -4 0", "wait 3s", "show " + Dialog,
            "touch \"" + Dialog + "/Item/item0/Label(0)\"", "wait " + A + "ItemIntensifyBroad(Clone)", "touch " + A + "ItemIntensifyBroad(Clone)/Close",
            "tap -10 -19", "wait " + Wish, "touch " + Wish + "/BgPanel/PublicBgPanel/CloseButton", "wait 10",
            "tap -6 -19", "wait 2s", "show " + A + "ScreenFlowWord", "tap 18 -19", "wait 10s", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Map sprite: map8100", shown[1]);
        Assert.Contains("Map/Sprite sprite: blue_full_circle", shown[1]);
        Assert.Contains("Map/Wish Pool label: Wish Pool", shown[1]);
        Assert.Contains("Label(Title) label: Npc 11", shown[2]);
        Assert.Contains("Label(info) label:     Good day, traveller.", shown[2]);
        Assert.Contains("Item/item0/Label(0) label: ", shown[3]);
        Assert.Contains("label: Not open yet", shown[4]);
        Assert.DoesNotContain("! no active object", output);
        Assert.Contains("RecvEnterMapMsg map 9006", ServerLog);
    }

    // A role whose guide step (44, past the last) has opened every module of the main screen, with a wing: each
    // button opens its board (then closed by its close button where it has one) or says why not; the
    // mage (the first card) starts with the mage's combo skill.
    [Fact]
    public void EveryMainScreenButtonOpensItsBoardOrSaysWhyNot()
    {
        const string Main = A + "MainBroad(Clone)/", Bottom = Main + "M_center/bottom/plane/", Left = Bottom + "b_but/Left/LeftPlane/", Up = Bottom + "b_but/Up/UpPlane/";
        string[,] buttons = {
            { Main + "M_top/Map/icon/Button(map)", "WorldMapBroad", "\"Close Button\"" }, { Bottom + "b_but/But(7shop)", "ShopBroad", "Button(close)" },
            { Left + "But(1role)", "RoleBroad", "Button(close)" }, { Left + "But(2bag)", "BagBroad", "" },
            { Left + "But(3skill)", "SkillBroad", "\"Fali Panel/Close Button\"" }, { Left + "But(4lead)", "GeneralBroad", "Button(close)" },
            { Left + "But(5chibang)", "WingBoard", "CloseButton" }, { Left + "But(5zhaomu)", "WishPoolBroad", "PusaPanel/BgPanel/PublicBgPanel/CloseButton" },
            { Left + "But(6zhuling)", "ZhulingBroad", "" }, { Up + "But(8paihangbang)", "HonourBroad", "Close" },
            { Up + "But(7xianyu)", "GodRegionBoard", "Close" }, { Up + "But(9set)", "NewComerHelperBroad", "\"Close Button\"" } };
        StartServerWithRole("level=40\nguide=44\nwing=1000001001:1", "");
        var lines = new System.Collections.Generic.List<string>();
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            lines.AddRange(new[] { "touch \"" + buttons[i, 0] + "\"", "wait " + A + buttons[i, 1] + "(Clone)", "wait 10" });
            if (buttons[i, 2] != "") lines.Add("touch " + A + buttons[i, 1] + "(Clone)/" + buttons[i, 2]);
            lines.Add("wait 10");
        }
        string output = Play(EnterGame("main14", Then(lines.ToArray(), "touch \"" + Up + "But(6lixianJingji)\"", "wait 5",
            "show " + A + "ScreenFlowWord", "touch \"" + Bottom + "But(yonghuzhogxin)\"", "wait " + A + "Popbox2Broad(Clone)", "quit")));

        Assert.DoesNotContain("! no active object", output);
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("Athletics opens only in its own town", output);
        Assert.Contains("RecvSkillMsg skill 11101 slot 0", ServerLog);
    }
}
