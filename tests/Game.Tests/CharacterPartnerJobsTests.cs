using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Character jobs (titles, partners, transmission, training), through the
/// player and the server stand-in.
/// </summary>
public class CharacterPartnerJobsTests : PlayerSession
{
    const string General = A + "GeneralBroad(Clone)/";
    const string Lead = "touch " + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(4lead)";

    // Every role wears title 1 of the chenghao table: the other player on the map sees it over the
    // role's name on its head board.
    [Fact]
    public void AnotherPlayerSeesTheTitleOverTheRolesName()
    {
        StartServerWithRole("title=1", "");
        string root = Path.Combine(m_Root, "other"), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame("tita", "wait 25s", "quit"));
        StringBuilder first = new StringBuilder();
        Process other = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", first);
        string output = Play(EnterGame("titb", "wait Herotita", "wait 30", "show Herotita", "quit"));
        Finish(other);

        Assert.Contains("RecvChenghaoMsg role 100001 title 1", ServerLog);
        Assert.Contains("Name label: [dd4dc9]Hero of the Town[-]", output);
        Assert.DoesNotContain("Exception", first.ToString() + output);
    }

    // On the souls tab, partner 103 has 5 of its 20 souls (the board says how many more it needs),
    // and its recruit button, scaled to 0, takes no touch; 102 has 12 of 10 and is recruited, then put
    // into the lineup beside 101, and its info shows its bond with 101.
    [Fact]
    public void APartnerIsRecruitedWithItsSoulsAndPutIntoTheLineup()
    {
        StartServerWithRole("level=40\nguide=44\npartners=101\nsouls=102:12;103:5", "");
        string output = Play(EnterGame("gen1", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Tag/Checkbox(hunpo)",
            "wait 5", "touch " + General + "Rank/Item/item1", "wait 5", "show " + General + "MainTag/Info",
            "touch " + General + "MainTag/Info/Button(zhaomu)", "wait 1s", "touch " + General + "Rank/Item/item0", "wait 5", "touch " + General + "MainTag/Info/Button(zhaomu)", "wait 1s",
            "show " + General + "MainTag/Info", "touch " + General + "MainTag/Info/Button(shangzhen)", "wait 1s",
            "show " + General + "MainTag/Info/Hide/ChuZhan", "touch " + General + "MainTag/Info/Model", "wait " + A + "ParterInfoBoard(Clone)",
            "wait 10", "show " + A + "ParterInfoBoard(Clone)/yuan", "quit"));

        Assert.Contains("Label(name) label: Partner 103", output);
        Assert.Contains("SoulNum/Label label: 15 more souls needed", output);
        Assert.Contains("RecvPartnerOpenCntMsg souls of 102: 2", ServerLog);
        Assert.Contains("Label(name) label: Partner 102", output);
        Assert.Contains("RecvDispatchSoldiersMsg lineup 101,102,0,0", ServerLog);
        Assert.Contains("Item1/Sprite (pinjie) sprite: C", output);
        Assert.Contains("no collider takes the touch", output);
        Assert.DoesNotContain("SendPartnerZhaoMuMsg partner 103", ServerLog);
        Assert.Contains("Label1 label: Sworn pair:Attack +10%", output);
        Assert.Contains("detail/Label1 label: With Partner 101", output);
        Assert.DoesNotContain("Exception", output);
    }

    // A new role wears nothing: the team tab shows its own points (rank 1, level 30), and the first
    // touch of partner 104 (rank 2) asks for the partner and shows its points when they come.
    [Fact]
    public void WithNothingWornTheTeamTabShowsTheRoleThenAPartnerOnItsFirstTouch()
    {
        StartServerWithRole("level=30\nguide=44\npartners=101;104", "");
        string output = Play(EnterGame("team1", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Tag/Checkbox(team)",
            "wait 10", "show " + General + "MainTag/TeamAddValue", "touch " + General + "Rank/Item/item1", "wait 1s",
            "show " + General + "MainTag/TeamAddValue", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Label(point) label: Heroteam1's points", shown[1]);
        Assert.Contains("Detail/2Att/Label(total) label: 35", shown[1]);
        Assert.Contains("Label(point) label: Partner 104's points", shown[2]);
        Assert.Contains("Detail/2Att/Label(lv) label: 60", shown[2]);
        Assert.Contains("Detail/2Att/Label(total) label: 70", shown[2]);
        Assert.Equal(1, Count(ServerLog, "SendPartnerInfoMsg partner 104"));
        Assert.DoesNotContain("Exception", output);
    }

    // The hero's info popup shows the role text of its class (a new role is a mage, dictionary
    // 36002); on the team tab, partner 105, out of the lineup, shows its own points (rank 3 at
    // level 30) when they come.
    [Fact]
    public void TheHerosRoleTextShowsAndAPartnerOutOfTheLineupHasItsTeamPoints()
    {
        const string Info = A + "ParterInfoBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44\npartners=101;102;103;104;105", "");
        string output = Play(EnterGame("team2", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "MainTag/Info/Model",
            "wait " + Info + "role", "wait 10", "show " + Info + "role", "touch " + Info + "Button(Yuanclose)", "wait 5",
            "touch " + General + "Rank/Tag/Checkbox(team)", "wait 10", "touch " + General + "Rank/Item/item5", "wait 1s",
            "show " + General + "MainTag/TeamAddValue", "quit"));

        Assert.Contains("Label(des) label: A mage who casts spells from afar.", output);
        Assert.Contains("Label(point) label: Partner 105's points", output);
        Assert.Contains("Detail/2Att/Label(lv) label: 90", output);
        Assert.Contains("Detail/2Att/Label(total) label: 105", output);
        Assert.DoesNotContain("Exception", output);
    }

    // Partner 101 (the role's level, 10) passes its level to 102, just recruited at level 1: a try with
    // the hero as the target fails, a try with 102 shows its values at level 10, and the
    // transmission gives it that level.
    [Fact]
    public void APartnerPassesItsLevelToAnotherAfterATry()
    {
        const string SanGong = A + "SanGongBroad(Clone)/";
        StartServerWithRole("level=10\nguide=44\npartners=101\nsouls=102:10", "");
        string output = Play(EnterGame("sang1", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Tag/Checkbox(hunpo)",
            "wait 5", "touch " + General + "Rank/Item/item0", "wait 5", "touch " + General + "MainTag/Info/Button(zhaomu)", "wait 1s",
            "touch " + General + "Rank/Item/item1", "wait 5", "touch " + General + "MainTag/Info/Button(sangong)", "wait " + SanGong, "wait 10",
            "touch " + General + "Rank/Item/item0", "wait 2", "touch " + SanGong + "TryButton", "wait 1s", "show " + A + "ScreenFlowWord",
            "touch " + General + "Rank/Item/item2", "wait 2", "touch " + SanGong + "TryButton", "wait 1s", "show " + SanGong + "Right",
            "touch " + SanGong + "ConfirmButton", "wait 1s", "touch " + General + "Rank/Item/item2", "wait 10", "show " + General + "MainTag/Info", "quit"));

        Assert.Contains("label: Transfer failed", output);
        Assert.Contains("RightPanel/Attack label: 10", output);
        Assert.Contains("RightPanel/Life label: 100", output);
        Assert.Contains("RecvNM_PARTNER_TRANSMISSIONRESULT result 0", ServerLog);
        Assert.Matches(@"Label\(name\) label: Partner 102\s+Label\(level\) label: 10", output);
        Assert.DoesNotContain("Exception", output);
    }

    // The hero, picked on the partner board, trains with the training pill (2300003): a roll given
    // up, a roll kept (the board's values are the role's with it), and a roll with no pill left.
    [Fact]
    public void TheHeroRollsATrainingKeepsItAndHasNoPillForAThird()
    {
        const string Train = A + "NewTrainBroad(Clone)";
        StartServerWithRole("level=40\nguide=44\nitems=2300003:2", "");
        string output = Play(EnterGame("train1", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Item/item0",
            "wait 5", "touch " + General + "MainTag/Info/Button(train)", "wait " + Train, "wait 10",
            "touch \"" + Train + "/Affirm Button\"", "wait 1s", "touch \"" + Train + "/Giveup Button\"", "wait 1s",
            "touch \"" + Train + "/Affirm Button\"", "wait 1s", "touch \"" + Train + "/Affirm Button\"", "wait 1s", "show " + Train + "/Attrs",
            "touch \"" + Train + "/Affirm Button\"", "wait 5", "show " + A + "ScreenFlowWord", "quit"));

        Assert.Contains("SendNM_SPC_NEWTRAINSAVE dest -1 drop", ServerLog);
        Match kept = Regex.Match(ServerLog, @"RecvNM_SPC_NEWTRAINSAVERESULT dest -1 trained (-?\d+),(-?\d+),(-?\d+),(-?\d+)");
        Assert.True(kept.Success, ServerLog);
        Assert.Contains("Attr0/Old label: " + (100 + int.Parse(kept.Groups[1].Value)), output);
        Assert.Contains("Attr1/Old label: " + (10 + int.Parse(kept.Groups[2].Value)), output);
        Assert.Equal(2, Count(ServerLog, "RecvNM_SPC_NEWTRAINTRYRESULT dest -1"));
        Assert.Contains("label: No item", output);
    }

    // The partner info popup, opened from the partner board's model, closes by its own button, after
    // which the board's list takes touches again: partner 101 is picked.
    [Fact]
    public void ThePartnerInfoPopupClosesAndTheBoardTakesTouchesAgain()
    {
        const string Info = A + "ParterInfoBoard(Clone)";
        StartServerWithRole("level=15\nguide=44\npartners=101", "");
        string output = Play(EnterGame("pinf1", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "MainTag/Info/Model",
            "wait " + Info, "wait 10", "touch " + Info + "/Button(Yuanclose)", "wait 5", "show " + Info,
            "touch " + General + "Rank/Item/item1", "wait 5", "show " + General + "MainTag/Info/Label(name)", "quit"));

        Assert.Contains("! no active object " + Info, output);
        Assert.Contains("label: Partner 101", output);
        Assert.DoesNotContain("the touch goes to", output);
    }

    // Partner 101 (at the role's level, 15) shows its head icon in the list, and its info popup its
    // role text and the skill of its level (general_main skill 31: skill_main 31015).
    [Fact]
    public void APartnersInfoShowsItsRoleTextAndTheSkillOfItsLevel()
    {
        const string Info = A + "ParterInfoBoard(Clone)/";
        StartServerWithRole("level=15\nguide=44\npartners=101", "");
        string output = Play(EnterGame("pinf2", Lead, "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Item/item1",
            "wait 5", "show " + General + "Rank/Item/item1", "touch " + General + "MainTag/Info/Model", "wait " + Info + "role", "wait 10",
            "show " + Info + "role", "touch " + Info + "Check(skill)", "wait 5", "show " + Info + "skill", "quit"));

        Assert.Contains("Sprite (head) sprite: general101", output);
        Assert.Contains("Label(des) label: A swordsman who keeps to the front.", output);
        Assert.Contains("Label(Skill-name1) label: Skill 310", output);
        Assert.Contains("Label(Skill-des1) label: Strikes beside the hero, level 15", output);
        Assert.DoesNotContain("Exception", output);
    }

    // From the fabao board's first guardian slot, partner 105 (out of the lineup) is made the Jade
    // Seal's guardian on the partner board; the slot shows it. Entering again, the slot still shows
    // it, and its take-off empties the slot.
    [Fact]
    public void APartnerGuardsAFabaoAndStaysItsGuardianOnTheNextEntry()
    {
        const string Board = A + "FaBaoBroad(Clone)/MainFaBao/";
        const string Fabao = "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"";
        StartServerWithRole("level=30\nguide=44\nfabaoopen=1\nitems=11000105:1\npartners=101;102;103;104;105", "");
        string output = Play(EnterGame("hufa1", Fabao, "wait " + Board, "wait 10", "touch " + Board + "FaBaoList/FaBao0", "wait 5",
            "touch " + Board + "HuFa/Partner0", "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Item/item5", "wait 5",
            "touch " + General + "MainTag/Info/Button(HuFa)", "wait 1s", "show " + Board + "HuFa", "quit"));

        Assert.Matches(@"-> 2009 HuFaMsg fabao \d+ slot 1 partner 105", ServerLog);
        Assert.Contains("Partner0/Name label: [00C8EA]Partner 105", output);
        Assert.DoesNotContain("the touch goes to", output);

        output = Play(Then(LogIn("hufa1", "secret"), "wait " + A + "MainBroad(Clone)", "wait 30", Fabao, "wait " + Board, "wait 10",
            "touch " + Board + "FaBaoList/FaBao0", "wait 5", "show " + Board + "HuFa", "touch " + Board + "HuFa/Partner0/TakeOffButton",
            "wait 1s", "show " + Board + "HuFa", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Partner0/Name label: [00C8EA]Partner 105", shown[1]);
        Assert.Matches(@"-> 2009 HuFaMsg fabao \d+ slot 1 partner 0", ServerLog);
        Assert.DoesNotContain("Partner 105", shown[2]);
    }
}
