using Xunit;

/// <summary>
/// The main screen's buttons that open their jobs (the online award, the fabao,
/// athletics) and the continuous-login NPC, through the player and the server stand-in.
/// </summary>
public class WorldMainScreenJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";

    // The online button counts down to the award ([role] onlinetime 3s); a touch while it counts
    // finds no button. Two awards are claimed, each 100 gold, and the count of the day goes 8, 7, 6.
    [Fact]
    public void TheOnlineButtonGivesItsAwardWhenItIsDue()
    {
        const string Online = Main + "M_top/Top/top/But(1online)";
        StartServerWithRole("level=40\nguide=44\nonlinetime=3\nonlinegold=100", "");
        string output = Play(EnterGame("online", "touch \"" + Online + "\"", "wait 4s", "touch \"" + Online + "\"", "wait 1s",
            "show \"" + Online + "\"", "wait 4s", "touch \"" + Online + "\"", "wait 1s", "show \"" + Online + "\"", "quit"));

        Assert.Equal(2, Count(ServerLog, "<- 3002 OnLineAwardResultMsg"));
        Assert.Contains("RecvChangeMoneyMsg gold 1100", ServerLog);
        Assert.Contains("RecvChangeMoneyMsg gold 1200", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("bg/Label label: 7", shown[1]);
        Assert.Contains("bg/Label label: 6", shown[2]);
    }

    // In the main town the JinDan NPC (4,4) opens the continuous-login board ([role] continuousdays 1):
    // a sign-in makes the day 1/1, the claim puts the reward in the bag and starts again at 0/1,
    // and a second sign-in the same day finds the button off.
    [Fact]
    public void JinDanSignsInAndGivesTheContinuousLoginReward()
    {
        const string Board = A + "LianXuDengRuJiangLiBoard(Clone)";
        StartServerWithRole("level=40\nguide=44\ncontinuousdays=1\ncontinuousreward=2300000:10", " --firstmap 8100");
        string output = Play(EnterGame("jindan", "tap 4 4", "wait " + Board, "wait 10", "touch " + Board + "/Self/Sign", "wait 1s",
            "show " + Board + "/Self/Days", "touch " + Board + "/Self/Sign", "wait 1s", "show " + Board + "/Self/Days",
            "touch " + Board + "/Self/Sign", "wait 1s", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("label: 1/1", shown[1]);
        Assert.Contains("label: 0/1", shown[2]);
        Assert.Contains("no collider takes the touch", shown[2]);
        Assert.Equal(1, Count(ServerLog, "SendNM_SPC_SIGN_INMsg"));
        Assert.Equal(1, Count(ServerLog, "SendNM_GET_CONTINUOUS_REWARDMsg"));
        Assert.Contains("RecvItemChangeMsg bag grid 2 item", ServerLog);
        Assert.Contains("id 2300000 count 10", ServerLog);
    }

    // In the main town, which the client stands in as the athletics base (scene 1003, globalconf
    // baseList), the athletics button opens its board; elsewhere it says why not (WorldNpcJobsTests).
    [Fact]
    public void TheAthleticsButtonOpensItsBoardInItsTown()
    {
        const string Board = A + "AthleticsHonourBroad(Clone)";
        StartServerWithRole("level=40\nguide=44", " --firstmap 8100");
        string output = Play(EnterGame("athlete", "touch \"" + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(6lixianJingji)\"",
            "wait " + Board, "wait 10", "show " + Board + "/TopPanel", "quit"));

        Assert.Contains("ProgressBar/Label label: 0/100", output);
        Assert.DoesNotContain("! no active object", output);
    }

    // With the fabao open ([role] fabaoopen) the fabao button lists the role's two fabaos, the
    // worn one (the fifth worn item) first, then the one in the bag: the upgrade target asks for a
    // selected fabao first, then each picked fabao shows as the selected one; the role board offers
    // to change the worn fabao, whose picker lists the bag's fabao: its confirm asks for one picked
    // first, then the picked one is worn in the fabao's place.
    [Fact]
    public void TheFabaoButtonListsTheRolesFabaosAndOneIsWorn()
    {
        const string Board = A + "FaBaoBroad(Clone)/", Left = Main + "M_center/bottom/plane/b_but/Left/LeftPlane/";
        const string Change = "touch \"" + A + "RoleBroad(Clone)/Equip/Button(fabao)\"", Pick = A + "FaBaoSelectBroad(Clone)/";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000205:1\nequip=11000101;11000102;11000103;11000104;11000105", "");
        string output = Play(EnterGame("fabao", "touch \"" + Left + "But(8fabao)\"", "wait " + Board + "MainFaBao", "wait 10",
            "show " + Board + "MainFaBao/FaBaoList", "touch " + Board + "MainFaBao/DestFaBao", "wait 5", "show " + Board + "UpDirection",
            "touch " + Board + "MainFaBao/FaBaoList/FaBao0", "wait 5", "show " + Board + "MainFaBao/ProtectFaBao",
            "touch " + Board + "MainFaBao/FaBaoList/FaBao1", "wait 5", "show " + Board + "MainFaBao/ProtectFaBao",
            "touch \"" + Board + "Close Button\"", "wait 5", "touch \"" + Left + "But(1role)\"", "wait " + A + "RoleBroad(Clone)", "wait 10",
            "show \"" + A + "RoleBroad(Clone)/Equip/Button(fabao)\"", Change, "wait " + Pick + "ContentPanel", "wait 10",
            "show " + Pick + "ContentPanel", "touch " + Pick + "SureButton", "wait 5", "show " + A + "ScreenFlowWord", Change,
            "wait " + Pick + "ContentPanel", "wait 10", "touch " + Pick + "ContentPanel/0", "wait 5", "touch " + Pick + "SureButton", "wait 1s",
            "show " + A + "RoleBroad(Clone)/Equip/item4", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("FaBao0/Name label: [FFFFFF]Jade Seal", shown[1]);
        Assert.Contains("FaBao1/Name label: [00EA00]Bronze Bell", shown[1]);
        Assert.Contains("! no active object", shown[2]);
        Assert.Contains("Name label: [FFFFFF]Jade Seal", shown[3]);
        Assert.Contains("Name label: [00EA00]Bronze Bell", shown[4]);
        Assert.Contains("Change the fabao", shown[5]);
        Assert.Contains("0/SlicedSprite sprite: lv", shown[6]);
        Assert.DoesNotContain("1/SlicedSprite", shown[6]);
        Assert.Contains("label: Pick a treasure first (two to combine)", shown[7]);
        Assert.Contains("SlicedSprite sprite: lv", shown[8]);
        Assert.Contains("SendNM_GS_CL_DEPOSIT_ITEM from 2:0 to 1:5", ServerLog);
        Assert.Contains("GetFaBaoListMsg 11000205,11000105", ServerLog);
    }

    // On the fabao board's compose page a fabao of the bag dragged onto the first slot goes into it
    // (the slot's OnDrop); the second, of another quality, dragged onto the second slot is refused.
    [Fact]
    public void AFabaoIsDraggedOntoTheComposeSlot()
    {
        const string Compose = A + "FaBaoBroad(Clone)/FaBaoCompose/";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000205:1;11000105:1", "");
        string output = Play(EnterGame("fabc", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"",
            "wait " + A + "FaBaoBroad(Clone)/MainFaBao", "wait 10", "touch " + A + "FaBaoBroad(Clone)/FaBaoComposeTagButton", "wait 10",
            "drag " + Compose + "ComposeList/FaBao0 " + Compose + "ComposeA", "wait 10", "show " + Compose + "ComposeA",
            "drag " + Compose + "ComposeList/FaBao1 " + Compose + "ComposeB", "wait 10", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Name label: [00EA00]Bronze Bell", shown[1]);
        Assert.Contains("label: Pick a treasure of the same quality", shown[2]);
    }

    // The Jade Seal's level-up target (equipbase upDirection) is the Bronze Bell. One blessing
    // pearl (slot 3, [role] fabaoupitems: 50 luck) brings its luck to 50/100, not yet up; ten times
    // then stops at the one pearl that fills the luck, and the fabao is the Bronze Bell (0/200).
    [Fact]
    public void BlessingItemsLevelAFabaoUpToItsTarget()
    {
        const string Board = A + "FaBaoBroad(Clone)/MainFaBao/";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000105:1;2300303:11", "");
        string output = Play(EnterGame("fabup", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"",
            "wait " + Board, "wait 10", "touch " + Board + "FaBaoList/FaBao0", "wait 5", "touch " + Board + "DestFaBao", "wait 5",
            "touch " + A + "FaBaoBroad(Clone)/UpDirection/Direction0", "wait 5", "show " + Board + "DestFaBao", "touch " + Board + "UpItem/Item2",
            "wait 1s", "show " + Board + "Luck", "touch " + Board + "TenTimes/three", "wait 1s", "show " + Board + "ProtectFaBao",
            "show " + Board + "Luck", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Name label: [00EA00]Bronze Bell", shown[1]);
        Assert.Contains("Label label: 50/100", shown[2]);
        Assert.Contains("Name label: [00EA00]Bronze Bell", shown[3]);
        Assert.Contains("Label label: 0/200", shown[4]);
        Assert.Contains("label: Level up done", shown[5]);
        Assert.Contains("LevelUpFaBaoMsg result 1 fabao 1 luck 50 item 11000105", ServerLog);
        Assert.Contains("LevelUpFaBaoMsg result 0 fabao 1 luck 0 item 11000205", ServerLog);
        Assert.Contains("id 2300303 count 9", ServerLog);
    }

    // A levelled fabao (Jade Seal to Bronze Bell) stays the Bronze Bell when the board opens
    // again, and offers none of the seal's target (the bell has no upDirection).
    [Fact]
    public void ALevelledFabaoStaysItsNewKindWhenTheBoardOpensAgain()
    {
        const string Board = A + "FaBaoBroad(Clone)/MainFaBao/", Open = "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000105:1;2300303:10", "");
        string output = Play(EnterGame("fabre", Open, "wait " + Board, "wait 10", "touch " + Board + "FaBaoList/FaBao0", "wait 5",
            "touch " + Board + "DestFaBao", "wait 5", "touch " + A + "FaBaoBroad(Clone)/UpDirection/Direction0", "wait 5",
            "touch " + Board + "TenTimes/three", "wait 1s", "touch \"" + A + "FaBaoBroad(Clone)/Close Button\"", "wait 10", Open, "wait " + Board,
            "wait 10", "show " + Board + "FaBaoList", "touch " + Board + "FaBaoList/FaBao0", "wait 5", "touch " + Board + "DestFaBao", "wait 5",
            "show " + A + "FaBaoBroad(Clone)/UpDirection", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("LevelUpFaBaoMsg result 0 fabao 1 luck 0 item 11000205", ServerLog);
        Assert.Contains("FaBao0/Name label: [00EA00]Bronze Bell", shown[1]);
        Assert.DoesNotContain("Jade Seal", shown[1]);
        Assert.DoesNotContain("Bronze Bell", shown[2]);
    }

    // Two Jade Seals in A and B compose: the compose charm (slot 1), not in the bag, offers the
    // shop; the compose jade (slot 2, 20 luck) is picked. The server takes the seals and the jade out
    // of the bag, puts a Jade Seal in, answers 2012 ("Combined") and lists the fabaos again, now the one.
    [Fact]
    public void TwoFabaosComposeIntoOne()
    {
        const string Compose = A + "FaBaoBroad(Clone)/FaBaoCompose/";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000105:1;11000105:1;2300305:1", "");
        string output = Play(EnterGame("fabmix", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"",
            "wait " + A + "FaBaoBroad(Clone)/MainFaBao", "wait 10", "touch " + A + "FaBaoBroad(Clone)/FaBaoComposeTagButton", "wait 10",
            "drag " + Compose + "ComposeList/FaBao0 " + Compose + "ComposeA", "wait 10", "drag " + Compose + "ComposeList/FaBao1 " + Compose + "ComposeB",
            "wait 10", "touch " + Compose + "ComposeItem/Item0", "wait 10", "show " + A + "Popbox2Broad(Clone)/Label(noticeCenter)",
            "touch " + A + "Popbox2Broad(Clone)/Button(leftOk)", "wait 10", "touch " + Compose + "ComposeItem/Item1", "wait 10",
            "show " + Compose + "LuckValue", "touch " + Compose + "ComposeButton", "wait 1s", "show " + A + "ScreenFlowWord", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("label: You have none of this item. The shop has it.", shown[1]);
        Assert.Contains("label: 20", shown[2]);
        Assert.Contains("label: Combined", shown[3]);
        Assert.Contains("FaBaoComposeMsg 1 + 2 items 0,1,0 friend -1", ServerLog);
        Assert.Contains("bag grid 2 item 3 id 2300305 count 0", ServerLog);
        Assert.Contains("bag grid 0 item 1 id 11000105 count 0", ServerLog);
        Assert.Contains("bag grid 1 item 2 id 11000105 count 0", ServerLog);
        Assert.Contains("bag grid 0 item 4 id 11000105 count 1", ServerLog);
        Assert.Contains("GetFaBaoListMsg 11000105,11000105", ServerLog);
        Assert.Contains("GetFaBaoListMsg 11000105" + System.Environment.NewLine, ServerLog);
    }

    // The compose jade touched a second time is unpicked, and the compose does not use it.
    [Fact]
    public void AComposeItemTouchedAgainIsNotUsed()
    {
        const string Compose = A + "FaBaoBroad(Clone)/FaBaoCompose/";
        StartServerWithRole("level=40\nguide=44\nfabaoopen=1\nitems=11000105:1;11000105:1;2300305:1", "");
        Play(EnterGame("fabone", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(8fabao)\"",
            "wait " + A + "FaBaoBroad(Clone)/MainFaBao", "wait 10", "touch " + A + "FaBaoBroad(Clone)/FaBaoComposeTagButton", "wait 10",
            "drag " + Compose + "ComposeList/FaBao0 " + Compose + "ComposeA", "wait 10", "drag " + Compose + "ComposeList/FaBao1 " + Compose + "ComposeB",
            "wait 10", "touch " + Compose + "ComposeItem/Item1", "wait 10", "touch " + Compose + "ComposeItem/Item1", "wait 10",
            "touch " + Compose + "ComposeButton", "wait 1s", "quit"));

        Assert.Contains("FaBaoComposeMsg 1 + 2 items 0,0,0 friend -1", ServerLog);
    }

    // The world map enters dungeon 9101 from the main town twice, on its one free entry
    // ([map] entertimes 1), then paying its 10 yuanbao; the third time, with neither left, the
    // entry is refused.
    [Fact]
    public void TheWorldMapEntersADungeonOnAnEntryThenPaidThenRefuses()
    {
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1/", Popbox = A + "Popbox2Broad(Clone)";
        string[] enter = { "touch " + Main + "M_top/Map/icon/Button(map)", "wait " + World + "Lists", "wait 10", "touch " + World + "Lists/List1/Nation9101",
            "wait " + Tips + "LeftCountLabel", "wait 10", "show " + Tips + "LeftCountLabel", "touch \"" + Tips + "Enter Button\"", "wait 5" };
        string[] leave = { "wait 3s", "touch " + Main + "M_top/Top/Button(4chubing)", "wait " + Popbox, "wait 10", "touch " + Popbox + "/Button(cancel)", "wait 3s" };
        StartServerWithRole("yuanbao=10\n[map]\nentertimes=1\nentercost=10,10,10", " --firstmap 8100");
        string output = Play(EnterGame("entries", Then(Then(Then(Then(enter, leave), enter), leave), Then(enter, "show " + A + "ScreenFlowWord", "quit"))));

        string[] shown = output.Split("> show ");
        Assert.Contains("label: 1", shown[1]);
        Assert.Contains("label: 0", shown[2]);
        Assert.Contains("label: Not enough yuanbao", shown[4]);
        Assert.Equal(2, Count(ServerLog, "SendChangeSceneMsg scene 9101"));
        Assert.Contains("RecvChangeMoneyMsg gold 1000 yuanbao 0", ServerLog);
    }

    // A skill moved to another slot of the skill board's bar, or dragged out of it, leaves its
    // slot on the main screen's bar empty (drawn clear, no skill), and the next touch elsewhere
    // does not put it back.
    [Fact]
    public void ASkillDraggedOutOfTheBarLeavesItsSlotEmpty()
    {
        const string Fali = A + "SkillBroad(Clone)/Fali Panel/", Bar = A + "ShortcutBroad(Clone)/Shortcuts/";
        StartServerWithRole("skills=21101:-1;21201:-1\nguide=30", string.Empty);
        string output = Play(EnterGame("takeout", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)\"",
            "wait " + A + "SkillBroad(Clone)", "wait 10",
            "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "touch \"" + Fali + "ShortCutBtn1\"",
            "touch \"" + Fali + "Pivot/1_2Skill 21221201\"", "touch \"" + Fali + "ShortCutBtn2\"", "wait 10",
            "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "touch \"" + Fali + "ShortCutBtn3\"", "wait 10",
            "drag \"" + Fali + "ShortCutBtn2\" 0 -300", "wait 10", "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "wait 10",
            "touch \"" + Fali + "Close Button\"", "wait 10", "show " + Bar, "quit"));

        Assert.Contains("RecvSkillDelSlotMsg slot 0", ServerLog);
        Assert.Contains("RecvSkillDelSlotMsg slot 1", ServerLog);
        Assert.Equal(1, Count(ServerLog, " SkillAddSlotMsg skill 21201"));
        Assert.Contains("Shortcut1/Icon sprite: 211, clear", output);
        Assert.Contains("Shortcut2/Icon sprite: 212, clear", output);
        Assert.Contains("Shortcut3/Icon sprite: 211\n", output.Replace("\r", string.Empty));
    }

    // A skill dragged out of the slot that its add touch selected stays out at the next touch
    // (the finger's lift, mouse button 0 up, drops the dragged skill).
    [Fact]
    public void ASkillDraggedOutOfTheSelectedSlotDoesNotComeBack()
    {
        const string Fali = A + "SkillBroad(Clone)/Fali Panel/";
        StartServerWithRole("skills=21101:-1;21201:-1\nguide=30", string.Empty);
        string output = Play(EnterGame("dragout", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)\"",
            "wait " + A + "SkillBroad(Clone)", "wait 10", "touch \"" + Fali + "Pivot/1_2Skill 21221201\"", "touch \"" + Fali + "ShortCutBtn2\"",
            "wait 10", "drag \"" + Fali + "ShortCutBtn2\" 0 -300", "wait 10", "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "wait 10",
            "show " + A + "ShortcutBroad(Clone)/Shortcuts", "quit"));

        Assert.Contains("RecvSkillDelSlotMsg slot 1", ServerLog);
        Assert.Equal(1, Count(ServerLog, " SkillAddSlotMsg skill 21201"));
        Assert.Contains("Shortcut2/Icon sprite: 212, clear", output);
    }

    // A skill put on the bar is on it again after the next login (the gateway keeps the slot and
    // tells it on entering, before the bar is loaded).
    [Fact]
    public void ASkillOnTheBarIsOnItAfterTheNextLogin()
    {
        const string Fali = A + "SkillBroad(Clone)/Fali Panel/";
        StartServerWithRole("skills=21101:-1;21201:-1\nguide=30", string.Empty);
        Play(EnterGame("barkept", "touch \"" + Main + "M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)\"", "wait " + A + "SkillBroad(Clone)",
            "wait 10", "touch \"" + Fali + "Pivot/1_2Skill 21221201\"", "touch \"" + Fali + "ShortCutBtn2\"", "wait 10", "quit"));
        string output = Play(Then(LogIn("barkept", "secret"), "wait " + Main, "wait 30", "show " + A + "ShortcutBroad(Clone)/Shortcuts", "quit"));

        Assert.Equal(2, Count(ServerLog, "RecvSkillAddSlotMsg skill 21201 slot 1"));
        Assert.Contains("Shortcut2/Icon sprite: 212", output);
    }
}
