using Xunit;

/// <summary>
/// The world jobs of the map (issue 17): lines, the mini-map and the arrow toward a monster, each
/// run from the start by the player through the server stand-in.
/// </summary>
public class WorldMapJobsTests : PlayerSession
{
    const string Arrow = A + "MonsterDirGuideBoard(Clone)";

    // W13: in the dungeon the arrow turns toward the one monster out of view, to the right or to
    // the left; a monster in view leaves no arrow.
    [Fact]
    public void TheArrowPointsAtAMonsterOutOfView()
    {
        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,4,32", " --firstmap 9101");
        string right = Play(EnterGame("arrow13", "wait 1s", "show " + Arrow, "quit"));
        Assert.Contains("Sprite (tuichudi) sprite: jiantouzuo turned 180", right);

        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,32,60", " --firstmap 9101");
        string left = Play(Then(LogIn("arrow13", "secret"), "wait " + A + "MainBroad(Clone)", "wait 60", "show " + Arrow, "quit"));
        Assert.Contains("Sprite (tuichudi) sprite: jiantouzuo\n", left.Replace("\r", string.Empty));

        StartServerWithRole("level=1\n[map9101]\nnpcs=1,1,1,50,36,32;1,1,1,50,4,32", " --firstmap 9101");
        string inView = Play(Then(LogIn("arrow13", "secret"), "wait " + A + "MainBroad(Clone)", "wait 60", "show " + Arrow, "quit"));
        Assert.Contains("no active object " + Arrow, inView);
        Assert.Contains("RecvNPCEnterMsg npc 1 guid 9101002 at 4,32", ServerLog);
    }
}
