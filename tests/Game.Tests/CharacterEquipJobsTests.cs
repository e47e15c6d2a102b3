using Xunit;

/// <summary>
/// The role panel with the worn equipment and its set effect, another player's detail,
/// strengthening and refining an item and the smith, as a player reaches them.
/// </summary>
public class CharacterEquipJobsTests : PlayerSession
{
    const string Left = A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/", Role = A + "RoleBroad(Clone)/";

    // Four blue items worn ([role] equip), sent on entering: the role panel shows them in their
    // slots, and the set effect marks the blue tier (its marker at the first tip's height).
    [Fact]
    public void TheRolePanelShowsTheWornEquipmentAndItsSetEffect()
    {
        StartServerWithRole("level=40\nguide=44\nequip=11000301;11000302;11000303;11000304", "");
        string output = Play(EnterGame("c1role", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30",
            "show " + Role + "Equip", "touch " + Role + "Equip/Button(gongming)", "wait " + A + "EquipEffectBroad(Clone)", "wait 10",
            "show " + A + "EquipEffectBroad(Clone)/TipLabel", "show " + A + "EquipEffectBroad(Clone)/Select", "quit"));

        Assert.DoesNotContain("Exception", output);
        for (int i = 0; i < 4; i++) Assert.Contains("item" + i + "/SlicedSprite sprite: lan", output);
        Assert.DoesNotContain("item4/SlicedSprite", output);
        Assert.Contains("0 label: All four worn items blue or better", output);
        Assert.Contains("local position: (0.0, 120.0, 0.0)\n   sprite: select", output.Replace("\r", ""));
        Assert.Equal(4, Count(ServerLog, "RecvItemChangeMsg equip"));
    }

    // One item worn: the role panel shows it alone; the first touch of partner 101's head shows
    // the partner; the partner board's team tab shows the role's points, a point a level (rank 1).
    [Fact]
    public void WithOneItemWornAPartnerAndTheTeamPointsShow()
    {
        const string General = A + "GeneralBroad(Clone)/";
        StartServerWithRole("level=30\nguide=44\nequip=11000301\npartners=101", "");
        string output = Play(EnterGame("c1one", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30", "show " + Role + "Equip",
            "touch " + Role + "Heads/head1", "wait 1s", "show " + Role + "Label(name)", "touch \"" + Role + "Button(close)\"", "wait 10",
            "touch " + Left + "But(4lead)", "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Tag/Checkbox(team)", "wait 10",
            "show " + General + "MainTag/TeamAddValue", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("item0/SlicedSprite sprite: lan", shown[1]);
        Assert.DoesNotContain("item1/SlicedSprite", shown[1]);
        Assert.Contains("label: Partner 101", shown[2]);
        Assert.Equal(1, Count(ServerLog, "SendPartnerInfoMsg partner 101"));
        Assert.Contains("Detail/2Att/Label(lv) label: 30", shown[3]);
        Assert.Contains("Detail/2Att/Label(total) label: 35", shown[3]);
        Assert.DoesNotContain("Exception", output);
    }

    // Partner 101 of the lineup wears a blue sword and robe ([role] partnerequip), sent on entering
    // (SeReNM_EQUIP_INFO): its head on the role panel shows them; on the team tab, its second touch
    // reads them for its points (rank 1 at level 30: 30, extra 5).
    [Fact]
    public void APartnersWornItemsComeOnEnteringAndItsTeamPointsShow()
    {
        const string General = A + "GeneralBroad(Clone)/";
        StartServerWithRole("level=30\nguide=44\npartners=101\npartnerequip=101:11000301/11000302", "");
        string output = Play(EnterGame("c1peq", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30",
            "touch " + Role + "Heads/head1", "wait 1s", "show " + Role + "Equip", "touch \"" + Role + "Button(close)\"", "wait 10",
            "touch " + Left + "But(4lead)", "wait " + General + "Rank", "wait 10", "touch " + General + "Rank/Tag/Checkbox(team)", "wait 10",
            "touch " + General + "Rank/Item/item1", "wait 10", "show " + General + "MainTag/TeamAddValue", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("SeReNM_EQUIP_INFO partner 101 items 11000301 level 0,11000302 level 0", ServerLog);
        Assert.Contains("item0/SlicedSprite sprite: lan", shown[1]);
        Assert.Contains("item1/SlicedSprite sprite: lan", shown[1]);
        Assert.DoesNotContain("item2/SlicedSprite", shown[1]);
        Assert.Contains("Label(point) label: Partner 101's points", shown[2]);
        Assert.Contains("Detail/2Att/Label(total) label: 35", shown[2]);
        Assert.DoesNotContain("Exception", output);
    }

    // A role of rank 2 (warrior, level 30): its team points read the rank's level column (two a
    // level) and its specialbounds row 12.
    [Fact]
    public void ARoleOfRank2HasItsTeamPoints()
    {
        const string General = A + "GeneralBroad(Clone)/";
        StartServerWithRole("level=30\nguide=44\nrank=2", "");
        string output = Play(EnterGame("c1rank", "touch " + Left + "But(4lead)", "wait " + General + "Rank", "wait 10",
            "touch " + General + "Rank/Tag/Checkbox(team)", "wait 10", "show " + General + "MainTag/TeamAddValue", "quit"));

        Assert.Contains("Detail/1Hp/Label(lv) label: 60", output);
        Assert.Contains("Detail/1Hp/Label(extra) label: 10", output);
        Assert.Contains("Detail/1Hp/Label(total) label: 70", output);
        Assert.DoesNotContain("Exception", output);
    }

    // A worn white sword (life +10, one more a level) is picked on the strengthen tab and
    // strengthened once for 100 gold: the tab shows +11 and the next level's cost.
    [Fact]
    public void AWhiteItemIsPickedAndStrengthened()
    {
        StartServerWithRole("level=30\nguide=44\ngold=650\nequip=11000101", "");
        const string Equip = Role + "Tag/EquipBroad(Clone)/", Qiang = Equip + "QiangHuaPanel/";
        string output = Play(EnterGame("c3white", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30",
            "touch " + Role + "Tag/hehe/Checkbox(qianghua)", "wait " + Equip, "wait 20", "touch " + Role + "Equip/item0", "wait 10",
            "show " + Qiang, "touch " + Qiang + "singleQiangHuaButton", "wait 1s", "show " + Qiang, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("QiangHuaQianLabel label: [FFFFFF]Life[00FF00]+10", shown[1]);
        Assert.Contains("QiangHuaQianLabel label: [FFFFFF]Life[00FF00]+11", shown[2]);
        Assert.Contains("CostLabel label: 200", shown[2]);
        Assert.Matches(@"RecvIntensifyItemMsg INTENSIFYITEM_SUCCESS item \d+ level 1", ServerLog);
        Assert.DoesNotContain("Exception", output);
    }

    // The role's sword (worn, 700 gold, five refine stones) strengthened twice (100 and 200 gold:
    // its life +20 becomes +24, the next level costs 300) and refined twice (one stone for the
    // first star, two for the second: +38 with two stars, two stones left); then two stones more
    // cost 200 gold with 100 left, which the board refuses, and the server refuses the strengthening
    // that costs 300.
    [Fact]
    public void AnItemIsStrengthenedAndRefinedTwiceAndTooLittleMoneyIsRefused()
    {
        StartServerWithRole("level=40\nguide=44\ngold=700\nitems=2300100:5\nequip=11000301;11000302;11000303;11000304", "");
        const string Equip = Role + "Tag/EquipBroad(Clone)/", Qiang = Equip + "QiangHuaPanel/", Lian = Equip + "LianHuaPanel/Selected/";
        string output = Play(EnterGame("c3equip", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30",
            "touch " + Role + "Tag/hehe/Checkbox(qianghua)", "wait " + Equip, "wait 20", "touch " + Role + "Equip/item0", "wait 10",
            "touch " + Qiang + "singleQiangHuaButton", "wait 1s", "touch " + Qiang + "singleQiangHuaButton", "wait 1s", "show " + Qiang,
            "touch " + Role + "Tag/hehe/Checkbox(lianhua)", "wait 20",
            "touch " + Lian + "CaiLiaoPanel/ItemPanel0", "touch " + Lian + "LianHuaButton", "wait 1s",
            "touch " + Lian + "CaiLiaoPanel/ItemPanel0", "touch " + Lian + "CaiLiaoPanel/ItemPanel0", "touch " + Lian + "LianHuaButton", "wait 3s",
            "show " + Lian, "touch " + Lian + "CaiLiaoPanel/ItemPanel0", "touch " + Lian + "CaiLiaoPanel/ItemPanel0", "touch " + Lian + "LianHuaButton",
            "wait 5", "show " + A + "ScreenFlowWord", "wait 3s", "touch " + Role + "Tag/hehe/Checkbox(qianghua)", "wait 10",
            "touch " + Qiang + "singleQiangHuaButton", "wait 1s", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("QiangHuaQianLabel label: [FFFFFF]Life[00FF00]+24", shown[1]);
        Assert.Contains("CostLabel label: 300", shown[1]);
        Assert.Contains("GoldLabel label: 400", shown[1]);
        Assert.Contains("LianHuaQianLabel label: [FFFFFF]Life[00FF00]+38", shown[2]);
        Assert.Contains("LianHuaQian/StarSp/Sprite (1) sprite: lan2", shown[2]);
        Assert.Contains("LianHuaQian/StarSp/Sprite (2) sprite: lan3", shown[2]);
        Assert.Contains("ItemPanel0/Count label: 2", shown[2]);
        Assert.Contains("label: Not enough gold", shown[3]);
        Assert.Contains("label: Not enough gold", shown[4]);
        Assert.Equal(2, Count(ServerLog, "RecvRefineEquipMsg result 0"));
        Assert.Contains("RecvRefineEquipMsg result 0 item 2 id 11000301 star 2", ServerLog);
        Assert.Contains("RecvIntensifyItemMsg INTENSIFYITEM_NOTENOUGHGOLD item 2 level 2", ServerLog);
    }

    // On the role panel, partner 101's worn sword (head 1) is strengthened; the panel draws the
    // partner's items again, so the next touch picks the partner's sword, strengthened to level 2.
    [Fact]
    public void APartnersItemStrengthenedOnTheRolePanelIsPickedAgain()
    {
        StartServerWithRole("level=30\nguide=44\ngold=650\nequip=11000301;11000302\npartners=101\npartnerequip=101:11000101/11000302", "");
        const string Qiang = Role + "Tag/EquipBroad(Clone)/QiangHuaPanel/";
        string output = Play(EnterGame("c3part", "touch " + Left + "But(1role)", "wait " + Role + "Equip", "wait 30", "touch " + Role + "Heads/head1",
            "wait 1s", "touch " + Role + "Tag/hehe/Checkbox(qianghua)", "wait " + Qiang, "wait 20", "touch " + Role + "Equip/item0", "wait 10",
            "touch " + Qiang + "singleQiangHuaButton", "wait 1s", "touch " + Role + "Equip/item0", "wait 10", "touch " + Qiang + "singleQiangHuaButton",
            "wait 1s", "show " + Qiang + "QiangHuaQianLabel", "quit"));

        Assert.Matches(@"RecvIntensifyItemMsg INTENSIFYITEM_SUCCESS item \d+ level 2", ServerLog);
        Assert.Contains("label: [FFFFFF]Life[00FF00]+12", output);
        Assert.DoesNotContain("Exception", output);
    }

    // The smith of the main town (at -4,0) opens the upgrade board; the robe is picked for
    // strengthening (life +20, +22 the next level, for 100 gold), then the gem tab is opened.
    [Fact]
    public void TheSmithPicksAnItemAndOpensItsGemTab()
    {
        const string Board = A + "ItemIntensifyBroad(Clone)/";
        StartServerWithRole("level=40\nguide=44\nequip=11000301;11000302;11000303;11000304", " --firstmap 8100");
        string output = Play(EnterGame("c4smith", "tap -4 0", "wait 3s", "touch \"" + A + "NPCDialogBroad(Clone)/Item/item0/Label(0)\"",
            "wait " + Board + "Equip", "wait 20", "touch " + Board + "Equip/1", "wait 10", "show " + Board + "QiangHua",
            "touch " + Board + "Sign/Tab1", "wait " + Board + "XiangQian", "wait 10", "show " + Board + "Sign", "quit"));

        Assert.DoesNotContain("the touch goes to", output);
        Assert.Contains("AddAttr label: [FFFFFF]Life[00FF00]+22\n  Cost label: 100", output.Replace("\r", ""));
        Assert.Contains("Tab1/Background sprite: xiangqian2", output);
        Assert.DoesNotContain("! no active object " + Board + "XiangQian", output);
    }

    // At the smith, partner 101's worn sword (head 1) is strengthened twice, and the list reads
    // its level; entering again, the partner's sword comes at that level (SeReNM_EQUIP_INFO), and
    // the hero's robe (head 0), strengthened, reads its level too.
    [Fact]
    public void ThePartnersItemIsStrengthenedAtTheSmithAndKeepsItsLevel()
    {
        const string Board = A + "ItemIntensifyBroad(Clone)/";
        string[] smith = { "tap -4 0", "wait 3s", "touch \"" + A + "NPCDialogBroad(Clone)/Item/item0/Label(0)\"", "wait " + Board + "Equip",
            "wait 20", "touch " + Board + "Head/1", "wait 10" };
        StartServerWithRole("level=30\nguide=44\ngold=650\nequip=11000301;11000302\npartners=101\npartnerequip=101:11000101/11000302", " --firstmap 8100");
        string output = Play(EnterGame("c4part", Then(smith, "touch " + Board + "Equip/0", "wait 10", "touch " + Board + "QiangHua/Intensify",
            "wait 1s", "touch " + Board + "QiangHua/Intensify", "wait 1s", "show " + Board + "Equip", "quit")));

        Assert.Matches(@"RecvIntensifyItemMsg INTENSIFYITEM_SUCCESS item \d+ level 2", ServerLog);
        Assert.Contains("0/Name label: [FFFFFF]Plain sword[-]\n  0/Level label: 2", output.Replace("\r", ""));

        output = Play(Then(LogIn("c4part", "secret"), Then(Then(new[] { "wait " + A + "MainBroad(Clone)", "wait 30" }, smith), "show " + Board + "Equip",
            "touch " + Board + "Head/0", "wait 10", "touch " + Board + "Equip/1", "wait 10", "touch " + Board + "QiangHua/Intensify", "wait 1s",
            "show " + Board + "Equip", "quit")));

        string[] shown = output.Replace("\r", "").Split("> show ");
        Assert.Contains("0/Name label: [FFFFFF]Plain sword[-]\n  0/Level label: 2", shown[1]);
        Assert.Contains("1/Name label: [00C8EA]Blue robe[-]\n  1/Level label: 1", shown[2]);
        Assert.Contains("SeReNM_EQUIP_INFO partner 101 items 11000101 level 2", ServerLog);
    }

    // A player taps another one (with partner 101) in town: the target panel, then its
    // detail popup, whose View button asks the server for him; his role view opens with his name,
    // level and his partner's head, answered from his role's state.
    [Fact]
    public void AnotherPlayersDetailShowsHisRoleView()
    {
        StartServerWithRole("partners=101", string.Empty);
        string root = System.IO.Path.Combine(m_Root, "other"), script = System.IO.Path.Combine(root, "script.txt");
        System.IO.Directory.CreateDirectory(root);
        System.IO.Directory.CreateSymbolicLink(System.IO.Path.Combine(root, "Assets"), System.IO.Path.Combine(GameWorld.Root, "Assets"));
        System.IO.File.WriteAllLines(script, EnterGame("c2seen", "wait 25s", "quit"));
        System.Diagnostics.Process other = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", new System.Text.StringBuilder());
        const string Detail = A + "OtherDetailBroad(Clone)", View = A + "RoleOtherBroad(Clone)";
        string output = Play(EnterGame("c2seer", "wait ObjOther", "tap ObjOther", "wait 30", "touch " + A + "ObjectBroad(Clone)",
            "wait " + Detail, "wait 10", "touch \"" + Detail + "/Anchor/View Button\"", "wait " + View, "wait 10", "show " + View, "quit"));
        Finish(other);

        Assert.Contains("Label(name) label: Heroc2seen", output);
        Assert.Contains("Label(level) label: 1", output);
        Assert.Contains("Heads/head1/Sprite (head)", output);
        Assert.DoesNotContain("Heads/head2", output);
        Assert.Contains("RecvSeeOtherMsg role", ServerLog);
        Assert.Contains("Heroc2seen level 1 partners 101", ServerLog);
    }

    // B's line of the general chat, seen by A in his chat board, links to B: A taps it, and B's
    // detail opens, whose View button shows B's role view.
    [Fact]
    public void AChatLineLinksToItsSpeakersDetail()
    {
        const string Chat = A + "MChatBroad(Clone)/Anchor/", Button = "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/Chat/Button(Chat)\"";
        string root = System.IO.Path.Combine(m_Root, "other"), script = System.IO.Path.Combine(root, "script.txt");
        System.IO.Directory.CreateDirectory(root);
        System.IO.Directory.CreateSymbolicLink(System.IO.Path.Combine(root, "Assets"), System.IO.Path.Combine(GameWorld.Root, "Assets"));
        System.IO.File.WriteAllLines(script, EnterGame("c2talk", Button, "wait ObjOther", "wait 2s", "type " + Chat + "Input hello",
            "touch \"" + Chat + "Send Button\"", "wait 10s", "quit"));
        System.Diagnostics.Process other = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", new System.Text.StringBuilder());
        const string Detail = A + "OtherDetailBroad(Clone)", View = A + "RoleOtherBroad(Clone)";
        string output = Play(EnterGame("c2read", Button, "wait " + Chat + "All/Table/Label", "wait 10", "touch " + Chat + "All/Table/Label",
            "wait " + Detail, "wait 10", "touch \"" + Detail + "/Anchor/View Button\"", "wait " + View, "wait 10", "show " + View, "quit"));
        Finish(other);

        Assert.Contains("Label(name) label: Heroc2talk", output);
        Assert.Contains(" Heroc2talk level 1 partners", ServerLog);
        Assert.DoesNotContain("Exception", output);
    }
}
