using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The world jobs of movement, the shortcut bar and auto-battle as a user
/// runs them, through the player and the server stand-in.
/// </summary>
public class WorldMoveJobsTests : PlayerSession
{
    [Fact]
    public void TheRoleWalksByJoystickAndByATapAndASecondPlayerSeesItMove()
    {
        // The second player, with its own data root, watches the map's other player.
        string root = Path.Combine(m_Root, "watcher");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(Path.Combine(root, "script.txt"), EnterGame("watcher", "wait ObjOther", "wait 10",
            "show ObjOther", "wait 9s", "show ObjOther", "quit"));
        StringBuilder seen = new StringBuilder();
        Process watcher = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel
            + " \"" + Path.Combine(root, "script.txt") + "\"", seen);
        for (int i = 0; i < 600 && !ServerLog.Contains("SendLoadOkSceneMsg"); i++) System.Threading.Thread.Sleep(100);

        // The joystick, a tap on the ground, and a tap on the spot where the role already stands,
        // which is in reach: no path is asked for.
        Play(EnterGame("walker", "wait 2s", "drag 200 200 100 0 30", "wait 1s", "tap -2 -3", "wait 3s",
            "tap -2 -3", "wait 6s", "quit"));
        Finish(watcher);

        Assert.Contains("SPCStopMsg at -3.9,1.4", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SPCRunMsg to -2.0,-3.0"));
        Assert.Equal(Count(ServerLog, "SPCRunMsg to"), Count(ServerLog, "-> 59 RecvNPCTurnMsg role"));
        Assert.Contains("position: (0.0, 0.0, 0.0)", seen.ToString());
        // Its copy stops where the role stopped, within the reach of the tapped point.
        Assert.Matches(@"position: \(-2\.\d, 0\.0, -[23]\.\d\)", seen.ToString());
    }

    [Fact]
    public void AutoBattleShowsOnAndOffInTheDungeonAndTheTacticsAreKept()
    {
        const string Main = A + "MainBroad(Clone)/", GuaJi = "\"" + Main + "M_top/Top/Button(1guaji)\"";
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        // In town the button is not shown; in the dungeon it goes on, two tactics, then off. The
        // role has the life to outlast the dungeon's monster.
        StartServerWithRole("hp=200", string.Empty);
        string output = Play(EnterGame("fighter", "touch " + GuaJi,
            "touch " + Main + "M_top/Map/icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s",
            "touch " + GuaJi, "wait 10", "show " + GuaJi,
            "touch \"" + Main + "M_Right/right/battleOrder/Button(autoBattle)\"",
            "touch \"" + Main + "M_Right/right/battleOrder/Button(qunou)\"", "wait 8s",
            "touch " + GuaJi, "wait 10", "show " + GuaJi, "quit"));

        Assert.Contains("! no active object " + Main + "M_top/Top/Button(1guaji)", output);
        Assert.Contains("Background sprite: guajiSelect", output);
        Assert.True(output.LastIndexOf("Background sprite: guaji\n") > output.IndexOf("Background sprite: guajiSelect"));
        Assert.Contains("SendChangeBattleTacticMsg tactic 2", ServerLog);
        Assert.Contains("SendChangeBattleTacticMsg tactic 3", ServerLog);
        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
    }

    [Fact]
    public void TwoLearnedSkillsGoOnTheBarAndAreUsedFromItInTheDungeon()
    {
        const string Fali = A + "SkillBroad(Clone)/Fali Panel/", Bar = A + "ShortcutBroad(Clone)/Shortcuts/";
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        StartServerWithRole("skills=10101:0;21101:-1;21201:-1\nguide=30", string.Empty);
        // 211 and 212 go on the bar, the unlearned 213 does not, then 211 moves to the third slot.
        string output = Play(EnterGame("mage", "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)\"",
            "wait " + A + "SkillBroad(Clone)", "wait 10",
            "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "touch \"" + Fali + "ShortCutBtn1\"",
            "touch \"" + Fali + "Pivot/1_2Skill 21221201\"", "touch \"" + Fali + "ShortCutBtn2\"",
            "touch \"" + Fali + "Pivot/1_3Skill 21321300\"", "touch \"" + Fali + "ShortCutBtn3\"", "wait 10",
            "touch \"" + Fali + "Pivot/1_1Skill 21121101\"", "touch \"" + Fali + "ShortCutBtn3\"", "wait 10",
            "show \"" + Fali + "Detail\"", "touch \"" + Fali + "Close Button\"",
            "touch " + A + "MainBroad(Clone)/M_top/Map/icon/Button(map)", "wait " + World, "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s",
            "show " + Bar, "touch " + Bar + "Shortcut1", "wait 1s", "touch " + Bar + "Shortcut3", "wait 3s",
            "touch " + Bar + "Shortcut2", "wait 3s", "quit"));

        Assert.Contains("CD label: Cool-down: 3 s", output);
        Assert.Contains("Shortcut3/Icon sprite: 211", output);
        Assert.Contains("Shortcut2/Icon sprite: 212", output);
        Assert.Contains("SkillAddSlotMsg skill 21300 slot 2, not a learned skill of the role, not served", ServerLog);
        Assert.Contains("RecvSkillDelSlotMsg slot 0", ServerLog);
        Assert.Contains("RecvUseSkillSuccessMsg skill 21101", ServerLog);
        Assert.Contains("RecvUseSkillSuccessMsg skill 21201", ServerLog);
        Assert.Equal(2, Count(ServerLog, "UseSkillMsg skill 2"));
    }
}
