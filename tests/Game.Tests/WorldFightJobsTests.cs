using System;
using System.Text.RegularExpressions;
using Xunit;

// The world's fight jobs through the player and the server stand-in: the dungeon's monster fights
// back.
public class WorldFightJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/", Muster = A + "MusterBroad(Clone)";

    [Fact]
    public void AutoBattleHitsOnceASecondAndTheMonsterHitsBackDiesAndGivesExperienceAndALevel()
    {
        StartServer(" --firstmap 9101");
        string output = Play(EnterGame("fight1", "show " + Muster, "touch " + Main + "M_top/Top/Button(1guaji)", "wait 10s",
            "show " + Muster, "quit"));

        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
        Assert.Contains("RecvUseSkillSuccessMsg skill 90101 at 100001, 3106 RecvObjHPMsg 100001 hp 60", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 100", ServerLog);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 2", ServerLog);
        // the combo skill's cooldown (skill_main cdTime 1): five hits take four seconds or more
        MatchCollection hits = Regex.Matches(ServerLog, @"(?m)^(\S+) gateway#1 <- 3700 UseSkillMsg");
        Assert.Equal(5, hits.Count);
        Assert.True(TimeSpan.Parse(hits[4].Groups[1].Value) - TimeSpan.Parse(hits[0].Groups[1].Value) >= TimeSpan.FromSeconds(4));
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(HP) label: 100/100", shown[1]);
        Assert.Contains("Level/Label label: 1", shown[1]);
        Assert.Contains("Label(HP) label: 60/100", shown[2]);
        Assert.Contains("Level/Label label: 2", shown[2]);
    }
}
