using System;
using System.Text.RegularExpressions;
using Xunit;

// The world's fight jobs through the player and the server stand-in: the dungeon's monsters fight
// back, the role dies and revives, the partner bar summons two partners.
public class WorldFightJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/", Muster = A + "MusterBroad(Clone)", Died = A + "DiedBoard(Clone)";

    // Two monsters of the dungeon (30 life, attack 10, 50 experience each) are fought one after the
    // other: each fights back and gives its experience, the second a level. With both dead,
    // auto-battle finds no target and asks for no skill.
    [Fact]
    public void AutoBattleHitsOnceASecondAndTheMonstersHitBackDieAndGiveExperienceAndALevel()
    {
        StartServerWithRole("[map9101]\nnpcs=1,1,1,30,36,32,10,50;1,1,1,30,38,32,10,50", " --firstmap 9101");
        string output = Play(EnterGame("fight1", "show " + Muster, "touch " + Main + "M_top/Top/Button(1guaji)", "wait 10s",
            "show " + Muster, "quit"));

        Assert.Contains("RecvObjHPMsg 9101001 hp 0", ServerLog);
        Assert.Contains("RecvObjHPMsg 9101002 hp 0", ServerLog);
        Assert.Contains("RecvUseSkillSuccessMsg skill 90101 at 100001, 3106 RecvObjHPMsg 100001 hp 60", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 50, 50 in all", ServerLog);
        Assert.Contains("RecvSPCExpMsg exp 50, 100 in all", ServerLog);
        Assert.Contains("RecvSpcLevelUpMsg role 100001 level 2", ServerLog);
        // the combo skill's cooldown (skill_main cdTime 1): six hits take five seconds or more
        MatchCollection hits = Regex.Matches(ServerLog, @"(?m)^(\S+) gateway#1 <- 3700 UseSkillMsg");
        Assert.Equal(6, hits.Count);
        Assert.True(TimeSpan.Parse(hits[5].Groups[1].Value) - TimeSpan.Parse(hits[0].Groups[1].Value) >= TimeSpan.FromSeconds(5));
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(HP) label: 100/100", shown[1]);
        Assert.Contains("Level/Label label: 1", shown[1]);
        Assert.Contains("Label(HP) label: 60/100", shown[2]);
        Assert.Contains("Level/Label label: 2", shown[2]);
    }

    // Auto-battle switched off ends the attack it began: after the off touch (the tactic
    // touched next marks it in the log) the role asks for no more skills on the monster, which
    // has the life for many hits.
    [Fact]
    public void AutoBattleSwitchedOffStopsAttacking()
    {
        StartServerWithRole("[map9101]\nnpcs=1,1,1,1000,36,32,1,50", " --firstmap 9101");
        Play(EnterGame("fight4", "touch " + Main + "M_top/Top/Button(1guaji)", "wait 3s", "touch " + Main + "M_top/Top/Button(1guaji)",
            "touch \"" + Main + "M_Right/right/battleOrder/Button(qunou)\"", "wait 4s", "quit"));

        int off = ServerLog.IndexOf("SendChangeBattleTacticMsg");
        Assert.True(off > ServerLog.IndexOf("UseSkillMsg") && ServerLog.IndexOf("UseSkillMsg") > 0);
        Assert.DoesNotContain("UseSkillMsg", ServerLog.Substring(off));
    }

    // A new role that hits dungeon 9101's monster softly dies to its blows; the death board counts
    // the map's revive time (ms) down in seconds. A revive in place takes the revive pill and
    // gives full life; dead again without a pill or the yuanbao, it is refused, and the board's
    // other button revives the role in town.
    [Fact]
    public void ARoleDiesInTheDungeonAndRevivesInPlaceForItsPillThenInTown()
    {
        StartServerWithRole("attack=5\nitems=2200025:1", " --firstmap 9101");
        string output = Play(EnterGame("fight2", "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Died, "wait 10",
            "show " + Died, "wait 2s", "show " + Died, "touch " + Died + "/Button(fuhuo)", "wait 10", "show " + Muster + "/zhandou",
            "wait " + Died, "wait 10", "touch " + Died + "/Button(fuhuo)", "wait 1s", "show " + Died,
            "touch " + Died + "/Button(huicheng)", "wait 2s", "show " + Main + "M_top/Map", "quit"));

        Assert.Contains("RecvObjHPMsg 100001 hp 0, 57 RecvNPCStandMsg 9101001", ServerLog);
        Assert.Contains("id 2200025 count 0", ServerLog);
        Assert.Contains("SendMeReliveMsg type 0 cost 0", ServerLog);
        Assert.Contains("RecvMeReliveMsg role 100001 hp 100 map 9101 at 32,32", ServerLog);
        Assert.Contains("SendMeReliveMsg type 0 cost 1, without the revive item or the yuanbao, not served", ServerLog);
        Assert.Equal(2, Count(ServerLog, "RecvMeReliveMsg"));
        Assert.Contains("RecvMeReliveMsg role 100001 hp 100 map 8100", ServerLog);
        string[] shown = output.Split("> show ");
        Assert.Contains("Label(time) label: 10", shown[1]);
        Assert.Contains("Label(time) label: 8", shown[2]);
        Assert.Contains("Label(HP) label: 100/100", shown[3]);
        Assert.Contains("Label(time) label: 9", shown[4]);
        Assert.Contains("label: Map 8100", shown[5]);
    }

    // In the arena the lineup's two partners stand on the map; the bar summons the first, then,
    // its heads' shared cooldown (8 seconds) over, the second. A head touched while the cooldown
    // runs, or one already summoned, sends nothing.
    [Fact]
    public void ThePartnerBarInTheArenaSummonsTwoPartnersOneCooldownApart()
    {
        const string Heads = A + "MusterBroad(Clone)/Item";
        StartServerWithRole("partners=101;102", " --firstmap 9201");
        Play(EnterGame("fight3", "quit"));
        string output = Play(Then(LogIn("fight3", "secret"), "wait " + A + "MainBroad(Clone)", "wait 5s", "show " + Heads,
            "touch " + Heads + "/item0", "wait 1s", "touch " + Heads + "/item1", "touch " + Heads + "/item0", "wait 1s",
            "show " + Heads, "wait 8s", "touch " + Heads + "/item1", "wait 1s", "show " + Heads, "quit"));

        Assert.Contains("RecvDispatchSoldiersMsg lineup 101,102", ServerLog);
        Assert.Contains("RecvSoldierEnterMsg partner 101 guid 100001001", ServerLog);
        Assert.Contains("RecvSoldierEnterMsg partner 102 guid 100001002", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SendChallengeUnfreezeMsg partner 100001001"));
        Assert.Equal(1, Count(ServerLog, "SendChallengeUnfreezeMsg partner 100001002"));
        Assert.True(ServerLog.IndexOf("partner 101 guid 100001001 unfrozen") < ServerLog.IndexOf("partner 102 guid 100001002 unfrozen"));
        string[] shown = output.Split("> show ");
        Assert.Contains("item0/Slider (Anger)/Foreground sprite: yellow", shown[1]);
        Assert.Contains("item1/Slider (Anger)/Foreground sprite: yellow", shown[1]);
        Assert.DoesNotContain("item1/Sprite(died)", shown[1]);
    }
}
