using Xunit;

/// <summary>
/// Task jobs of issue 20 (T1-T6: tasks, loop and sky tasks, guide, helper, unlock notices), through the
/// player and the server stand-in.
/// </summary>
public class TaskJobsTests : PlayerSession
{
    const string Dialog = A + "NPCDialogBroad(Clone)";
    const string Tracker = A + "ZhuizongNewBroad(Clone)";

    // On map 1001 (the scene's corner at -32,-32) NPC 11 stands at 4,0: talking to it hands in task 17,
    // and the server gives the next main-line task, 18.
    [Fact]
    public void TaskSeventeenIsHandedInAtNpcElevenAndTheNextTaken()
    {
        string output = Play(EnterGame("task1", "show " + Tracker, "tap 4 0", "wait 3s",
            "touch " + Dialog + "/buttomLabel/ButtomLabel", "wait 1s", "show " + Tracker, "quit"));

        Assert.Contains("Content label: Talk to Npc 11(0/1)", output);
        Assert.Contains("Title Label label: Task 18", output);
        Assert.Contains("Content label: Beat Npc 1(0/1)", output);
        Assert.Contains("RecvTaskOverMsg task 17", ServerLog);
    }
}
