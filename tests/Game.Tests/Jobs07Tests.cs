/*
 * Feeds hand-built server messages straight into their handler objects through Execute and checks
 * what lands in the player's data and on the boards the game world has opened. Msg writes a
 * message the way the server does: BeginFormat, the head with the id, the fields in the handler's
 * read order, then EndFormat returns the bytes. The format calls are static, so one message must
 * be finished before the next begins. All tests share one running game and one ObjMe, so each
 * clears or restores the lists, table rows, objects and GUID it changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// World, character, item and task jobs: what a message handler stores is what the boards show.
/// </summary>
public class Jobs07Tests
{
    static ObjMe Me { get { return GameMain.m_sGameMain.m_Me; } }

    // A message as the server writes it: the head, then the fields in the order its UnFomatMsg reads.
    static byte[] Msg(ushort id, Action fields)
    {
        NetMsg.BeginFormat();
        // FormatHead on a throwaway NetMsg writes only the id into the buffer BeginFormat opened;
        // the fields follow it.
        new NetMsg { m_ID = id }.FormatHead();
        fields();
        return NetMsg.EndFormat();
    }

    static void Run(NetMsg msg, byte[] data)
    {
        // Execute gets the whole buffer from offset 0, head included.
        msg.Execute(data, 0, data.Length);
    }

    static BagBroad OpenBag()
    {
        GameWorld.Start();
        BagManager.Get().Show(true);
        // More than six slot objects must exist because the tests index slots up to 5; the board
        // fills bagItemList only after it loads, so the test waits.
        Assert.True(GameWorld.Frames(() => BagManager.Get().mbd != null && BagManager.Get().mbd.bagItemList.Count > 6));
        return BagManager.Get().mbd;
    }

    static BagItemBroad Slot(BagBroad bag, int index)
    {
        // bagItemList is an untyped ArrayList of slot GameObjects, so each entry is cast before
        // its BagItemBroad is fetched.
        return ((GameObject)bag.bagItemList[index]).GetComponent<BagItemBroad>();
    }

    static bool Shows(BagItemBroad slot, string sprite)
    {
        // A slot shows an item only if its icon sprite exists, is enabled and carries that sprite
        // name; an empty slot fails at least one of these.
        return slot.m_iconSprite != null && slot.m_iconSprite.enabled && slot.m_iconSprite.spriteName == sprite;
    }

    static Item BagItem(int index, string sprite)
    {
        Item item = new Item();
        // index is the grid the item sits in; the atlas, sprite and count of 1 are what the slot
        // draws.
        item.index = index;
        item.attribute_normal.atlas = "Item";
        item.attribute_normal.spriteName = sprite;
        item.attribute_normal.count = 1;
        return item;
    }

    static int Words()
    {
        int n = 0;
        foreach (Transform t in GameUI.Get().GetAnchor().transform)
        {
            // Counts only direct children of the anchor named ScreenFlowWord, the floating words.
            if (t.name == "ScreenFlowWord") n++;
        }
        return n;
    }

    [Fact]
    public void AddingBagGridsOpensTheSlotsOnTheBoardAndAStoreAddLeavesTheBag()
    {
        BagBroad bag = OpenBag();
        // m_ItemList is indexed by store type minus one, so WHERE_CARRY picks the bag's list,
        // which the test writes to directly.
        ArrayList items = Me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1];
        items.Clear();
        items.Add(BagItem(5, "grid5"));
        // Message 47 carries a store byte and a grid count: 2 with 4 opens four bag grids, so the
        // item at index 5 lies past them and its slot stays empty.
        Run(new RecvNM_RECV_USER_ADD_BAG(), Msg(47, () => { NetMsg.FormatByte(2); NetMsg.FormatByte(4); }));
        Assert.False(Shows(Slot(bag, 5), "grid5"));

        Run(new RecvNM_RECV_USER_ADD_BAG(), Msg(47, () => { NetMsg.FormatByte(2); NetMsg.FormatByte(6); }));

        Assert.Equal(6, Me.m_PlayerData.m_BagItemCount);
        Assert.Equal(6, bag.bagItemNumber);
        // Six grids cover indexes 0 to 5, so the item at 5 now shows without being sent again.
        Assert.True(Shows(Slot(bag, 5), "grid5"));

        // Store byte 1 sets the warehouse's grid count instead, as the next checks show.
        Run(new RecvNM_RECV_USER_ADD_BAG(), Msg(47, () => { NetMsg.FormatByte(1); NetMsg.FormatByte(9); }));

        Assert.Equal(9, Me.m_PlayerData.m_CangkuItemCount);
        // The bag board keeps its six grids after a warehouse change.
        Assert.Equal(6, bag.bagItemNumber);
        // The bag list is shared with later tests, so it is left empty.
        items.Clear();
    }

    static byte[] ItemChange(short grid, long guid, int id, int count)
    {
        // Message 3101: store type, grid, item GUID, item id and count, in the order the handler
        // reads them.
        return Msg(3101, () =>
        {
            NetMsg.FormatShort((short)eBroadType.WHERE_CARRY);
            NetMsg.FormatShort(grid);
            NetMsg.FormatInt64(guid);
            NetMsg.FormatInt(id);
            NetMsg.FormatInt(count);
        });
    }

    [Fact]
    public void AnItemFromTheServerFillsItsGridTakesANewCountAndLeavesAtZero()
    {
        BagBroad bag = OpenBag();
        ArrayList items = Me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1];
        items.Clear();
        // Eight grids are opened so that grid 3 is on the board.
        Run(new RecvNM_RECV_USER_ADD_BAG(), Msg(47, () => { NetMsg.FormatByte(2); NetMsg.FormatByte(8); }));

        Run(new RecvItemChangeMsg(), ItemChange(3, 901, 2300001, 2));

        BagItemBroad slot = Slot(bag, 3);
        // The item id lands in attribute_normal.itemNumber, and the list holds exactly one item.
        Assert.Equal(2300001, ((Item)Assert.Single(items)).attribute_normal.itemNumber);
        Assert.True(slot.m_iconSprite.enabled);
        Assert.Equal("2", slot.m_countLabel.text);

        // The same GUID and grid with a new count updates the listed item instead of adding a
        // second one.
        Run(new RecvItemChangeMsg(), ItemChange(3, 901, 2300001, 7));

        Assert.Single(items);
        Assert.Equal("7", slot.m_countLabel.text);

        // A count of 0 removes the item from the list and turns the slot's icon off.
        Run(new RecvItemChangeMsg(), ItemChange(3, 901, 2300001, 0));

        Assert.Empty(items);
        Assert.False(slot.m_iconSprite.enabled);
    }

    [Fact]
    public void ThePlayersDataFromTheServerShowsOnTheStatusPanelAndOpensTheBagGrids()
    {
        GameWorld.Start();
        // Waits for the status panel, whose labels the message must update.
        Assert.True(GameWorld.Frames(() => MusterManager.Get().mbd != null));
        // The message below gives the player GUID 7705; the old one is kept and restored at the
        // end for the other tests.
        long guid = Me.m_PlayerData.m_GUID;
        byte[] msg = Msg(3100, () =>
        {
            NetMsg.FormatInt64(7705);
            NetMsg.FormatString("Hero7");
            NetMsg.FormatInt(1);
            NetMsg.FormatByte(0);
            // The short 12 is the level the status panel shows.
            NetMsg.FormatShort(12);
            NetMsg.FormatInt(-2);
            NetMsg.FormatInt(0);
            // Thirteen ints read in order; the checks below tie 30 and 120 to current and maximum
            // HP ("30/120"), 140 to attack power and 60 to vim.
            foreach (int value in new[] { 30, 120, 0, 100, 5, 50, 11, 12, 13, 140, 60, 900, 3 })
            {
                NetMsg.FormatInt(value);
            }
            // 24 becomes the bag's grid count, read back through GetBagItemCount.
            NetMsg.FormatByte(24);
            NetMsg.FormatByte(12);
            NetMsg.FormatInt(7);
            NetMsg.FormatInt(80);
            NetMsg.FormatByte(0);
            NetMsg.FormatByte(1);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
        });

        Run(new RecvSpcInfoMsg(), msg);

        Transform muster = MusterManager.Get().mbd.transform;
        Assert.Equal(7705, Me.GetGUID());
        Assert.Equal("Hero7", muster.FindChild("Mustername").GetComponent<UILabel>().text);
        Assert.Equal("12", muster.FindChild("Level/Label").GetComponent<UILabel>().text);
        Assert.Equal("30/120", muster.FindChild("zhandou/Label(HP)").GetComponent<UILabel>().text);
        Assert.Equal("nanfashi", MusterManager.Get().mbd.m_HeadImg.spriteName);
        Assert.Equal(24, Me.GetBagItemCount());
        Assert.Equal(140, Me.m_PlayerData.m_AttackPower);
        Assert.Equal(60, Me.m_PlayerData.m_iCurVim);
        Me.m_PlayerData.m_GUID = guid;
    }

    [Fact]
    public void ASuccessfulSortEmptiesTheBagListAndItsSlotsAFailedOneKeepsThem()
    {
        BagBroad bag = OpenBag();
        // Eight grids, so slot 0 exists on the board.
        Run(new RecvNM_RECV_USER_ADD_BAG(), Msg(47, () => { NetMsg.FormatByte(2); NetMsg.FormatByte(8); }));
        ArrayList items = Me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1];
        items.Clear();
        items.Add(BagItem(0, "sorted0"));
        // Refresh redraws the slots from the list, so slot 0 shows the item before any sort.
        bag.Refresh();
        Assert.True(Shows(Slot(bag, 0), "sorted0"));

        // Message 45 with result byte 1 is a failed sort: the list keeps its item.
        Run(new RecvNM_RECV_USER_SORT_BAG(), Msg(45, () => NetMsg.FormatByte(1)));
        Assert.Single(items);

        // Result 0 is a success and is followed by the store type; the handler then empties that
        // store's list and the board's slots.
        Run(new RecvNM_RECV_USER_SORT_BAG(), Msg(45, () => { NetMsg.FormatByte(0); NetMsg.FormatShort((short)eBroadType.WHERE_CARRY); }));

        Assert.Empty(items);
        Assert.False(Shows(Slot(bag, 0), "sorted0"));
    }

    static byte[] Money(int gold, int yuanbao, byte showTip)
    {
        // Message 99: gold, yuanbao, four ints sent as 0, yuanqi, the tip byte, then fame; yuanqi
        // and fame are sent as the player already has them, so only gold and yuanbao change.
        return Msg(99, () =>
        {
            NetMsg.FormatInt(gold);
            NetMsg.FormatInt(yuanbao);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(Me.m_PlayerData.m_iYuanQi);
            NetMsg.FormatByte(showTip);
            NetMsg.FormatInt(Me.m_PlayerData.m_iFame);
        });
    }

    [Fact]
    public void AMoneyChangeShowsOnTheBagAndTheStatusPanelWithAFloatingWordOnlyWhenAsked()
    {
        BagBroad bag = OpenBag();
        Run(new RecvChangeMoneyMsg(), Money(500, 20, 0));
        // Runs frames until earlier floating words are gone, so the counts below start from 0.
        GameWorld.Frames(() => Words() == 0);
        Assert.Equal(0, Words());

        // A gain of gold and a loss of yuanbao: a word for each.
        Run(new RecvChangeMoneyMsg(), Money(650, 10, 1));

        // 500 to 650 gold and 20 to 10 yuanbao with the tip flag set give one word each, two in
        // all.
        Assert.Equal(2, Words());
        Assert.Equal("650", bag.m_GoldLabel.text);
        Assert.Equal("10", bag.m_YuanBaoLabel.text);
        UILabel muster = MusterManager.Get().mbd.transform.FindChild("feizhandou/Jinqian/Label").GetComponent<UILabel>();
        Assert.Equal("650", muster.text);

        // 123456 gold shows in units of ten thousand on the status panel; no word without the tip flag.
        Run(new RecvChangeMoneyMsg(), Money(123456, 10, 0));

        Assert.Equal(2, Words());
        // 123456 / 10000 = 12, the remainder dropped, on the status panel, while the bag label
        // shows the full sum.
        Assert.Equal("12", muster.text);
        Assert.Equal("123456", bag.m_GoldLabel.text);
    }

    [Fact]
    public void ANewMainTaskIsListedOnceAndTrackedUnderItsName()
    {
        GameWorld.Start();
        ZhuizongManager.Get().Show(true);
        Assert.True(GameWorld.Frames(() => ZhuizongManager.Get().m_zzBroad != null));
        // A condition that never holds keeps frames running until Frames gives up, letting the
        // tracker board finish its setup.
        GameWorld.Frames(() => false);
        // The project's task_main has no rows: one is written for the test, as the table reads.
        Dictionary<string, Dictionary<string, string>> table = TableManager.Get().GetTableFrom("task_main").m_File;
        // Task 701's row goes under the key "0701"; its Name is the title the tracker shows below.
        table["0701"] = new Dictionary<string, string> { { "Name", "Task701" }, { "Type", "1" } };
        // Any task 701 left by an earlier test is removed so the single-entry check holds.
        Me.m_Data.m_yijieTaskList.RemoveAll(t => t.taskID == 701);
        // Message 416: the task id, then two bytes, 1 and 0.
        byte[] msg = Msg(416, () => { NetMsg.FormatInt(701); NetMsg.FormatByte(1); NetMsg.FormatByte(0); });

        Run(new RecvTaskNewMsg(), msg);
        // The same message a second time: the task must still be listed only once.
        Run(new RecvTaskNewMsg(), msg);

        Assert.Single(Me.m_Data.m_yijieTaskList.FindAll(t => t.taskID == 701));
        // The handler stores the new task with state 3.
        Assert.Equal(3, WindowTaskManager.Get().FindYijieTaskByID(701).taskState);
        ZhuizongGoal goal = ZhuizongManager.Get().m_zzBroad.m_zhuxianObj.GetComponent<ZhuizongGoal>();
        Assert.Equal("Task701", goal.m_TitleLabel.text);
        Assert.True(goal.gameObject.activeSelf);
        // The test row is removed so the shared table is as it was loaded.
        table.Remove("0701");
    }

    static byte[] NpcEnter(long guid, int npcId, byte type)
    {
        // Message 3102: GUID, NPC id, a type byte, a short, two ints of 100, x and z in 1024ths,
        // then an int 0.
        return Msg(3102, () =>
        {
            NetMsg.FormatInt64(guid);
            NetMsg.FormatInt(npcId);
            NetMsg.FormatByte(type);
            NetMsg.FormatShort(1);
            NetMsg.FormatInt(100);
            NetMsg.FormatInt(100);
            // With the scene set to 64 by 64, 36*1024 and 32*1024 arrive as the position (4, 0, 0)
            // checked below: each coordinate is taken in 1024ths less half the scene size, 36 - 32
            // = 4 and 32 - 32 = 0.
            NetMsg.FormatInt(36 * 1024);
            NetMsg.FormatInt(32 * 1024);
            NetMsg.FormatInt(0);
        });
    }

    [Fact]
    public void ALearnedSkillFromTheServerTakesItsSpellsPlaceInTheListAndOnTheBoard()
    {
        GameWorld.Start();
        SkillManager.Get().Show(true);
        Assert.True(GameWorld.Frames(() => SkillManager.Get().m_skillBroad != null && SkillManager.Get().m_skillBroad.m_allSkills.Count > 0));
        // A learned spell 211 left from before is removed so the board's entry starts at level 0.
        Me.m_Data.m_skillList.RemoveAll(s => s.m_skillSpell == 211);
        SkillInfo board = SkillManager.Get().m_skillBroad.m_allSkills.Find(s => s.m_skillAttr.m_skillSpell == 211);
        Assert.Equal(0, board.m_skillAttr.m_skillLevel);

        // Message 3104 with skill id 21101 and -1; the checks below show 21101 is spell 211 at
        // level 1. The second copy must not add a second entry.
        Run(new RecvSkillMsg(), Msg(3104, () => { NetMsg.FormatInt(21101); NetMsg.FormatInt(-1); }));
        Run(new RecvSkillMsg(), Msg(3104, () => { NetMsg.FormatInt(21101); NetMsg.FormatInt(-1); }));

        SkillAttr learned = Assert.Single(Me.m_Data.m_skillList.FindAll(s => s.m_skillSpell == 211));
        Assert.Equal(1, learned.m_skillLevel);
        // The board entry now holds the very SkillAttr that sits in the player's list, not a copy.
        Assert.Same(learned, board.m_skillAttr);
        Assert.Same(learned, SkillManager.Get().GetSkillByID(21101));
        Me.m_Data.m_skillList.Remove(learned);
        SkillManager.Get().Show(false);
    }

    [Fact]
    public void ATasksNpcFromTheServerTalksToTheEndHandsTheTaskInAndLeavesTheScene()
    {
        GameWorld.Start();
        // Positions of entering objects are converted against the scene size, so it is set before
        // any enter message.
        GameMain.m_sGameMain.m_SceneSize = new Vector3(64, 0, 64);
        ZhuizongManager.Get().Show(true);
        Assert.True(GameWorld.Frames(() => ZhuizongManager.Get().m_zzBroad != null));
        // Task 17 of the table bundle: talk to NPC 11, whose script lists it.
        Me.m_Data.m_yijieTaskList.RemoveAll(t => t.taskID == 17);
        // Task 17 is given as new so that NPC 11's talk can hand it in.
        Run(new RecvTaskNewMsg(), Msg(416, () => { NetMsg.FormatInt(17); NetMsg.FormatByte(1); NetMsg.FormatByte(0); }));
        Run(new RecvNPCEnterMsg(), NpcEnter(7712, 11, 2));
        // Waits until NPC 11's dialog script is loaded, which the talk needs.
        GameWorld.Frames(() => NPCDialogManager.Get().GetNpcScript(11) != null);
        ObjMonster npc = ObjManager.Get().GetNpcByNpcID(11);
        Assert.Equal(7712, npc.GetGUID());
        Assert.Equal(new Vector3(4, 0, 0), npc.GetPosition());
        Assert.IsType<T11GuanYinHuaShen>(NPCDialogManager.Get().GetNpcScript(11));

        // Goes to NPC 11 and opens its talk board, which is then awaited.
        NPCDialogManager.Get().MoveStopNpcTalkWinPointTo(11);
        Assert.True(GameWorld.Frames(() => NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active));
        GameObject next = NPCDialogManager.Get().m_npcDialogBroad.transform.FindChild("buttomLabel/ButtomLabel").gameObject;

        // Sent records the bytes the click sends; the talk board's next button is clicked once.
        byte[] sent = GameWorld.Sent(() => next.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver));

        // The expected bytes come from formatting the reward request for task 17 itself, so the
        // two must match byte for byte.
        Assert.Equal(new TaskGetPriseMsg { taskID = 17 }.FomatMsg(), sent);
        UILabel title = ZhuizongManager.Get().m_zzBroad.m_zhuxianObj.GetComponent<ZhuizongGoal>().m_TitleLabel;
        Assert.Equal("Task 17", title.text);

        // Message 422: a byte 0, then the task id; the task leaves the list and the tracker's
        // title changes.
        Run(new RecvTaskOverMsg(), Msg(422, () => { NetMsg.FormatByte(0); NetMsg.FormatInt(17); }));

        Assert.Null(WindowTaskManager.Get().FindYijieTaskByID(17));
        Assert.NotEqual("Task 17", title.text);

        // Message 3103 carries only the GUID of the object that leaves the scene.
        Run(new RecvObjLeaveMsg(), Msg(3103, () => NetMsg.FormatInt64(7712)));

        Assert.Null(ObjManager.Get().GetObjByGUID(7712));
    }

    [Fact]
    public void AnotherPlayerFromTheServerShowsOnTheTargetPanelAndLeaves()
    {
        GameWorld.Start();
        GameMain.m_sGameMain.m_SceneSize = new Vector3(64, 0, 64);
        // Message 3105: GUID, name, an int, a byte, level 5, two ints, life 80 of 100, x and z in
        // 1024ths, then 0; x of 40*1024 gives 40 - 32 = 8.
        byte[] enter = Msg(3105, () =>
        {
            NetMsg.FormatInt64(7720);
            NetMsg.FormatString("Other1");
            NetMsg.FormatInt(0);
            NetMsg.FormatByte(1);
            NetMsg.FormatShort(5);
            NetMsg.FormatInt(-3);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(80);
            NetMsg.FormatInt(100);
            NetMsg.FormatInt(40 * 1024);
            NetMsg.FormatInt(32 * 1024);
            NetMsg.FormatInt(0);
        });

        Run(new RecvPlayerEnterMsg(), enter);

        ObjOther other = Assert.IsType<ObjOther>(ObjManager.Get().GetObjByGUID(7720));
        Assert.Equal(new Vector3(8, 0, 0), other.GetPosition());
        // The first Show loads the target panel; the second, once it exists, fills it, and its
        // labels are the ones checked.
        ObjectManager.Get().Show(other, OBJ_TYPE.OBJ_TYPE_OTHER, true);
        Assert.True(GameWorld.Frames(() => ObjectManager.Get().objectBroad != null));
        ObjectManager.Get().Show(other, OBJ_TYPE.OBJ_TYPE_OTHER, true);
        Transform panel = ObjectManager.Get().objectBroad.transform;
        Assert.Equal("Other1", panel.FindChild("Objectname").GetComponent<UILabel>().text);
        Assert.Equal("5", panel.FindChild("Level Label").GetComponent<UILabel>().text);
        Assert.Equal("80/100", panel.FindChild("FloatLabel (Blood)").GetComponent<UILabel>().text);

        Run(new RecvObjLeaveMsg(), Msg(3103, () => NetMsg.FormatInt64(7720)));

        Assert.Null(ObjManager.Get().GetObjByGUID(7720));
        ObjectManager.Get().Show(false);
    }

    [Fact]
    public void AHitFromTheServerTakesAMonstersLifeAndAtZeroItDiesAndIsNoLongerATarget()
    {
        GameWorld.Start();
        GameMain.m_sGameMain.m_SceneSize = new Vector3(64, 0, 64);
        // Enters with GUID 7730 and is fetched as an ObjMonster below.
        Run(new RecvNPCEnterMsg(), NpcEnter(7730, 1, 1));
        ObjMonster monster = (ObjMonster)ObjManager.Get().GetObjByGUID(7730);

        // Message 3106: the object's GUID, then its new life.
        Run(new RecvObjHPMsg(), Msg(3106, () => { NetMsg.FormatInt64(7730); NetMsg.FormatInt(40); }));

        Assert.Equal(40, monster.GetHp());
        Assert.False(monster.IsDead());
        // sortdislist rebuilds m_dislist from the objects now in the scene, so it is run again
        // after each change before the list is checked.
        GameInput.Get().sortdislist();
        Assert.True(GameInput.Get().m_dislist.ContainsKey(monster));

        Run(new RecvObjHPMsg(), Msg(3106, () => { NetMsg.FormatInt64(7730); NetMsg.FormatInt(0); }));

        // Life 0 marks the monster dead, and the rebuilt list leaves it out.
        Assert.True(monster.IsDead());
        GameInput.Get().sortdislist();
        Assert.False(GameInput.Get().m_dislist.ContainsKey(monster));
        Run(new RecvObjLeaveMsg(), Msg(3103, () => NetMsg.FormatInt64(7730)));
    }

    static byte[] SkillDone(long user, long target, int skill)
    {
        // Message 755: the user's GUID, the target's GUID, then the skill id.
        return Msg(755, () => { NetMsg.FormatInt64(user); NetMsg.FormatInt64(target); NetMsg.FormatInt(skill); });
    }

    [Fact]
    public void AConfirmedSkillPlaysAndFreesItsAutoBattleSlotUnlessThePlayerChangedTarget()
    {
        GameWorld.Start();
        ObjMonster first = new ObjMonster();
        first.m_MonsterData.m_GUID = 7701;
        ObjMonster second = new ObjMonster();
        second.m_MonsterData.m_GUID = 7702;
        GuajiManager guaji = GuajiManager.Get();
        // Auto battle is on, with spell 31 in warrior slot 0 flagged for use; a confirmed cast
        // clears that flag, as the checks show.
        guaji.m_bGuaji = true;
        guaji.WarriorSkills[0] = 31;
        guaji.m_bUseSKill1 = true;
        Me.m_Target = first;
        Me.m_CurSkillID = 0;
        long guid = Me.m_PlayerData.m_GUID;
        // Set to 7700 so the message's user field, taken from GetGUID, names the player; the old
        // GUID is restored at the end.
        Me.m_PlayerData.m_GUID = 7700;

        // Cast at the first monster, confirmed for the second: dropped.
        Run(new RecvUseSkillSuccessMsg(), SkillDone(Me.GetGUID(), 7702, 3101));

        // Confirmed for 7702 while the target is 7701: the flag, the target and the current skill
        // stay as they were.
        Assert.True(guaji.m_bUseSKill1);
        Assert.Same(first, Me.m_Target);
        Assert.Equal(0, Me.m_CurSkillID);

        // Now the target matches: skill 3101, spell 31 by the same id numbering as 21101, plays
        // and frees slot 0's flag.
        Run(new RecvUseSkillSuccessMsg(), SkillDone(Me.GetGUID(), 7701, 3101));

        Assert.False(guaji.m_bUseSKill1);
        Assert.Equal(3101, Me.m_CurSkillID);
        guaji.m_bGuaji = false;
        Me.m_Target = null;
        Me.m_PlayerData.m_GUID = guid;
        ObjManager.Get().Clear();
    }
}
