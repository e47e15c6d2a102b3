using Xunit;

/// <summary>
/// Activity jobs (reward cards, boss tower, Bagualu), through the player
/// and the server stand-in.
/// </summary>
public class ActivityDungeonJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/", Reward = A + "RewardBroad(Clone)/";

    // Dungeon 9101's last kill brings its grade award; two cards are picked for globalconf
    // choosecard1 and choosecard2 (the first free, the second 20 yuanbao of 20), a third is refused
    // for want of yuanbao, and leaving goes back to town. The role outlasts the monster and loses a
    // third of its life (grade 1).
    [Fact]
    public void TheLastKillOfADungeonShowsTheRewardCardsAndTwoArePicked()
    {
        StartServerWithRole("yuanbao=20\nhp=300", " --firstmap 9101");
        string output = Play(EnterGame("card15", "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Reward + "ChouJiangPanel", "wait 8s",
            "show " + Reward, "touch " + Reward + "ChouJiangPanel/jiangli2", "wait 1s", "touch " + Reward + "ChouJiangPanel/jiangli4", "wait 3s",
            "touch " + Reward + "ChouJiangPanel/jiangli1", "wait 5", "show " + A + "ScreenFlowWord", "show " + Reward + "ChouJiangPanel",
            "touch " + Reward + "ChouJiangPanel/CloseButton", "wait 2s", "show " + Main + "M_top/Map", "quit"));

        Assert.Contains("RecvNM_MAPGRADEAWARD map 9101 grade 1 money 50 exp 100", ServerLog);
        Assert.Contains("Guding/Slot1/Level label: 1->2", output);
        Assert.Contains("jiangli1/TipLabel label: Free", output);
        Assert.Contains("SendNM_CHOSECARDOK card 1 cost 0", ServerLog);
        Assert.Contains("RecvNM_CHOSECARDOK card 1 prize 2210011 x1", ServerLog);
        Assert.Contains("RecvNM_CHOSECARDOK card 3 prize 2210011 x2", ServerLog);
        Assert.Contains("RecvItemChangeMsg bag grid 3 item 4 id 2210011 count 2", ServerLog);
        Assert.Contains("label: Not enough yuanbao", output);
        Assert.Equal(2, Count(ServerLog, "SendNM_CHOSECARDOK"));
        Assert.Contains("jiangli4/Front/Item", output);
        Assert.Contains("label: Map 8100", output);
    }

    // Play-again: 9101 entered from the world map on the first of its free entries ([map]
    // entertimes 5, the board's total) brings an award that offers the next ("Tries 1 of 5"), and
    // Go on enters the map again.
    [Fact]
    public void PlayAgainOnTheRewardBoardEntersTheDungeonAgain()
    {
        const string World = A + "WorldMapBroad(Clone)/", Tips = A + "MapTipsBroad(Clone)/MapTipsBroad1", Pop = A + "Popbox2Broad(Clone)";
        StartServerWithRole("hp=300", string.Empty);
        string output = Play(EnterGame("again15", "touch " + Main + "M_top/Map/icon/Button(map)", "wait " + World + "Lists", "wait 10",
            "touch " + World + "Lists/List1/Nation9101", "wait " + Tips, "wait 10", "touch \"" + Tips + "/Enter Button\"", "wait 5s",
            "touch " + Main + "M_top/Top/Button(1guaji)", "wait " + Reward + "ChouJiangPanel", "wait 8s", "touch " + Reward + "ChouJiangPanel/jiangli2",
            "wait " + Reward + "ChouJiangPanel/RestartButton", "touch " + Reward + "ChouJiangPanel/RestartButton", "wait " + Pop, "wait 5",
            "show " + Pop, "touch " + Pop + "/Button(cancel)", "wait 2s", "quit"));

        Assert.Contains("label: Tries 1 of 5. Go on?", output);
        Assert.Equal(2, Count(ServerLog, "RecvEnterMapMsg map 9101"));
        Assert.Contains("RecvNM_MAPGRADEAWARD map 9101 grade 1 money 50 exp 100 replays 1 cost 0", ServerLog);
    }
}
