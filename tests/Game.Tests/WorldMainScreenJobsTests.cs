using Xunit;

/// <summary>
/// The main screen's buttons that open their jobs (issue 17, W14: the online award E9, the fabao
/// C14, athletics) and the continuous-login NPC (W5, E6), through the player and the server stand-in.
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
}
