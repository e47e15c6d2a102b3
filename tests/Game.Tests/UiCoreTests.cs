/*
 * Runs UI managers inside GameWorld, which is started again at the top of each test.
 * GameWorld.Frames advances frames until a condition holds and reports whether it came true. The
 * tests cover a popup loading and showing its board, the load callback running after the board has
 * linked itself, GameUI updating a manager once per frame even if it was added twice, and global
 * text lookups.
 */
using UnityEngine;
using Xunit;

public class UiCoreTests
{
    /// <summary>
    /// Counts its Update calls so a test can see how many times GameUI reached it.
    /// </summary>
    class CountingManager : UIBase
    {
        public int m_Updates;

        public override void Update()
        {
            m_Updates++;
        }
    }

    [Fact]
    public void APopupLoadsItsBoardWhichLinksItselfAndShowsTheDeploysText()
    {
        GameWorld.Start();
        Deploy deploy = new Deploy();
        deploy.m_sCenterNotice = "notice text";
        deploy.m_sTitle = "title";

        Popbox1Manager.Get().Show(deploy, true);

        Assert.True(GameWorld.Frames(() => Popbox1Manager.Get().m_broad != null));
        // The condition is never true, so this just lets more frames pass before the label is
        // read.
        GameWorld.Frames(() => false);
        UILabel center = Popbox1Manager.Get().m_broad.transform.FindChild("Label(noticeCenter)").GetComponent<UILabel>();
        Assert.Equal("notice text", center.text);
        Assert.True(Popbox1Manager.Get().m_broad.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheLoadCallbackComesAfterTheBoardsAwakeLinkedItAndTheVisibilityIsApplied()
    {
        GameWorld.Start();
        // Clearing m_Board first means a non-null value inside the callback can only come from
        // this load.
        AnouncementBoardManager.Get().m_Board = null;
        bool linkedFirst = false, called = false;

        // The last argument false is the visibility, which is why the board is expected to end up
        // inactive.
        EUI.Get().Load("AnouncementBoard", isShow => { called = true; linkedFirst = AnouncementBoardManager.Get().m_Board != null; }, false);

        Assert.True(GameWorld.Frames(() => called));
        Assert.True(linkedFirst);
        Assert.False(AnouncementBoardManager.Get().m_Board.gameObject.activeSelf);
    }

    [Fact]
    public void UpdateReachesAManagerOnceAFrameEvenWhenAddedTwice()
    {
        GameWorld.Start();
        CountingManager manager = new CountingManager();
        GameUI.Get().m_GameList.Add(manager);
        GameUI.Get().m_GameList.Add(manager);

        GameUI.Get().Update();

        // The manager was added to m_GameList twice, yet it was updated only once.
        Assert.Equal(1, manager.m_Updates);
    }

    [Fact]
    public void GlobalTextIsGlobalconfsValue()
    {
        GameWorld.Start();

        Assert.Equal("10", GameUI.Get().GetGlobalText("yuanBaoBiLi"));
        // A key that is not there gives "".
        Assert.Equal("", GameUI.Get().GetGlobalText("no such key"));
    }
}
