using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// System jobs (settings, quit, popups and input blocking, tips and
/// notices, window order), through the player and the server stand-in.
/// </summary>
public class SystemJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";
    const string Helper = A + "NewComerHelperBroad(Clone)/";
    const string Settings = Helper + "SystemSettingBoard(Clone)/";

    // The helper's settings tab: a drag short of the middle leaves music on; each switch dragged
    // across turns off and the hide button hides the other players; closed and opened again the
    // board shows them so, one dragged back is on again, and music and sound are kept.
    [Fact]
    public void EverySettingIsSwitchedAndKept()
    {
        string[] open = { "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(9set)", "wait " + Helper, "wait 10" };
        string output = Play(EnterGame("set1", Then(Then(open, "touch \"" + Helper + "xitongshezhi_button/Sprite (xitongshezhi1)\"", "wait 1s",
            "drag " + Settings + "Music 4 0 3", "wait 5", "show " + Settings, "drag " + Settings + "Music 30 0 3", "drag " + Settings + "SoundEffect 30 0 3",
            "drag " + Settings + "SceneEffect 30 0 3", "drag " + Settings + "AttackEffect 30 0 3", "touch " + Settings + "HideOther", "wait 5",
            "touch " + Settings + "Close", "wait 5"), Then(open, "wait 1s", "show " + Settings, "drag " + Settings + "SceneEffect -30 0 3", "wait 5",
            "show " + Settings, "quit"))));

        string[] shown = output.Split("> show ");
        Assert.Contains("Music/Background sprite: on (1)", shown[1]);
        Assert.Contains("HideOther/Background sprite: off (2)", shown[1]);
        foreach (string s in new[] { "Music", "SoundEffect", "SceneEffect", "AttackEffect" })
            Assert.Contains(s + "/Background sprite: off (2)", shown[2]);
        Assert.Contains("HideOther/Background sprite: on (1)", shown[2]);
        Assert.Contains("SceneEffect/Background sprite: on (1)", shown[3]);
        string prefs = File.ReadAllText(Path.Combine(m_Root, "run", "Android", "data", "game", "files", "PlayerPrefs.txt"));
        Assert.Contains("Music\t0", prefs);
        Assert.Contains("Sound\t0", prefs);
        Assert.DoesNotContain("Exception", output);
    }

    // The user centre's prompt: its text and two buttons; while it is up its blocker takes a
    // touch on the settings button, which opens nothing; Cancel closes it and the same touch opens
    // the helper; asked again, OK leaves the game (the process ends, the gateway sees it go).
    [Fact]
    public void APopupBlocksTouchesAndAnswersBothButtons()
    {
        const string Box = A + "Popbox2Broad(Clone)/", Centre = Main + "M_center/bottom/plane/But(yonghuzhogxin)";
        const string Set = Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(9set)";
        string output = Play(EnterGame("pop1", "touch " + Centre, "wait " + Box, "wait 5", "show " + Box, "touch " + Set, "wait 10",
            "show " + A, "touch " + Box + "Button(leftOk)", "wait 5", "touch " + Set, "wait " + Helper, "wait 10", "show " + Helper,
            "touch " + Centre, "wait " + Box, "wait 5", "touch " + Box + "Button(cancel)", "wait 10", "show " + A, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Label(noticeCenter) label: Leave the game?", shown[1]);
        Assert.Contains("Button(leftOk)/Label label: Cancel", shown[1]);
        Assert.Contains("Button(cancel)/Label label: OK", shown[1]);
        Assert.Contains("the touch goes to Popbox2Broad(Clone)", shown[1]);
        Assert.DoesNotContain("  NewComerHelperBroad(Clone)/", shown[2]);
        Assert.Equal(4, shown.Length);
        // The server sees the quit player's connection go a moment after the player ends.
        System.Threading.SpinWait.SpinUntil(() => ServerLog.Contains("gateway#1 closed"), 5000);
        Assert.Contains("gateway#1 closed", ServerLog);
    }

    // The back key (Escape) opens the quit board with its five tips of the role's level band;
    // Stay closes it and the game goes on; asked again, Leave closes the connection and quits
    // the player (the gateway sees it go).
    [Fact]
    public void TheBackKeyQuitsAfterAsking()
    {
        const string Board = A + "QuitGameBroad(Clone)/";
        string output = Play(EnterGame("quit1", "key Escape", "wait " + Board, "wait 10", "show " + Board,
            "touch \"" + Board + "CancelButton/SlicedSprite (anniu)\"", "wait 5", "show " + Main + "M_top/Map", "key Escape", "wait " + Board, "wait 10",
            "touch \"" + Board + "OKButton/SlicedSprite (anniu)\"", "wait 10", "show " + A, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Title label: Before you go", shown[1]);
        Assert.Contains("Content/Label0 label: Follow the main task to level up", shown[1]);
        Assert.Contains("Content/Label4 label: Sign in every day for rewards", shown[1]);
        Assert.Contains("OKButton/Sprite label: Leave", shown[1]);
        Assert.Contains("CancelButton/Sprite label: Stay", shown[1]);
        Assert.Contains("label: Map 1001", shown[2]);
        Assert.Equal(3, shown.Length);
        Assert.Contains("Application.Quit", shown[2]);
        // The server sees the quit player's connection go a moment after the player ends.
        System.Threading.SpinWait.SpinUntil(() => ServerLog.Contains("gateway#1 closed"), 5000);
        Assert.Contains("gateway#1 closed", ServerLog);
    }

    // On entering, the tips board shows the new task's tip and then the welcome, two seconds each,
    // and then hides; the athletics button outside the athletics town floats its refusal, which
    // goes after two seconds (the guide step shows the button).
    [Fact]
    public void TheTipsAndANoticeAreRead()
    {
        const string Tips = A + "TipsBoard(Clone)";
        StartServerWithRole("guide=44", "");
        string output = Play(Then(EnterGame("tip1").SkipLast(1).ToArray(), "wait " + Tips, "show " + Tips, "wait 2.5s", "show " + Tips,
            "wait 2.5s", "show " + Tips, "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(6lixianJingji)", "wait 5",
            "show " + A + "ScreenFlowWord", "wait 2s", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Tips/Label label: New task", shown[1]);
        Assert.Contains("Tips/Label label: Welcome", shown[2]);
        Assert.Contains("! no active object " + Tips, shown[3]);
        Assert.Contains("label: Athletics opens only in its own town", shown[4]);
        Assert.Contains("! no active object " + A + "ScreenFlowWord", shown[5]);
    }

    // The boards of the priority groups replace each other (PriorityManager): the wish pool closes
    // the bag and the bag the wish pool; the recharge board, which takes no part, opens over the
    // wish pool and closes back to it.
    [Fact]
    public void WindowsStackInTheCodesOrder()
    {
        const string Left = Main + "M_center/bottom/plane/b_but/Left/LeftPlane/", Wish = A + "WishPoolBroad(Clone)/PusaPanel", Pay = A + "RechargeBroad(Clone)";
        StartServerWithRole("guide=44", "");
        string output = Play(EnterGame("win1", "touch " + Left + "But(2bag)", "wait " + A + "BagBroad(Clone)", "wait 10", "touch " + Left + "But(5zhaomu)",
            "wait " + Wish, "wait 10", "show " + A + "BagBroad(Clone)/Money", "touch " + Wish + "/ShouChongButton", "wait " + Pay, "wait 10",
            "show " + Wish + "/Label(yuanbao)", "touch " + Pay + "/CloseButton", "wait 10", "show " + Pay, "show " + Wish + "/Label(yuanbao)",
            "touch " + Left + "But(2bag)", "wait " + A + "BagBroad(Clone)/Money", "wait 10", "show " + Wish, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("! no active object " + A + "BagBroad(Clone)/Money", shown[1]);
        Assert.DoesNotContain("! no active object", shown[2]);
        Assert.Contains("! no active object " + Pay, shown[3]);
        Assert.DoesNotContain("! no active object", shown[4]);
        Assert.Contains("! no active object " + Wish, shown[5]);
    }
}
