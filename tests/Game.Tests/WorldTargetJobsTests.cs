using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The target panel with its buffs (W7) and the skill effects (W9), as a player reaches them in
/// dungeon 9101.
/// </summary>
public class WorldTargetJobsTests : PlayerSession
{
    // A tap on another player opens the target panel with its name, level and life, and the
    // server answers the panel's buff request with the buffs of [role] buffs: the two rare ones
    // (buff motivation 1, 2) show, the common one (0) does not. A tap on the monster closes the
    // panel, which never shows monsters.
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
            "tap ObjMonster", "wait 30", "show " + Panel, "quit"));
        Finish(other);

        string[] shown = output.Split("> show ");
        Assert.Contains("Objectname label: Heropanela", shown[1]);
        Assert.Contains("FloatLabel (Blood) label: 100/100", shown[1]);
        Assert.Contains("Buff/Sprite(buf0) sprite: buff1", shown[1]);
        Assert.Contains("Buff/Sprite(buf1) sprite: buff2", shown[1]);
        Assert.DoesNotContain("buf2", shown[1]);
        Assert.Contains("! no active object " + Panel, shown[2]);
        Assert.Contains("RecvBuffListMsg", ServerLog);
        Assert.Contains("buffs 1:600;2:300;3:60", ServerLog);
    }

    // The mage's combo skill names its effect (skill_main effect 233): Tab attacks the dungeon's
    // monster and each confirmed hit plays the effect at the role and its hit at the monster. Once
    // the monster is dead Tab finds no foe and sends nothing.
    [Fact]
    public void ASkillPlaysTheEffectItsRowNames()
    {
        StartServerWithRole("skills=11101:0", " --firstmap 9101");
        string output = Play(EnterGame("effects", "key Tab", "wait 30", "wait e_skill_fc_lj_033_tx",
            "wait e_skill_fc_lj_hit_033_tx", "wait 3s", "key Tab", "wait 30", "quit"));

        Assert.DoesNotContain("! no active object", output);
        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
        Assert.Equal(5, Count(ServerLog, "UseSkillMsg skill 11101"));
    }
}
