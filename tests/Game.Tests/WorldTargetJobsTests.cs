using Xunit;

/// <summary>
/// The target panel with its buffs (W7) and the skill effects (W9), as a player reaches them in
/// dungeon 9101.
/// </summary>
public class WorldTargetJobsTests : PlayerSession
{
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
