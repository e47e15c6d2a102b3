using Xunit;

/// <summary>
/// The role panel with the worn equipment and its set effect (C1), another player's detail (C2),
/// and strengthening and refining an item (C3), as a player reaches them from the main screen.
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
}
