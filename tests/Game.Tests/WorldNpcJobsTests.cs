using Xunit;

/// <summary>
/// World jobs of issue 17 (W5 NPC talk, W14 main screen), through the player and the server stand-in.
/// </summary>
public class WorldNpcJobsTests : PlayerSession
{
    const string Dialog = A + "NPCDialogBroad(Clone)";

    // In the main town 8100 (the scene's corner at -32,-32), NPC 11 stands at 4,0 and the smith at -4,0.
    [Fact]
    public void NpcElevenAndTheSmithOfTheMainTownTalk()
    {
        StartServerWithRole("level=1", " --firstmap 8100");
        string output = Play(EnterGame("npc1", "tap 4 0", "wait 3s", "show " + Dialog,
            "touch " + Dialog + "/buttomLabel/ButtomLabel", "wait 10", "tap -4 0", "wait 3s", "show " + Dialog,
            "touch \"" + Dialog + "/Item/item0/Label(0)\"", "wait " + A + "ItemIntensifyBroad(Clone)", "quit"));

        Assert.Contains("Label(Title) label: Npc 11", output);
        Assert.Contains("Item/item0/Label(0) label: ", output);
        Assert.DoesNotContain("! no active object " + A + "ItemIntensifyBroad(Clone)", output);
    }
}
