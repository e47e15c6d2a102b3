using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The target panel with its buffs and the skill effects, as a player reaches them in
/// dungeon 9101.
/// </summary>
public class WorldTargetJobsTests : PlayerSession
{
    // A tap on another player opens the target panel with its name, level and life, and the
    // server answers the panel's buff request with the buffs of [role] buffs: the two rare ones
    // (buff motivation 1, 2) show, the common one (0) does not. A tap on the monster closes the
    // panel, which never shows monsters. The role's own panel shows all three of its own.
    [Fact]
    public void TheTargetPanelShowsAnotherPlayerWithItsBuffs()
    {
        StartServerWithRole("buffs=1:600;2:300;3:60", " --firstmap 9101");
        string root = Path.Combine(m_Root, "other"), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame("panela", "wait 25s", "quit"));
        Process other = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", new StringBuilder());
        const string Panel = A + "ObjectBroad(Clone)";
        string output = Play(EnterGame("panelb", "wait ObjOther", "tap ObjOther", "wait 30", "show " + Panel,
            "tap ObjMonster", "wait 30", "show " + Panel, "show " + A + "MusterBroad(Clone)/Buf", "quit"));
        Finish(other);

        string[] shown = output.Split("> show ");
        Assert.Contains("Objectname label: Heropanela", shown[1]);
        Assert.Contains("FloatLabel (Blood) label: 100/100", shown[1]);
        Assert.Contains("Buff/Sprite(buf0) sprite: buff1", shown[1]);
        Assert.Contains("Buff/Sprite(buf1) sprite: buff2", shown[1]);
        Assert.DoesNotContain("buf2", shown[1]);
        Assert.Contains("! no active object " + Panel, shown[2]);
        Assert.Contains("Sprite(buf0) sprite: buff1", shown[3]);
        Assert.Contains("Sprite(buf1) sprite: buff2", shown[3]);
        Assert.Contains("Sprite(buf2) sprite: buff3", shown[3]);
        Assert.Contains("RecvBuffListMsg", ServerLog);
        Assert.Contains("buffs 1:600;2:300;3:60", ServerLog);
    }

    // The mage's combo skill names its effect (skill_main effect 233): Tab attacks the dungeon's
    // monster and each confirmed hit plays the effect at the role and its hit at the monster. Once
    // the monster is dead Tab finds no foe and sends nothing.
    [Fact]
    public void ASkillPlaysTheEffectItsRowNames()
    {
        StartServerWithRole("skills=11101:0\nhp=200", " --firstmap 9101");
        string output = Play(EnterGame("effects", "key Tab", "wait 30", "wait e_skill_fc_lj_033_tx",
            "wait e_skill_fc_lj_hit_033_tx", "wait 3s", "key Tab", "wait 30", "quit"));

        Assert.DoesNotContain("! no active object", output);
        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
        Assert.Equal(5, Count(ServerLog, "UseSkillMsg skill 11101"));
    }

    // The bar's skills play the effects their rows name: a mage's 211, 212 and 213 and a
    // warrior's 201, 202 and 203 (the create board's third card), each put on the bar from the
    // skill board and used on the dungeon's monster.
    [Fact]
    public void EachLearnedSkillOnTheBarPlaysItsEffect()
    {
        StartServerWithRole("skills=20101:-1;20201:-1;20301:-1;21101:-1;21201:-1;21301:-1\nguide=30\nhp=200", string.Empty);
        string mage = Play(EnterGame("mage9", BarSkills("211", "e_monster_fs_002_tx", "e_skill_fc_nq_hfhy_001_tx", "e_skill_mh_nq_htdd_001_tx")));
        List<string> warrior = new List<string>(EnterGame("warrior9", BarSkills("201", "e_monster_wl_001_tx", "e_skill_mc_nq_jzcs_001_tx", "e_skill_mh_nq_hntd_001_tx")));
        warrior.InsertRange(warrior.IndexOf("wait 1s"), new[] { "wait 2s", "touch " + Create + "Cards/Card2" });
        // a new account on this machine: the game forgets the last one
        Directory.Delete(Path.Combine(m_Root, "run"), true);
        string output = Play(warrior.ToArray());

        Assert.DoesNotContain("! no active object", mage);
        Assert.DoesNotContain("! no active object", output);
        Assert.Contains("UseSkillMsg skill 21301", ServerLog);
        Assert.Contains("UseSkillMsg skill 20301", ServerLog);
    }

    // The role, which took the dungeon's monster in view as its target, walks away until the
    // monster is out of view: the arrow then points at it.
    [Fact]
    public void TheArrowPointsAtTheTargetOnceTheRoleWalksAwayFromIt()
    {
        const string Arrow = A + "MonsterDirGuideBoard(Clone)";
        StartServerWithRole("level=1", " --firstmap 9101");
        string output = Play(EnterGame("arrow13b", "show " + Arrow, "tap -12 -12", "wait 4s", "show " + Arrow, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("! no active object " + Arrow, shown[1]);
        Assert.Contains("Sprite (tuichudi) sprite: jiantouzuo turned 180", shown[2]);
    }

    // From town: the three skills of the board's first column (spell, spell + 1, spell + 2) onto
    // the bar's slots, then into the dungeon, where each is used and its effect awaited.
    static string[] BarSkills(string spell, params string[] effects)
    {
        const string Fali = A + "SkillBroad(Clone)/Fali Panel/", Bar = A + "ShortcutBroad(Clone)/Shortcuts/";
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1";
        List<string> lines = new List<string> {
            "touch \"" + A + "MainBroad(Clone)/M_center/bottom/plane/b_but/Left/LeftPlane/But(3skill)\"", "wait " + A + "SkillBroad(Clone)", "wait 10" };
        for (int i = 1; i <= 3; i++)
        {
            int id = int.Parse(spell) + i - 1;
            lines.Add("touch \"" + Fali + "Pivot/1_" + i + "Skill " + id + id + "01\"");
            lines.Add("touch \"" + Fali + "ShortCutBtn" + i + "\"");
        }
        lines.AddRange(new[] { "wait 10", "touch \"" + Fali + "Close Button\"", "touch " + A + "MainBroad(Clone)/M_top/Map/icon/Button(map)", "wait " + World,
            "wait 10", "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s" });
        for (int i = 1; i <= 3; i++)
        {
            lines.AddRange(new[] { "touch " + Bar + "Shortcut" + i, "wait " + effects[i - 1], "wait 3s" });
        }
        lines.Add("quit");
        return lines.ToArray();
    }
}
