/*
 * Runs the game player through scripted start-up flows against a local test server, then checks
 * the player's printed output and the server log. Each test builds script lines such as touch,
 * type, wait, show, key, drag, tap and quit, runs them through the PlayerSession helpers, and
 * asserts on substrings of the result. The player prints each "> show " dump, and "! no active
 * object" for a path it cannot find, so many tests split on one or rule out the other. Several
 * tests run more than one session in a row, so an account registered in an earlier run is the one
 * a later run logs into. m_Channel and server restarts set before a run pick the login channel and
 * server options for the runs that follow.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The start-up jobs as a user runs them, through the player and the server stand-in.
/// </summary>
public class StartupTests : PlayerSession
{
    [Fact]
    public void ConfigAndTablesLoadAndTheLoginBoardOpens()
    {
        string output = Play("wait " + Login + "NameInput", "quit");

        // The log must hold the config request and a 200 answer for the table bundle, and no
        // scripted path may have been missing on screen.
        Assert.Contains("clientcfg", ServerLog);
        Assert.Contains("table.unity3d -> 200", ServerLog);
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void ANewAccountRegistersAndIsLoggedIn()
    {
        // Reaching the create-role cards is the proof that the login after registering went
        // through; the log must also hold the register line, with the account carrying the PC___BP
        // prefix, and the login-OK message.
        Play(Then(Register("player1", "secret1"), "wait " + Create + "Cards", "wait 1s", "quit"));

        Assert.Contains("-> 6 login_code=8", ServerLog);
        Assert.Contains("register, account=PC___BPplayer1 mail=a@b.c", ServerLog);
        Assert.Contains("-> 3 RecvLoginOKMsg", ServerLog);
    }

    [Fact]
    public void ARegisteredAccountLogsInAndAWrongPasswordIsRefused()
    {
        // Three runs share one account: the first registers it, the second tries a wrong password,
        // and the third logs in with the right one.
        Play(Then(Register("player2", "secret2"), "wait " + Create + "Cards", "wait 1s", "quit"));

        // A refused login never reaches the create-role cards, so this run waits on the floating
        // message instead and shows it to read "Wrong password".
        string refused = Play(Then(LogIn("player2", "wrong"), "wait " + A + "ScreenFlowWord", "show " + A + "ScreenFlowWord", "quit"));
        Assert.Contains("login_code=3", ServerLog);
        Assert.Contains("label: Wrong password", refused);

        Play(Then(LogIn("player2", "secret2"), "wait " + Create + "Cards", "wait 1s", "quit"));
        Assert.Contains("-> 2 login_code=0", ServerLog);
    }

    // On a fresh install (no remembered account) the first Start after a server is picked logs in,
    // though the same press also asks billing for the last server and connects to it again.
    [Fact]
    public void AFreshInstallLogsInAtTheFirstStart()
    {
        const string Picker = A + "LoginBroad(Clone)/FuwuqiXuanze_PP/";
        Play(Then(Register("fresh1", "secret"), "wait " + Create + "Cards", "quit"));
        // The File.Exists check proves the prefs file really is at this path, so deleting it makes
        // the next run start with no remembered account rather than doing nothing.
        string prefs = Path.Combine(m_Root, "run", "Android", "data", "game", "files", "PlayerPrefs.txt");
        Assert.True(File.Exists(prefs));
        File.Delete(prefs);

        // The script picks the first server in the picker, confirms it, and presses the login
        // board's Start only once.
        string output = Play("wait " + Login + "NameInput", "wait 2s", "type " + Login + "NameInput fresh1", "type " + Login + "PasswordInput secret",
            "touch \"" + Login + "Server Button\"", "wait 1s", "touch \"" + Picker + "Pivot TopLeft/Server0_0\"", "touch \"" + Picker + "Start Button\"",
            "wait 1s", "touch \"" + Login + "Start Button\"", "wait " + Create + "Cards", "quit");

        Assert.Contains("-> 2 login_code=0", ServerLog);
        Assert.Contains("<- 245 last server, account=PC___BPfresh1", ServerLog);
        // Two LoginMsg lines for the account, after a single press of Start, are the login plus
        // the second connect made after asking for the last server.
        Assert.Equal(2, Count(ServerLog, "<- 2000 LoginMsg account=PC___BPfresh1"));
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void TheServerListShowsTheServersAndOneInMaintenanceCannotBePicked()
    {
        const string Picker = A + "LoginBroad(Clone)/FuwuqiXuanze_PP/";
        // Server0_1 is touched after the list opens; the assertions expect the recommended button
        // to still name the first server afterwards, which is how the pick is seen to be refused.
        string output = Play("wait " + Login + "NameInput", "wait 2s", "touch \"" + Login + "Server Button\"",
            "wait 10", "touch \"" + Picker + "Pivot TopLeft/Server0_1\"", "wait 10", "show " + Picker, "quit");

        // Both servers are listed, and the second one is drawn with the weihu state sprite.
        Assert.Contains("-> 19 count=2", ServerLog);
        Assert.Contains("Server0_0/Label label: Stand-in", output);
        Assert.Contains("Server0_1/Label label: Second", output);
        Assert.Contains("Server0_1/state_sprite sprite: weihu", output);
        Assert.Contains("Tuijian Button/Label label: Stand-in", output);
    }

    [Fact]
    public void ARoleIsCreatedAndAnEmptyNameIsRefused()
    {
        // The first press of Create Role comes before a card is picked and with the name still
        // empty; only the second press, with the name typed, may reach the server.
        Play(Then(Register("player3", "secret3"), "wait " + Create + "Cards", "wait 1s",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait 30",
            "touch " + Create + "Cards/Card1", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"",
            "wait " + A + "MainBroad(Clone)", "quit"));

        // Exactly one "<- 2001" in the log shows that the press with the empty name sent nothing.
        Assert.Equal(1, Count(ServerLog, "<- 2001"));
        Assert.Contains("-> 8 ", ServerLog);
    }

    [Fact]
    public void TheRoleEntersTheFirstMap()
    {
        string output = Play(Then(Register("player4", "secret4"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero4",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"",
            "wait " + A + "MainBroad(Clone)", "wait 30", "show " + A + "MusterBroad(Clone)/Mustername",
            "show " + A + "ZhuizongNewBroad(Clone)/Left", "quit"));

        Assert.Contains("-> 71 ", ServerLog);
        // The regex only requires the role id to start with a nonzero digit.
        Assert.Matches("<- 3041 SendLoadOkSceneMsg role [1-9]", ServerLog);
        Assert.Contains("label: Hero4", output);
        // The muster board shows the role's name, and the task tracker on the left shows task 17.
        Assert.Contains("Title Label label: Task 17", output);
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void AnItemUsedFromTheBagIsCountedDownAndLeavesItsGridAtZero()
    {
        const string Bag = A + "BagBroad(Clone)/Grid/Item01";
        const string Use = "touch \"" + A + "TooltipBroad(Clone)/TipPanel/Image Button(use)\"";
        // The bag opens from the newcomer guide's third step.
        StartServerWithRole("guide=3", string.Empty);
        // The item in grid 1 is used twice: the first use leaves a count of 1, and the second
        // takes it to 0, which empties the grid, so its icon sprite is gone from the second dump.
        string output = Play(EnterGame("player5",
            "touch " + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(2bag)",
            "wait " + Bag, "wait 10", "touch " + Bag, "wait 10", Use, "wait 30", "show " + Bag,
            "touch " + Bag, "wait 10", Use, "wait 30", "show " + Bag, "quit"));

        Assert.Contains("RecvItemChangeMsg bag grid 1 item 2 id 2300001 count 1", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 1 item 2 id 2300001 count 0", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("Count label: 1", shown[1]);
        Assert.DoesNotContain("Icon sprite", shown[2]);
    }

    [Fact]
    public void TheWorldMapEntersAnOpenDungeonWhereAutoBattleWalksToItsMonsterAndKillsIt()
    {
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        // a role with the life to outlast the dungeon's monster
        StartServerWithRole("hp=200", string.Empty);
        // Button(1guaji) starts the auto battle, and the ten-second wait gives it time to walk
        // (SPCRunMsg) and bring monster 9101001 down to 0 hp.
        string output = Play(EnterGame("player6",
            "touch " + A + "MainBroad(Clone)/M_top/Map/icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "show " + Tips,
            "touch \"" + Tips + "/Enter Button\"", "wait 5s",
            "touch " + A + "MainBroad(Clone)/M_top/Top/Button(1guaji)", "wait 10s", "quit"));

        // The map tips of dungeon 9101 show a count of 5 on LeftCountLabel.
        Assert.Contains("LeftCountLabel label: 5", output);
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 9101", ServerLog);
        Assert.Contains("SPCRunMsg", ServerLog);
        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
    }

    [Fact]
    public void TheLoadingBoardAndTheLoginsWaitingPopupAreGoneOnceTheMainScreenIsUp()
    {
        // The first run creates the account and role; the second logs in again and dumps
        // everything under the camera anchor, where the main screen must be present and both the
        // init board and the wait popup gone.
        Play(EnterGame("player7", "quit"));

        string output = Play(Then(LogIn("player7", "secret"), "wait " + A + "MainBroad(Clone)", "wait 1s",
            "show UIRoot/Camera/Anchor", "quit"));
        Assert.Contains("MainBroad(Clone)/", output);
        Assert.DoesNotContain("GameInitBroad(Clone)/", output);
        Assert.DoesNotContain("Popbox1Broad(Clone)/", output);
    }

    [Fact]
    public void ARoleStartedAtLevel40LeavesTheDungeonForTheTownWhereTheLevelGatedEntrancesShow()
    {
        // The role is made at level 40 with guide step 5 and starts in dungeon 9101 instead of the
        // default first map.
        StartServerWithRole("level=40\nguide=5", " --firstmap 9101");
        const string Main = A + "MainBroad(Clone)/", Popbox = A + "Popbox2Broad(Clone)";
        string output = Play(Then(Register("player7", "secret7"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero7",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"",
            "wait " + Main, "wait 30", "touch " + Main + "M_top/Top/Button(4chubing)",
            "wait " + Popbox, "wait 10", "touch " + Popbox + "/Button(cancel)",
            "wait " + Main + "M_Left/But(3dazuo)", "wait 10", "show " + Main + "M_top/Map", "quit"));

        Assert.Contains("RecvNewComerGuidMsg step 5", ServerLog);
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 8100", ServerLog);
        Assert.Contains("label: Map 8100", output);
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void AnUnpackedMapAsksForTheLevelPackAndAHigherResversionDownloadsItAtTheStart()
    {
        const string Board = A + "DownloadGameLevelDataBoard(Clone)";
        StartServer(" --firstmap 1002");
        // Map 1002 has no packed level data here, so entering it brings up the download board, and
        // its button fetches level.pack, answered 206.
        string output = Play(Then(Register("player8", "secret8"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero8",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + Board, "wait 10",
            "touch " + Board + "/DownloadButton", "wait " + A + "MainBroad(Clone)", "wait 30",
            "show " + A + "MainBroad(Clone)/M_top/Map", "quit"));
        Assert.Contains("level/level.pack -> 206 pack of", ServerLog);
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 1002", ServerLog);
        Assert.Contains("label: Map 1002", output);

        // In the second part the server is restarted with a higher resversion, and a plain start
        // to the login board alone must download the pack.
        StartServer(" --resversion 1.0.1");
        output = Play("wait " + Login + "NameInput", "quit");
        Assert.Contains("level/level.pack -> 206 pack of", ServerLog);
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void TheLevelPackPromptOfARoleLoggingInOnAnUnpackedMapIsInFrontOfTheLoginsWaitAndDownloads()
    {
        const string Board = A + "DownloadGameLevelDataBoard(Clone)";
        StartServer(" --firstmap 1002");
        // The first run closes the download board instead of downloading, so the role is left on
        // the unpacked map for the next login.
        Play(Then(Register("player9", "secret9"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero9",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + Board, "wait 10",
            "touch " + Board + "/Common/Close", "wait 10", "quit"));

        string output = Play(Then(LogIn("player9", "secret9"), "wait " + Board, "wait 10",
            "touch " + Board + "/DownloadButton", "wait " + A + "MainBroad(Clone)", "wait 30",
            "show " + A + "MainBroad(Clone)/M_top/Map", "quit"));
        // The player prints "the touch goes to" when a blocker takes a touch; its absence means
        // the DownloadButton touch was not caught by the login's wait popup.
        Assert.DoesNotContain("the touch goes to", output);
        Assert.Contains("level/level.pack -> 206 pack of", ServerLog);
        Assert.Contains("label: Map 1002", output);
    }

    [Fact]
    public void AnIosAndAnAndroidChannelLogInThroughTheirSdkAndEnterTheFirstMap()
    {
        // No login script is needed for these channels: each run goes straight to the create-role
        // cards, and the log shows the SDK account prefixed with the channel text.
        foreach (string channel in new[] { "IOS__91", "a_s360_" })
        {
            m_Channel = channel;
            Play("wait " + Create + "Cards", "wait 1s", "type " + Create + "bottom/InputPanel/NameInput Hero" + channel,
                "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + A + "MainBroad(Clone)", "quit");
        }

        Assert.Contains("-> 300 code=0 account_original=sdkplayer1", ServerLog);
        Assert.Contains("HeroIOS__91 account=IOS__91sdkplayer1 map 1001", ServerLog);
        Assert.Contains("Heroa_s360_ account=a_s360_sdkplayer1 map 1001", ServerLog);
        // One load-OK per channel, two in all.
        Assert.Equal(2, Count(ServerLog, "SendLoadOkSceneMsg role"));
    }

    [Theory]
    [InlineData("IOS__PP")]
    [InlineData("IOS__QY")]
    [InlineData("IOS__Q9")]
    [InlineData("a_s__xm")]
    [InlineData("a_sbdyx")]
    [InlineData("a_sbdzf")]
    [InlineData("a_skeke")]
    [InlineData("a_sipay")]
    [InlineData("a_sip00")]
    [InlineData("a_s0086")]
    public void AChannelLogsInWithWhatItsSdkIssuedAndReachesTheCreateRoleBoard(string channel)
    {
        m_Channel = channel;
        // This branch adds an extra run only for a_s0086; every other channel in the theory goes
        // straight to the create-role run.
        if (channel == "a_s0086")
        {
            // The first start of this channel downloads its expansion file and quits.
            Play("wait " + A + "CheckObb/ObbTishiBoard/OkButton", "touch " + A + "CheckObb/ObbTishiBoard/OkButton", "wait 10");
        }
        // The assertions need the account as the SDK issued it, followed by ostype, and a
        // successful login code.
        string output = Play("wait " + Create + "Cards", "quit");

        Assert.Contains("account=" + channel + "sdkplayer1 ostype", ServerLog);
        Assert.Contains("-> 2 login_code=0", ServerLog);
        Assert.DoesNotContain("! no active object", output);
    }

    [Fact]
    public void AChannelLoginWithAForgedSessionOrAnotherAccountIsRefused()
    {
        foreach (string channel in new[] { "a_sbdzf", "a_skeke", "IOS__PP" })
        {
            m_Channel = channel;
            // IOS__PP is forged through the account variable and the other two through the session
            // variable; the player process started here sees the variable set by the test process.
            Environment.SetEnvironmentVariable(channel == "IOS__PP" ? "SDK_ACCOUNT" : "SDK_SESSION", "forged");
            try
            {
                // A refused login ends on the floating message, so the run waits for it rather
                // than the create-role cards.
                Play("wait " + A + "ScreenFlowWord", "quit");
            }
            finally
            {
                // Clearing the variable in finally keeps the forged value out of later runs, even
                // if a run throws.
                Environment.SetEnvironmentVariable(channel == "IOS__PP" ? "SDK_ACCOUNT" : "SDK_SESSION", null);
            }
        }

        // All three channels must be refused for an unknown session, and no login may succeed.
        Assert.Equal(3, Count(ServerLog, "-> 2 login_code=1 (channel session not known)"));
        Assert.DoesNotContain("login_code=0", ServerLog);
    }

    [Fact]
    public void TheJoystickWalksATapOnAnNpcOpensItsDialogAndTabAttacksTheDungeonsMonster()
    {
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        // A drag from 200,200 moves the joystick, and the server must see the role run.
        Play(EnterGame("player7", "drag 200 200 100 0 10", "wait 10", "quit"));
        Assert.Contains("SPCRunMsg", ServerLog);

        // The second run taps ObjMonster to open an NPC dialog, then enters dungeon 9101 and
        // presses Tab, which must take the dungeon monster down to 40 hp.
        string output = Play(Then(LogIn("player7", "secret"), "wait " + A + "MainBroad(Clone)", "wait 30",
            "tap ObjMonster", "wait 3s", "show " + A + "NPCDialogBroad(Clone)",
            "touch " + A + "NPCDialogBroad(Clone)/buttomLabel/ButtomLabel", "wait 10",
            "touch " + A + "MainBroad(Clone)/M_top/Map/icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10",
            "touch \"" + Tips + "/Enter Button\"", "wait 5s", "key Tab", "wait 3s", "quit"));

        Assert.Contains("Label(Title) label: Npc 11", output);
        Assert.Contains("RecvObjHPMsg 9101001 hp 40", ServerLog);
    }

    [Fact]
    public void TheRandomNameButtonFillsTheNameTwiceWithTwoNames()
    {
        const string Input = "bottom/InputPanel/";
        string output = Play(Then(Register("player8", "secret8"), "wait " + Create + "Cards", "wait 1s",
            "touch \"" + Create + Input + "Random Name Button\"", "wait 30", "show " + Create + Input + "NameInput",
            "touch \"" + Create + Input + "Random Name Button\"", "wait 30", "show " + Create + Input + "NameInput", "quit"));

        Assert.Contains("RecvRandomNameMsg errcode=0", ServerLog);
        // With (?m), ^ matches at each line start, so each show of NameInput gives one match, its
        // child Label printed relative to the dump; two matches with different words mean two
        // different names.
        MatchCollection names = Regex.Matches(output, "(?m)^\\s*Label label: (\\w+)");
        Assert.Equal(2, names.Count);
        Assert.NotEqual(names[0].Groups[1].Value, names[1].Groups[1].Value);
    }

    [Fact]
    public void APlayerWhoseServerRestartsIsToldAndIsBackInTheGame()
    {
        const string Popbox = A + "Popbox1Broad(Clone)";
        StringBuilder output = new StringBuilder();
        // StartPlayer runs the script in the background, so the test can restart the server while
        // the player is in the game.
        Process player = StartPlayer(output, Then(Register("player8", "secret8"), "wait " + Create + "Cards", "wait 1s",
            "type " + Create + "bottom/InputPanel/NameInput Hero8",
            "touch \"" + Create + "bottom/InputPanel/Create Role Button\"", "wait " + Popbox, "wait 10",
            "show " + Popbox, "wait 5s", "touch " + Popbox + "/Button(center)", "wait 5s", "show " + A, "quit"));
        // The poll waits at most 600 times 100 ms, about 60 seconds, for the role to be in the map
        // before the restart.
        for (int i = 0; i < 600 && !ServerLog.Contains("SendLoadOkSceneMsg"); i++) System.Threading.Thread.Sleep(100);
        // Restarting the server drops the player's connection, and the popup must say so; its
        // Button(center) then has to bring the role back into map 1001 without the login board.
        StartServer(string.Empty);
        Finish(player);

        string[] shown = output.ToString().Split("> show ");
        Assert.Contains("label: The connection to the server was lost", shown[1]);
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 1001", ServerLog);
        Assert.Contains("MainBroad(Clone)/M_top/Map/Label label: Map 1001", shown[2]);
        Assert.DoesNotContain("LoginBroad(Clone)", shown[2]);
    }

    [Fact]
    public void AReconnectWhileTheServerIsDownIsToldOverTheLoginAndAStartOnceItIsUpEntersTheGame()
    {
        const string Popbox = A + "Popbox1Broad(Clone)";
        StringBuilder output = new StringBuilder();
        Process player = StartPlayer(output, EnterGame("player9", "wait " + Popbox, "wait 10",
            "touch " + Popbox + "/Button(center)", "wait 12s", "show " + A, "touch " + Popbox + "/Button(center)", "wait 8s",
            "touch \"" + Login + "Start Button\"", "wait " + A + "MainBroad(Clone)", "wait 30",
            "show " + A + "MainBroad(Clone)/M_top/Map", "quit"));
        for (int i = 0; i < 600 && !ServerLog.Contains("SendLoadOkSceneMsg"); i++) System.Threading.Thread.Sleep(100);
        // Killing the server while the role is in the game makes the player ask to reconnect; the
        // first Button(center) press comes while the server is down, so the answer must show over
        // the login rather than the main screen.
        m_Server.Kill();
        // The server is only started again once "No answer from the server" is printed, and the
        // script's later press and Start must then enter the game.
        for (int i = 0; i < 600 && !Shown(output).Contains("No answer from the server"); i++) System.Threading.Thread.Sleep(100);
        StartServer(string.Empty);
        Finish(player);

        string[] shown = Shown(output).Split("> show ");
        Assert.Contains("Popbox1Broad(Clone)/Label(noticeCenter) label: No answer from the server", shown[1]);
        Assert.DoesNotContain("MainBroad(Clone)/M_", shown[1]);
        Assert.Contains("SendLoadOkSceneMsg role 100001, in map 1001", ServerLog);
        Assert.Contains("Label label: Map 1001", shown[2]);
    }

    /// <summary>
    /// Takes a lock on the builder before reading it, since the test reads it while the player is
    /// still running.
    /// </summary>
    static string Shown(StringBuilder output)
    {
        lock (output) return output.ToString();
    }

    [Fact]
    public void AnObbChannelDownloadsTheObbAndASecondStartFindsItCompleteAndStartsTheGame()
    {
        m_Channel = "agsqytw";
        // On the first start the OK button of the expansion-file prompt downloads the obb,
        // answered 206, and the player then quits.
        string output = Play("wait 3s", "touch " + A + "CheckObb/ObbTishiBoard/OkButton", "wait 10");
        Assert.Contains("ttsml_cm.obb -> 206 obb", ServerLog);
        Assert.Contains("Application.Quit", output);

        output = Play("wait " + Login + "NameInput", "quit");
        // Each start fetches md5.txt once, while the obb is fetched only on the first, so the
        // second start found it complete.
        Assert.Equal(2, Count(ServerLog, "md5.txt -> 200"));
        Assert.Equal(1, Count(ServerLog, "-> 206 obb"));
        Assert.DoesNotContain("! no active object", output);
    }
}
