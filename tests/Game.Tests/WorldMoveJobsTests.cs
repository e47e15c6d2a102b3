using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The world jobs of movement, the shortcut bar and auto-battle (issue 17: W4, W8, W12) as a user
/// runs them, through the player and the server stand-in.
/// </summary>
public class WorldMoveJobsTests : PlayerSession
{
    [Fact]
    public void TheRoleWalksByJoystickAndByATapAndASecondPlayerSeesItMove()
    {
        // The second player, with its own data root, watches the map's other player.
        string root = Path.Combine(m_Root, "watcher");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(Path.Combine(root, "script.txt"), EnterGame("watcher", "wait ObjOther", "wait 10",
            "show ObjOther", "wait 9s", "show ObjOther", "quit"));
        StringBuilder seen = new StringBuilder();
        Process watcher = Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel
            + " \"" + Path.Combine(root, "script.txt") + "\"", seen);
        for (int i = 0; i < 600 && !ServerLog.Contains("SendLoadOkSceneMsg"); i++) System.Threading.Thread.Sleep(100);

        // The joystick, a tap on the ground, and a tap on the spot where the role already stands,
        // which is in reach: no path is asked for.
        Play(EnterGame("walker", "wait 2s", "drag 200 200 100 0 30", "wait 1s", "tap -2 -3", "wait 3s",
            "tap -2 -3", "wait 6s", "quit"));
        Finish(watcher);

        Assert.Contains("SPCStopMsg at -3.9,1.4", ServerLog);
        Assert.Equal(1, Count(ServerLog, "SPCRunMsg to -2.0,-3.0"));
        Assert.Equal(Count(ServerLog, "SPCRunMsg to"), Count(ServerLog, "-> 59 RecvNPCTurnMsg role"));
        Assert.Contains("position: (0.0, 0.0, 0.0)", seen.ToString());
        // Its copy stops where the role stopped, within the reach of the tapped point.
        Assert.Matches(@"position: \(-2\.\d, 0\.0, -[23]\.\d\)", seen.ToString());
    }
}
