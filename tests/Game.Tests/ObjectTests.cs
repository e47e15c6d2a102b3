/*
 * Checks the object layer in-process. A monster's state machine takes queued action commands only
 * when it ticks. ObjManager finds objects by GUID until it is cleared, and Clear keeps the
 * player's own object.
 */
using Xunit;

public class ObjectTests
{
    static int State(MyObj obj)
    {
        // The current state's number, compared with OBJ_STATE values or with the raw 12 that the
        // run command leads to.
        return obj.m_StateMac.m_CurrentState.GetState();
    }

    [Fact]
    public void AQueuedActionCommandChangesTheActionStateOnTheNextTick()
    {
        GameWorld.Start();
        ObjMonster monster = new ObjMonster();
        monster.m_MonsterData.m_GUID = 7001;
        monster.m_StateMac.ChangeState((int)OBJ_STATE.STATE_ZHANLI);

        // A position and one waypoint at that position are set before the run command is built.
        monster.m_GPos = new UnityEngine.Vector3(50, 0, 50);
        monster.m_WayPointList.Add(monster.m_GPos);

        new ObjActionCommond_PaoBu(monster);
        Assert.Equal((int)OBJ_STATE.STATE_ZHANLI, State(monster));
        monster.Tick();
        Assert.Equal(12, State(monster));

        new ObjActionCommond_ZhanLi(monster);
        monster.Tick();
        Assert.Equal((int)OBJ_STATE.STATE_ZHANLI, State(monster));
    }

    [Fact]
    public void ObjManagerFindsAnObjectByGuidUntilClear()
    {
        GameWorld.Start();
        ObjMonster monster = new ObjMonster();
        monster.m_MonsterData.m_GUID = 7002;

        // The monster is found without being added, so constructing it registers it with
        // ObjManager.
        Assert.Same(monster, ObjManager.Get().GetObjByGUID(7002));
        Assert.Null(ObjManager.Get().GetObjByGUID(7003));

        ObjManager.Get().Clear();

        Assert.Null(ObjManager.Get().GetObjByGUID(7002));
        Assert.Same(GameMain.m_sGameMain.m_Me, ObjManager.Get().m_ObjArray.Find(o => o == GameMain.m_sGameMain.m_Me));
    }
}
