using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The duel (A6), athletics (A7), DanGuard (A8), the sea market (A9) and the activity hub (A1), as
/// players reach them from the main screen.
/// </summary>
public class ActivityArenaJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";
    const string Hub = A + "GodRegionBoard(Clone)/";

    // A second player of the server, in the game beside the test's own, running these lines.
    Process StartOther(string account, StringBuilder output, params string[] lines)
    {
        string root = Path.Combine(m_Root, account), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame(account, lines));
        return Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", output);
    }

    // In the athletics town the hub's DouFaChang page challenges by name: a name of no one in the
    // game is not served; the second player's name brings that player the invitation, which it
    // accepts. Both enter the arena, where the challenged one summons a partner and so wins.
    [Fact]
    public void ADuelIsChallengedAndAccepted()
    {
        const string Single = A + "ChallengeSingleBoard(Clone)/";
        StartServerWithRole("level=30\nguide=44\npartners=101", " --firstmap 8100");
        StringBuilder other = new StringBuilder();
        Process b = StartOther("duelb", other, "wait " + Single + "ChallengeTiShi", "show " + Single + "ChallengeTiShi", "touch " + Single + "ChallengeTiShi/Button(yes)",
            "wait 5s", "touch " + A + "MusterBroad(Clone)/Item/item0", "wait 5s", "show " + Single + "Over",
            "touch " + Single + "Over/Button(queding)", "wait 2s", "quit");
        string output = Play(EnterGame("duela", "wait 5s", "touch " + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(7xianyu)", "wait " + Hub, "wait 10",
            "touch " + Hub + "Tag/Item/Check1", "wait 1s", "touch " + Hub + "Play/ChallengeBoard(Clone)/DingXiangButton", "wait " + Single + "DingXiangChallenge",
            "type " + Single + "DingXiangChallenge/Input Nobody", "touch " + Single + "DingXiangChallenge/Button(ok)", "wait 1s",
            "touch " + Hub + "Play/ChallengeBoard(Clone)/DingXiangButton", "wait " + Single + "DingXiangChallenge",
            "type " + Single + "DingXiangChallenge/Input Heroduelb", "touch " + Single + "DingXiangChallenge/Button(ok)",
            "wait 10s", "show " + Single + "Over", "wait 3s", "quit"));
        Finish(b);

        string[] shown = output.Split("> show "), shownB = other.ToString().Split("> show ");
        Assert.Contains("SendApplyChallengeMsg type 1 guid 0 name 'Nobody', no such player in the game, not served", ServerLog);
        Assert.Contains("Label(name) label: Heroduela", shownB[1]);
        Assert.Matches("SendAcceptChallengeMsg type 1 from 10000. accepted", ServerLog);
        Assert.Equal(2, Count(ServerLog, "RecvEnterMapMsg map 9201"));
        Assert.Contains("Sprite(shengli) sprite: shibai", shown[1]);
        Assert.Contains("Sprite(shengli) sprite: shengli", shownB[2]);
        Assert.Contains("  Label label: 100", shownB[2]);
        Assert.Matches("SendChallengeExitMsg\\s+\\S+ gateway#\\d -> 71 RecvEnterMapMsg map 8100", ServerLog);
    }
}
