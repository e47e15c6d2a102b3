// Stand-in for the game's gateway (binary frames), the connection of the whole game session:
// ApplyForEnterMap is answered with the role's data (RecvSpcInfoMsg), bag, worn equipment and
// storehouse (RecvItemChangeMsg each; the equipment's levels as in GatewayEquip.cs), partners (RecvPartnerOpenCntMsg each) and their lineup
// (RecvDispatchSoldiersMsg), skills (RecvSkillMsg), tasks
// (RecvTaskNewMsg), wing (RecvWingLoginPushMsg) and guide step (RecvNewComerGuidMsg), mails and notices (see GatewaySocial.cs),
// RecvEnterMapMsg for the role's map and the open maps (RecvValidMapListMsg); SendChangeSceneMsg with RecvEnterMapMsg for the new map
// (not served for the town asked right after the dan house's prepare board's challenge). A map is the
// role's once the client has loaded it (SendLoadOkSceneMsg): then it is told of its monsters and NPCs
// (RecvNPCEnterMsg) and of the players there (RecvPlayerEnterMsg), who are told of this one, and those
// of the map it loaded before leave (RecvObjLeaveMsg). Where a role runs to and stops (SPCRunMsg, SPCPosMsg, SPCStopMsg) is kept and
// told to the players on its map (RecvNPCTurnMsg, RecvNPCStandMsg). The battle tactic is kept
// (SendChangeBattleTacticMsg). A learned skill goes into a slot of the shortcut bar or out of it
// (SkillAddSlotMsg, SkillDelSlotMsg: RecvSkillAddSlotMsg, RecvSkillDelSlotMsg). UseSkillMsg goes off for all there, and takes life from the monster it hits
// (RecvObjHPMsg), which fights back and, killed, gives experience and a level (Fight) and, the last of a dungeon, its grade award (GatewayActivity.cs). SendNM_USE_ITEM is answered with the item's count less the number used,
// SkillLearnMsg with the skill a level up, TaskGetPriseMsg for a task of the role with the task
// handed in (RecvTaskOverMsg) and the next main-line task (GatewayTasks.cs), SendSeeOtherBuffListMsg with the buffs (RecvBuffListMsg), SendMeReliveMsg
// with the role alive again (RecvMeReliveMsg); in an arena the lineup's partners stand on the map
// (RecvSoldierEnterMsg), each unfrozen by SendChallengeUnfreezeMsg; SendLoadOkSceneMsg is answered
// with the role's title and its own buffs. A role that enters from a second
// connection has the first one told (RecvGameLogoutMsg) and closed. What it says of a map comes
// from the settings ([map] and [mapN]).
// A dungeon's entries of each mode ([map] entertimes) count down as they are used, then an entry
// costs [map] entercost yuanbao (RecvValidMapListMsg and RecvChangeMoneyMsg again).
// The areas' own requests are served in the partial files Gateway<Area>.cs.
// Lines: SendEnterLine is answered with RecvEnterLineMsg and, for a line of 1..7 other than the
// role's, the map the client last loaded on that line; players see only those on their line, and each entry into the
// game starts on the map's line ([map] line).
// The equipment's requests (strengthen, refine) are served in GatewayEquip.cs, the detail of
// another player (SendSeeOtherMsg) in GatewayOther.cs.
using System;
using System.IO;
using GCGame.Table;

public partial class Gateway : TcpService
{
    Settings m_Settings;

    public Gateway(Settings settings)
        : base("gateway", settings.m_GatewayPort)
    {
        m_Settings = settings;
    }

    protected override void Handle(Connection conn, byte[] frame)
    {
        NetMsg head = new NetMsg();
        NetMsg.BeginUnFormat(frame, 0, frame.Length);
        head.UnFormatHead();
        if (head.m_ID == Ids.ApplyForEnterMap)
        {
            // ApplyForEnterMap.FomatMsg: roleid, account, rolename, mapId, loadSceneState, osType, gid
            long roleId = NetMsg.UnFormatInt64();
            string account = NetMsg.UnFormatString();
            string name = NetMsg.UnFormatString();
            int mapId = NetMsg.UnFormatInt();
            byte loadState = NetMsg.UnFormatByte();
            byte osType = NetMsg.UnFormatByte();
            int gid = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " ApplyForEnterMap role " + roleId + " " + name + " account=" + account + " map " + mapId + " gid=" + gid);
            Enter(conn, roleId, account, gid);
        }
        else if (head.m_ID == Ids.LoadOkScene)
        {
            // SendLoadOkSceneMsg.FomatMsg: roleid
            long roleId = NetMsg.UnFormatInt64();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendLoadOkSceneMsg role " + roleId + (conn.m_Role != null ? ", in map " + conn.m_Role.m_MapId : ", no role entered"));
            if (conn.m_Role != null && conn.m_Loading)
            {
                InView(conn, conn.m_Role);
            }
            conn.m_Loading = conn.m_DanBegun = false;
            if (conn.m_Role != null)
            {
                SendTitle(conn, conn.m_Role);
                SendBuffs(conn, conn.m_Role.m_Id);
                LoadedArena(conn, conn.m_Role);
            }
        }
        else if (head.m_ID == Ids.ChangeScene)
        {
            // SendChangeSceneMsg.FomatMsg: sceneId, instanceId, mode
            int sceneId = NetMsg.UnFormatInt();
            int instanceId = NetMsg.UnFormatInt();
            byte mode = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendChangeSceneMsg scene " + sceneId + " instance " + instanceId + " mode " + mode);
            if (conn.m_Role == null)
            {
                Log.Line(conn.m_Name + " no role entered here, not served");
                return;
            }
            // A role on its way into the dan house from the prepare board's challenge (no
            // SendLoadOkSceneMsg yet) changes no scene: the board asks for the town right after it.
            if (conn.m_DanBegun)
            {
                conn.m_DanBegun = false;
                Log.Line(conn.m_Name + " on its way into map " + conn.m_Role.m_MapId + ", not served");
                return;
            }
            // GameMain.SendChangeSenceMsg: a map below 8100 goes as an instance of scene 8100, map
            // 8100 as scene 0, the others as the scene; scene 8100 with no instance is the town
            // too (RewardBroad.exit).
            int target = sceneId == 8100 && instanceId != 0 ? instanceId : sceneId == 0 || sceneId == 8100 ? 8100 : sceneId;
            conn.m_Role.m_MapId = target;
            conn.m_Mode = mode;
            EnterMap(conn, conn.m_Role, mode);
            CountEntry(conn, conn.m_Role, target, mode);
        }
        else if (head.m_ID == Ids.EnterLine && conn.m_Role != null)
        {
            // SendEnterLine.FomatMsg: lineId. RecvEnterLineMsg: err (0 switched; 1 a line other than
            // 1..7 of the line list, or the line the role is on), then the map on the new line.
            int line = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            byte err = (byte)(line < 1 || line > 7 || line == conn.m_Role.m_Line ? 1 : 0);
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendEnterLine line " + line + " from line " + conn.m_Role.m_Line);
            Ids.Head(Ids.RecvEnterLine);
            NetMsg.FormatByte(err);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvEnterLine + " RecvEnterLineMsg err " + err);
            if (err == 0)
            {
                // The players of the old line leave; the client clears the old line's objects.
                foreach (Role other in Others(conn.m_InViewMap, conn.m_Role))
                {
                    SendLeave(conn, other.m_Id);
                    SendLeave(other.m_Gateway, conn.m_Role.m_Id);
                }
                conn.m_Role.m_Line = line;
                // The map the client last loaded, not one it was sent and has not loaded.
                conn.m_Role.m_MapId = conn.m_InViewMap;
                conn.m_InViewMap = 0;
                EnterMap(conn, conn.m_Role, 0);
            }
        }
        else if (head.m_ID == Ids.UseItem && conn.m_Role != null)
        {
            // SendNM_USE_ITEM.FomatMsg: playerGuid, itemGuid, num
            NetMsg.UnFormatInt64();
            long guid = NetMsg.UnFormatInt64();
            int num = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            RoleItem item = conn.m_Role.m_Bag.Find(i => i.m_Guid == guid);
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendNM_USE_ITEM item " + guid + " x" + num + (item != null ? string.Empty : ", not in the bag"));
            if (item != null)
            {
                item.m_Count = Math.Max(0, item.m_Count - num);
                if (item.m_Count == 0)
                {
                    conn.m_Role.m_Bag.Remove(item);
                }
                SendItem(conn, eBroadType.WHERE_CARRY, item);
            }
        }
        else if (head.m_ID == Ids.SkillLearn && conn.m_Role != null)
        {
            // SkillLearnMsg.FomatMsg: spellid
            int spell = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            int level;
            conn.m_Role.m_Skills.TryGetValue(spell, out level);
            conn.m_Role.m_Skills[spell] = level + 1;
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SkillLearnMsg spell " + spell);
            SendSkill(conn, conn.m_Role, spell);
        }
        else if (head.m_ID == Ids.UseSkill && conn.m_Role != null)
        {
            // UseSkillMsg.FomatMsg: guid, targetGuid, skillId
            long user = NetMsg.UnFormatInt64();
            long target = NetMsg.UnFormatInt64();
            int skill = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " UseSkillMsg skill " + skill + " at " + target);
            UseSkill(conn, user, target, skill);
        }
        else if (head.m_ID == Ids.MeRelive && conn.m_Role != null)
        {
            // SendMeReliveMsg.FomatMsg: type (0 in place, 1 back to the main town), cost. In place it
            // takes the revive item 2200025 (cost 0, RecvItemChangeMsg) or cost yuanbao
            // (RecvChangeMoneyMsg), and without them it is refused.
            byte type = NetMsg.UnFormatByte();
            byte cost = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            bool paid = type != 0 || (cost == 0 ? TakeItems(conn, conn.m_Role, 2200025, 1) : conn.m_Role.m_YuanBao >= cost);
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendMeReliveMsg type " + type + " cost " + cost + (paid ? string.Empty : ", without the revive item or the yuanbao, not served"));
            if (!paid)
            {
                return;
            }
            if (type == 0 && cost > 0)
            {
                conn.m_Role.m_YuanBao -= cost;
                SendMoney(conn, conn.m_Role);
            }
            Relive(conn, conn.m_Role, type);
        }
        else if (head.m_ID == Ids.ChallengeUnfreeze && conn.m_Role != null)
        {
            // SendChallengeUnfreezeMsg.FomatMsg: the partner's guid
            long guid = NetMsg.UnFormatInt64();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendChallengeUnfreezeMsg partner " + guid);
            Summon(conn, conn.m_Role, guid);
            DuelSummon(conn.m_Role, guid);
        }
        else if (head.m_ID == Ids.TaskGetPrise && conn.m_Role != null)
        {
            HandIn(conn, head.m_ID);
        }
        else if (head.m_ID == new SendSeeOtherBuffListMsg().m_ID && conn.m_Role != null)
        {
            // SendSeeOtherBuffListMsg.FomatMsg: the target's guid
            long guid = NetMsg.UnFormatInt64();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendSeeOtherBuffListMsg " + guid);
            SendBuffs(conn, guid);
        }
        else if ((head.m_ID == Ids.SPCRun || head.m_ID == Ids.SPCPos || head.m_ID == Ids.SPCStop) && conn.m_Role != null)
        {
            // SPCRunMsg / SPCPosMsg / SPCStopMsg.FomatMsg: guid, x, z, y (1024 to a unit, from the
            // scene's centre), then the reach distance or the heading
            NetMsg.UnFormatInt64();
            int x = NetMsg.UnFormatInt();
            int z = NetMsg.UnFormatInt();
            NetMsg.UnFormatInt();
            int last = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Move(conn, head.m_ID, x, z, last);
        }
        else if (head.m_ID == Ids.ChangeBattleTactic && conn.m_Role != null)
        {
            // SendChangeBattleTacticMsg.FomatMsg: tactic; no reply is read
            conn.m_Role.m_Tactic = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendChangeBattleTacticMsg tactic " + conn.m_Role.m_Tactic);
        }
        else if ((head.m_ID == Ids.SkillAddSlot || head.m_ID == Ids.SkillDelSlot) && conn.m_Role != null)
        {
            // SkillAddSlotMsg / SkillDelSlotMsg.FomatMsg: slotPos, skillID, slotTypeID, shortcuttype
            int slot = NetMsg.UnFormatInt();
            int skill = NetMsg.UnFormatInt();
            NetMsg.UnFormatInt();
            int type = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Slot(conn, head.m_ID == Ids.SkillAddSlot, slot, skill, type);
        }
        else if ((head.m_ID == s_StarUnlock || head.m_ID == s_StarRefresh) && conn.m_Role != null)
        {
            StarExclusive(conn, head.m_ID);
        }
        else if (head.m_ID == s_StarChange && conn.m_Role != null)
        {
            StarChange(conn);
        }
        else if (head.m_ID == s_LoginReward && conn.m_Role != null)
        {
            LoginReward(conn);
        }
        else if (head.m_ID == s_SoulCount && conn.m_Role != null)
        {
            SoulCount(conn);
        }
        else if (head.m_ID == s_JoinBarracks && conn.m_Role != null)
        {
            JoinBarracks(conn);
        }
        else if (head.m_ID == s_HelperList && conn.m_Role != null)
        {
            HelperList(conn);
        }
        else if (head.m_ID == s_HelperChoose && conn.m_Role != null)
        {
            HelperChoose(conn);
        }
        else if (head.m_ID == DepositId && conn.m_Role != null)
        {
            Deposit(conn);
        }
        else if (head.m_ID == SaleId && conn.m_Role != null)
        {
            Sale(conn);
        }
        else if (head.m_ID == ChangeNameId && conn.m_Role != null)
        {
            ChangeName(conn);
        }
        else if (head.m_ID == ChoseCardId && conn.m_Role != null)
        {
            ChoseCard(conn);
        }
        else if ((head.m_ID == Ids.PartnerZhaoMu || head.m_ID == Ids.DispatchSoldiers || head.m_ID == Ids.PartnerInfo) && conn.m_Role != null)
        {
            Recruit(conn, head.m_ID);
        }
        else if ((head.m_ID == Ids.TransmissionTry || head.m_ID == Ids.Transmission) && conn.m_Role != null)
        {
            Transmit(conn, head.m_ID);
        }
        else if ((head.m_ID == Ids.NewTrainTry || head.m_ID == Ids.NewTrainSave) && conn.m_Role != null)
        {
            Train(conn, head.m_ID);
        }
        else if (head.m_ID == HuFaId && conn.m_Role != null)
        {
            HuFa(conn);
        }
        else if (head.m_ID == new SendNM_SPC_INTENSIFYITEM().m_ID && conn.m_Role != null)
        {
            Intensify(conn, head.m_ID);
        }
        else if (head.m_ID == new SendNM_QUERY_REFINE_EQUIP().m_ID && conn.m_Role != null)
        {
            Refine(conn, head.m_ID);
        }
        else if (head.m_ID == LevelUpFaBaoId && conn.m_Role != null)
        {
            LevelUpFaBao(conn);
        }
        else if (head.m_ID == ComposeFaBaoId && conn.m_Role != null)
        {
            ComposeFaBao(conn);
        }
        else if (head.m_ID == new SendSeeOtherMsg().m_ID && conn.m_Role != null)
        {
            SeeOther(conn, head.m_ID);
        }
        else if (head.m_ID == (ushort)MSG_ID.MSG_ID_CHAT && conn.m_Role != null)
        {
            Chat(conn);
        }
        else if (head.m_ID == (ushort)MSG_ID.MSG_ID_GM && conn.m_Role != null)
        {
            Gm(conn);
        }
        else if (head.m_ID == (ushort)MSG_ID.MSG_ID_FRIEND && conn.m_Role != null)
        {
            Friend(conn);
        }
        else if (head.m_ID == 448 && conn.m_Role != null)
        {
            FriendList(conn);
        }
        else if (head.m_ID == (ushort)MSG_ID.MSG_ID_FRIEND_FAST_ADD && conn.m_Role != null)
        {
            FriendFastAdd(conn);
        }
        else if (head.m_ID == (ushort)MSG_ID.MSG_ID_CHATWINDOW && conn.m_Role != null)
        {
            ChatWindow(conn);
        }
        else if ((head.m_ID == new SendNM_READ_MAIL().m_ID || head.m_ID == new SendNM_GET_MAIL_FIlES().m_ID || head.m_ID == new SeReNM_DELETE_MAIL().m_ID) && conn.m_Role != null)
        {
            Mail(conn, head.m_ID);
        }
        else if (head.m_ID == new SendHonourListMsg().m_ID && conn.m_Role != null)
        {
            Honour(conn);
        }
        else if (head.m_ID == Ids.OnlineAwardState && conn.m_Role != null)
        {
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " OnlineAwardStateMsg");
            SendOnlineState(conn, conn.m_Role, Ids.OnlineAwardState);
        }
        else if (head.m_ID == Ids.OnLineAwardResult && conn.m_Role != null)
        {
            NetMsg.EndUnFormat();
            ClaimOnlineAward(conn, conn.m_Role);
        }
        else if ((head.m_ID == Ids.SpcSignIn || head.m_ID == Ids.GetContinuousReward) && conn.m_Role != null)
        {
            NetMsg.EndUnFormat();
            ContinuousLogin(conn, conn.m_Role, head.m_ID == Ids.SpcSignIn);
        }
        else if ((head.m_ID == new SendWingRankUpMsg().m_ID || head.m_ID == new SendWingLevelUpMsg().m_ID) && conn.m_Role != null)
        {
            // SendWingRankUpMsg / SendWingLevelUpMsg.FomatMsg: type, item, count
            byte type = NetMsg.UnFormatByte();
            int item = NetMsg.UnFormatInt();
            int count = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " " + Ids.NameOf(head.m_ID) + " type " + type + " item " + item + " x" + count);
            if (head.m_ID == new SendWingRankUpMsg().m_ID) WingRankUp(conn, conn.m_Role, type, item, count); else WingLevelUp(conn, conn.m_Role, type, item, count);
        }
        else if (head.m_ID == new SendWingYuHuaMsg().m_ID && conn.m_Role != null)
        {
            // SendWingYuHuaMsg.FomatMsg: slot, partner
            int index = NetMsg.UnFormatInt();
            int partner = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendWingYuHuaMsg slot " + index + " partner " + partner);
            WingYuHua(conn, conn.m_Role, index, partner);
        }
        else if ((head.m_ID == new SendNM_QUERY_SUMM_RIDE().m_ID || head.m_ID == new SendNM_QUERY_DISSUMM_RIDE().m_ID) && conn.m_Role != null)
        {
            // SendNM_QUERY_SUMM_RIDE / SendNM_QUERY_DISSUMM_RIDE.FomatMsg: rideindex
            int index = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " " + Ids.NameOf(head.m_ID) + " ride " + index);
            Ride(conn, conn.m_Role, head.m_ID == new SendNM_QUERY_SUMM_RIDE().m_ID, index);
        }
        else if (head.m_ID == new CultiBeginMsg().m_ID && conn.m_Role != null)
        {
            // CultiBeginMsg.FomatMsg: an error byte (0)
            NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " CultiBeginMsg, rounds left " + conn.m_Role.m_CultiTimes);
            CultivateBegin(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendCultivatePrizeMsg().m_ID && conn.m_Role != null)
        {
            // SendCultivatePrizeMsg.FomatMsg: the partner (cultivateID)
            int partner = NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendCultivatePrizeMsg partner " + partner);
            CultivatePrize(conn, conn.m_Role, partner);
        }
        else if (head.m_ID == new SeReZazenBeginMsg().m_ID && conn.m_Role != null)
        {
            // SeReZazenBeginMsg.FomatMsg: an int (0)
            NetMsg.UnFormatInt();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SeReZazenBeginMsg");
            ZazenBegin(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg().m_ID && conn.m_Role != null)
        {
            // SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg.FomatMsg: the tier (ZazenAwardType)
            byte tier = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg tier " + tier);
            ZazenChoose(conn, conn.m_Role, tier);
        }
        else if (head.m_ID == new RecvHellHuoDongTimeMsg().m_ID && conn.m_Role != null)
        {
            Log.Line(conn.m_Name + " <- " + head.m_ID + " RecvHellHuoDongTimeMsg (the hell's times asked)");
            HellTime(conn, conn.m_Role);
        }
        else if (head.m_ID == new SeRecvNM_HELL_TIME_INFOMsg().m_ID && conn.m_Role != null)
        {
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SeRecvNM_HELL_TIME_INFOMsg (the hell's ranking asked)");
            HellRanking(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendHellJoinHuoDongMsg().m_ID && conn.m_Role != null)
        {
            HellJoin(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendLHSLEnterMapMsg().m_ID && conn.m_Role != null)
        {
            TrialEnter(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendNM_ACTIVITY_ENTERGUARDWARMsg().m_ID && conn.m_Role != null)
        {
            GuardWarEnter(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendNM_ACTIVITY_GUARDWARAWARD().m_ID && conn.m_Role != null)
        {
            GuardWarAward(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendSkyEnterTimeMsg().m_ID && conn.m_Role != null)
        {
            // SendSkyEnterTimeMsg: no body
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendSkyEnterTimeMsg");
            SkyTime(conn);
        }
        else if (head.m_ID == new SendSkyEnterMsg().m_ID && conn.m_Role != null)
        {
            SkyEnter(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendSkyShopApplyLimitMsg().m_ID && conn.m_Role != null)
        {
            // SendSkyShopApplyLimitMsg.FomatMsg: the role
            NetMsg.UnFormatInt64();
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " SendSkyShopApplyLimitMsg");
            SendSkyLimits(conn, conn.m_Role);
        }
        else if (head.m_ID == new SendSkyExchangeItemMsg().m_ID && conn.m_Role != null)
        {
            SkyExchange(conn, conn.m_Role);
        }
        else if (head.m_ID == new RecvKuaiSuWanChengMsg().m_ID && conn.m_Role != null)
        {
            QuickFinish(conn, head.m_ID);
        }
        else if (head.m_ID == new SendQueryLoopTaskMsg().m_ID && conn.m_Role != null)
        {
            LoopTasks(conn, head.m_ID);
        }
        else if (head.m_ID == new SendAcceptLoopTaskMsg().m_ID && conn.m_Role != null)
        {
            AcceptLoopTask(conn, head.m_ID);
        }
        else if (head.m_ID == new SendQueryNewLoopTaskMsg().m_ID && conn.m_Role != null)
        {
            RefreshLoopTasks(conn, head.m_ID);
        }
        else if (head.m_ID == new SendQueryFinishLoopTaskMsg().m_ID && conn.m_Role != null)
        {
            FinishLoopTasks(conn, head.m_ID);
        }
        else if (head.m_ID == new TaskGiveUpMsg().m_ID && conn.m_Role != null)
        {
            GiveUp(conn, head.m_ID);
        }
        else if (head.m_ID == new SendAcceptSkyTaskMsg().m_ID && conn.m_Role != null)
        {
            AcceptSkyTask(conn, head.m_ID);
        }
        else if (head.m_ID == new SendNewComerGuidMsg().m_ID && conn.m_Role != null)
        {
            GuideDone(conn, head.m_ID);
        }
        else if (head.m_ID == BuyShopGoodsId && conn.m_Role != null)
        {
            BuyShopGoods(conn);
        }
        else if (head.m_ID == PurchaseId && conn.m_Role != null)
        {
            Purchase(conn);
        }
        else if (head.m_ID == CheckTokenId && conn.m_Role != null)
        {
            CheckToken(conn);
        }
        else if (head.m_ID == RechargeLogId && conn.m_Role != null)
        {
            RechargeLog(conn);
        }
        else if (head.m_ID == VipAwardId && conn.m_Role != null)
        {
            VipAward(conn);
        }
        else if (head.m_ID == TotalPayAwardId && conn.m_Role != null)
        {
            TotalPayAward(conn);
        }
        else if (head.m_ID == QianDaoInfoId && conn.m_Role != null)
        {
            QianDaoInfo(conn);
        }
        else if (head.m_ID == QianDaoId && conn.m_Role != null)
        {
            QianDao(conn);
        }
        else if (head.m_ID == LianQianAwardId && conn.m_Role != null)
        {
            LianQianAward(conn);
        }
        else if (head.m_ID == LeiJiAwardId && conn.m_Role != null)
        {
            LeiJiAward(conn);
        }
        else if (head.m_ID == s_Wish && conn.m_Role != null)
        {
            Wish(conn);
        }
        else if (head.m_ID == s_GiftCode && conn.m_Role != null)
        {
            GiftCode(conn);
        }
        else if ((head.m_ID == s_SeriesQuery || head.m_ID == s_SeriesTake) && conn.m_Role != null)
        {
            Series(conn, head.m_ID);
        }
        else if ((head.m_ID == s_KaiFuQuery || head.m_ID == s_YunYingQuery) && conn.m_Role != null)
        {
            PrizeStates(conn, head.m_ID);
        }
        else if ((head.m_ID == s_KaiFuClaim || head.m_ID == s_YunYingClaim) && conn.m_Role != null)
        {
            ClaimPrize(conn, head.m_ID);
        }
        else if (head.m_ID == s_ApplyChallenge && conn.m_Role != null)
        {
            ApplyChallenge(conn);
        }
        else if (head.m_ID == s_AcceptChallenge && conn.m_Role != null)
        {
            AcceptChallenge(conn);
        }
        else if (head.m_ID == s_RejectToday && conn.m_Role != null)
        {
            RejectToday(conn);
        }
        else if (head.m_ID == s_ChallengeExit && conn.m_Role != null)
        {
            ChallengeExit(conn);
        }
        else if (head.m_ID == s_OfflineChallenge && conn.m_Role != null)
        {
            OfflineChallenge(conn);
        }
        else if (head.m_ID == s_QueryRefreshTime && conn.m_Role != null)
        {
            QueryRefreshTime(conn);
        }
        else if ((head.m_ID == s_DanBuff || head.m_ID == s_DanSweep || head.m_ID == s_DanFinish || head.m_ID == s_DanAward) && conn.m_Role != null)
        {
            DanGuard(conn, head.m_ID);
        }
        else if (head.m_ID == s_DanChallenge && conn.m_Role != null)
        {
            DanChallenge(conn);
        }
        else if (head.m_ID == s_DanSupply && conn.m_Role != null)
        {
            DanSupply(conn);
        }
        else if (head.m_ID == s_LoadSceneState && conn.m_Role != null)
        {
            LoadSceneState(conn);
        }
        else if (head.m_ID == s_SeaBuy && conn.m_Role != null)
        {
            SeaMarketBuy(conn);
        }
        else
        {
            NetMsg.EndUnFormat();
            Log.Line(conn.m_Name + " <- " + head.m_ID + " " + Ids.NameOf(head.m_ID) + ", " + frame.Length + " bytes, not served");
        }
    }

    void Enter(Connection conn, long roleId, string accountName, int gid)
    {
        Role role = State.FindRole(roleId);
        Account account = State.FindAccount(accountName);
        if (role == null || account == null || role.m_Account != accountName || account.m_Gid != gid)
        {
            Log.Line(conn.m_Name + " no such role of the account with that gid, connection closed");
            conn.Close();
            return;
        }
        if (role.m_Gateway != null && role.m_Gateway != conn)
        {
            // RecvGameLogoutMsg.UnFomatMsg: roleid, loginip
            Connection old = role.m_Gateway;
            Ids.Head(Ids.RecvGameLogout);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatString("127.0.0.1");
            old.Send(NetMsg.EndFormat());
            old.m_Role = null;
            old.Close();
            Log.Line(old.m_Name + " -> " + Ids.RecvGameLogout + " RecvGameLogoutMsg role " + role.m_Id + ", connection closed");
        }
        role.m_Gateway = conn;
        conn.m_Role = role;
        role.m_Line = MapInt(role.m_MapId, "line");
        SendInfo(conn, role);
        foreach (RoleItem item in role.m_Bag)
        {
            SendItem(conn, eBroadType.WHERE_CARRY, item);
        }
        foreach (RoleItem item in role.m_Equip)
        {
            SendItem(conn, eBroadType.WHERE_EQUIP, item);
        }
        foreach (RoleItem item in role.m_Store)
        {
            SendItem(conn, eBroadType.WHERE_STORE, item);
        }
        SendEquipLevels(conn, role);
        SendFaBaoList(conn, role);
        SendPartners(conn, role);
        SendSouls(conn, role);
        SendArrange(conn, role);
        foreach (int partner in Lineup(role).FindAll(p => p != 0))
        {
            SendPartnerEquip(conn, role, partner);
        }
        foreach (int spell in role.m_Skills.Keys)
        {
            SendSkill(conn, role, spell);
        }
        foreach (int slot in role.m_ShortcutSlots.Keys)
        {
            SendSlot(conn, slot, 1, role.m_ShortcutSlots[slot]);
        }
        foreach (int task in role.m_Tasks.Keys)
        {
            SendNewTask(conn, task, role.m_Tasks[task]);
            SendTaskKills(conn, role, task, role.m_Tasks[task]);
        }
        SendSkyCount(conn, role);
        SendLoopCount(conn, role);
        SendWing(conn, role);
        SendRides(conn, role);
        SendCultivateTimes(conn, role);
        SendZazenAward(conn, role);
        SendActivityStates(conn, role);
        // RecvNewComerGuidMsg.UnFomatMsg: the guide step, flag
        Ids.Head(Ids.RecvNewComerGuid);
        NetMsg.FormatByte(role.m_Guide);
        NetMsg.FormatInt(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvNewComerGuid + " RecvNewComerGuidMsg step " + role.m_Guide);
        EnterSocial(conn, role);
        SendContinuousLogin(conn, role);
        EnterMap(conn, role, 0);
        SendValidMaps(conn);
        EnterCharacterHelper(conn, role);
        EnterOnlineAward(conn, role);
        EnterEconomy(conn, role);
        EnterPrizes(conn, role);
        role.m_Dispatched = true;
        role.m_LastLogin = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    // Who a role is, as RecvPlayerEnterMsg.UnFormatRole reads it: guid, name, class, gender, level,
    // head, vip, hp, maxHp (full life).
    void FormatRole(Role role)
    {
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatString(role.m_Name);
        NetMsg.FormatInt(role.m_Prof);
        NetMsg.FormatByte((byte)role.m_Sex);
        NetMsg.FormatShort((short)role.m_Level);
        NetMsg.FormatInt(role.m_Model);
        NetMsg.FormatInt(role.m_Vip);
        NetMsg.FormatInt(m_Settings.GetInt("role", "hp", 100) + role.m_Trained[0]);
        NetMsg.FormatInt(m_Settings.GetInt("role", "hp", 100) + role.m_Trained[0]);
    }

    // RecvSpcInfoMsg.UnFomatMsg: guid, name, class, gender, level, head, vip, hp, maxHp, anger,
    // maxAnger, exp, needExp, attack, defense, roar, attack power, vim, gold, yuanbao, bag grids,
    // storehouse grids, fame, stamina, the fabao open ([role] fabaoopen), the rank ([role] rank, 1
    // when unset), the VIP and total-recharge prizes taken (a bit a level). Full life, no rage yet.
    void SendInfo(Connection conn, Role role)
    {
        Ids.Head(Ids.RecvSpcInfo);
        FormatRole(role);
        NetMsg.FormatInt(0);
        NetMsg.FormatInt(m_Settings.GetInt("role", "anger", 100));
        NetMsg.FormatInt(role.m_Exp);
        NetMsg.FormatInt(m_Settings.GetInt("role", "needexp", 100));
        string[] keys = new string[] { "attack", "defense", "roar", "power", "vim" };
        for (int i = 0; i < keys.Length; i++)
        {
            // attack, defense and roar with what kept trainings add
            NetMsg.FormatInt(m_Settings.GetInt("role", keys[i], 0) + (i < 3 ? role.m_Trained[i + 1] : 0));
        }
        NetMsg.FormatInt(role.m_Gold);
        NetMsg.FormatInt(role.m_YuanBao);
        NetMsg.FormatByte((byte)m_Settings.GetInt("role", "bag", 36));
        NetMsg.FormatByte((byte)m_Settings.GetInt("role", "cangku", 36));
        NetMsg.FormatInt(role.m_Fame);
        NetMsg.FormatInt(role.m_Stamina);
        NetMsg.FormatByte((byte)m_Settings.GetInt("role", "fabaoopen", 0));
        NetMsg.FormatByte((byte)m_Settings.GetInt("role", "rank", 1));
        NetMsg.FormatInt(role.m_VipFlag);
        NetMsg.FormatInt(role.m_TotalPayFlag);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSpcInfo + " RecvSpcInfoMsg role " + role.m_Id + " " + role.m_Name + " level " + role.m_Level + " vip " + role.m_Vip + " gold " + role.m_Gold + " yuanbao " + role.m_YuanBao + " fame " + role.m_Fame + " stamina " + role.m_Stamina
            + " prizes taken vip " + role.m_VipFlag + " total " + role.m_TotalPayFlag);
    }

    // RecvPartnerOpenCntMsg.UnFomatMsg: type (1 a partner), guid, master guid, general id,
    // arranged, recruited, souls, attack power, break-through level, guard (0 none), level. A
    // partner is recruited, at the role's level; the first four are in the lineup.
    static void SendPartners(Connection conn, Role role)
    {
        foreach (int id in role.m_Partners)
        {
            Ids.Head(Ids.RecvPartnerOpenCnt);
            NetMsg.FormatByte(1);
            NetMsg.FormatInt64(role.m_Id * 1000 + role.m_Partners.IndexOf(id) + 1);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(id);
            NetMsg.FormatByte((byte)(Lineup(role).Contains(id) ? 1 : 0));
            NetMsg.FormatByte(1);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatInt(0);
            NetMsg.FormatByte(0);
            NetMsg.FormatInt(PartnerLevel(role, id));
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvPartnerOpenCnt + " RecvPartnerOpenCntMsg partner " + id);
        }
    }

    // RecvDispatchSoldiersMsg.UnFomatMsg: the count of lineup slots (4), each slot's partner (0
    // empty): the role's lineup (see Lineup).
    static void SendArrange(Connection conn, Role role)
    {
        Ids.Head(Ids.RecvDispatchSoldiers);
        NetMsg.FormatInt(4);
        for (int i = 0; i < 4; i++)
        {
            NetMsg.FormatInt(Lineup(role)[i]);
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvDispatchSoldiers + " RecvDispatchSoldiersMsg lineup " + string.Join(",", Lineup(role)));
    }

    // A partner of the lineup summoned (SendChallengeUnfreezeMsg: its guid) is unfrozen: it
    // already stands on the arena's map (see SendSoldier), so nothing goes back.
    void Summon(Connection conn, Role role, long guid)
    {
        int index = (int)(guid - role.m_Id * 1000) - 1;
        if (index < 0 || index >= role.m_Partners.Count || !Lineup(role).Contains(role.m_Partners[index]))
        {
            Log.Line(conn.m_Name + " no partner of the lineup with guid " + guid + ", not served");
            return;
        }
        Log.Line(conn.m_Name + " partner " + role.m_Partners[index] + " guid " + guid + " unfrozen");
    }

    // On entering an arena (maptype 4) each partner of the lineup stands, frozen until summoned,
    // beside the spawn point with full life (RecvSoldierEnterMsg: guid, general id, hp, maxHp,
    // x*1024, z*1024), one unit apart.
    void SendSoldier(Connection conn, Role role, int slot)
    {
        int partner = Lineup(role)[slot];
        long guid = role.m_Id * 1000 + role.m_Partners.IndexOf(partner) + 1;
        int hp = m_Settings.GetInt("role", "hp", 100);
        Ids.Head(Ids.RecvSoldierEnter);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatInt(partner);
        NetMsg.FormatInt(hp);
        NetMsg.FormatInt(hp);
        NetMsg.FormatInt(Fixed(Map(role.m_MapId, "x")) + 1024 * (slot + 1));
        NetMsg.FormatInt(Fixed(Map(role.m_MapId, "z")));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSoldierEnter + " RecvSoldierEnterMsg partner " + partner + " guid " + guid);
    }

    // RecvWingLoginPushMsg.UnFomatMsg: master guid, wing id, wing level, blessing, progress,
    // total time, time left, an int, low count, four YuHua partner ids, a string, a byte. No
    // timer yet. A role without a wing is given the first at level 1 (the wing board counts its
    // ranks from 1000001001, WingBoard.cs:169, and reads wing_upgrade from level 1), once its
    // newcomer guide has reached the wing's step (36, MainBroad.cs:1433), which opens the wing button.
    static void SendWing(Connection conn, Role role)
    {
        if (role.m_WingId == 0 && role.m_Guide >= 36)
        {
            role.m_WingId = 1000001001;
            role.m_WingLevel = 1;
        }
        Ids.Head(Ids.RecvWingLoginPush);
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatInt(role.m_WingId);
        NetMsg.FormatInt(role.m_WingLevel);
        NetMsg.FormatInt(role.m_WingBless);
        NetMsg.FormatInt(role.m_WingProgress);
        for (int i = 0; i < 3; i++)
        {
            NetMsg.FormatInt(0);
        }
        NetMsg.FormatInt(role.m_WingLowCnt);
        foreach (int id in role.m_WingYuHua)
        {
            NetMsg.FormatInt(id);
        }
        NetMsg.FormatString(string.Empty);
        NetMsg.FormatByte(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvWingLoginPush + " RecvWingLoginPushMsg wing " + role.m_WingId + " level " + role.m_WingLevel);
    }

    // RecvItemChangeMsg.UnFomatMsg: where (the bag, the worn equipment, the storehouse), grid, guid, item id,
    // count
    static void SendItem(Connection conn, eBroadType where, RoleItem item)
    {
        Ids.Head(Ids.RecvItemChange);
        NetMsg.FormatShort((short)where);
        NetMsg.FormatShort(item.m_Grid);
        NetMsg.FormatInt64(item.m_Guid);
        NetMsg.FormatInt(item.m_Id);
        NetMsg.FormatInt(item.m_Count);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvItemChange + " RecvItemChangeMsg " + (where == eBroadType.WHERE_CARRY ? "bag" : where == eBroadType.WHERE_STORE ? "store" : "equip") + " grid " + item.m_Grid + " item " + item.m_Guid + " id " + item.m_Id + " count " + item.m_Count);
    }

    // RecvSkillMsg.UnFomatMsg: skill_main row (spell * 100 + level), combo slot (-1 for none)
    static void SendSkill(Connection conn, Role role, int spell)
    {
        int slot;
        if (!role.m_ComboSlots.TryGetValue(spell, out slot))
        {
            slot = -1;
        }
        int row = spell * 100 + role.m_Skills[spell];
        Ids.Head(Ids.RecvSkill);
        NetMsg.FormatInt(row);
        NetMsg.FormatInt(slot);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSkill + " RecvSkillMsg skill " + row + " slot " + slot);
    }

    // RecvEnterMapMsg.UnFomatMsg: cnName, mapName, mapId, instanceId, x*1024, z*1024, y, angle,
    // mapType, pvpType, reliveTime, lineId, width*1024, height*1024, areaType, isFirstDispatch,
    // mode. The client stands in map 8100 as the scene of its instance ([map8100] instance).
    void EnterMap(Connection conn, Role role, byte mode)
    {
        int id = role.m_MapId;
        conn.m_Loading = true;
        role.m_PosX = Fixed(Map(id, "x"));
        role.m_PosZ = Fixed(Map(id, "z"));
        string scene = Map(id, "scene");
        if (scene == string.Empty)
        {
            scene = "map" + id;
        }
        Ids.Head(Ids.RecvEnterMap);
        NetMsg.FormatString(Map(id, "name"));
        NetMsg.FormatString(scene);
        NetMsg.FormatInt(MapInt(id, "mapid") != 0 ? MapInt(id, "mapid") : id);
        NetMsg.FormatInt64(MapInt(id, "instance"));
        NetMsg.FormatInt(Fixed(Map(id, "x")));
        NetMsg.FormatInt(Fixed(Map(id, "z")));
        NetMsg.FormatInt(MapInt(id, "y"));
        NetMsg.FormatInt(BitConverter.SingleToInt32Bits(float.Parse(Or(Map(id, "angle"), "0"), System.Globalization.CultureInfo.InvariantCulture)));
        NetMsg.FormatInt(MapInt(id, "maptype"));
        NetMsg.FormatInt(MapInt(id, "pvptype"));
        NetMsg.FormatInt(MapInt(id, "relivetime"));
        NetMsg.FormatInt(role.m_Line);
        NetMsg.FormatInt(Fixed(Map(id, "width")));
        NetMsg.FormatInt(Fixed(Map(id, "height")));
        NetMsg.FormatInt(MapInt(id, "areatype"));
        NetMsg.FormatByte((byte)(role.m_Dispatched ? 0 : 1));
        NetMsg.FormatByte(mode);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvEnterMap + " RecvEnterMapMsg map " + id + " scene " + scene + " at " + Map(id, "x") + "," + Map(id, "z") + " size " + Map(id, "width") + "x" + Map(id, "height") + " line " + role.m_Line);
        HellOver(conn, role, conn.m_InViewMap);
        role.m_Hp = m_Settings.GetInt("role", "hp", 100);
        EnterAthleticsBase(conn, role);
    }

    // Once the client has loaded the role's map (SendLoadOkSceneMsg), what was in view on the map
    // it loaded before leaves: its monsters and NPCs, and the players there see this one leave.
    // Until then (a closed level-data prompt keeps the old scene) the old map stays in view.
    void InView(Connection conn, Role role)
    {
        int id = role.m_MapId;
        string[] old = Npcs(conn.m_InViewMap);
        for (int i = 0; i < old.Length; i++)
        {
            SendLeave(conn, NpcGuid(conn.m_InViewMap, i));
        }
        foreach (Role other in Others(conn.m_InViewMap, role))
        {
            SendLeave(conn, other.m_Id);
            SendLeave(other.m_Gateway, role.m_Id);
        }
        SendNpcs(conn, id);
        for (int slot = 0; MapInt(id, "maptype") == 4 && slot < 4; slot++)
        {
            if (Lineup(role)[slot] != 0)
            {
                SendSoldier(conn, role, slot);
            }
        }
        // The players on the new map and this one see each other.
        foreach (Role other in Others(id, role))
        {
            SendPlayer(conn, other);
            SendTitle(conn, other);
            SendPlayer(other.m_Gateway, role);
            SendTitle(other.m_Gateway, role);
        }
        conn.m_InViewMap = id;
    }

    // The map's monsters and NPCs come into view at full life (RecvNPCEnterMsg.UnFomatMsg: guid,
    // npcId, type, level, hp, maxHp, x*1024, z*1024, dir).
    void SendNpcs(Connection conn, int id)
    {
        string[] npcs = Npcs(id);
        for (int i = 0; i < npcs.Length; i++)
        {
            string[] f = npcs[i].Split(',');
            Ids.Head(Ids.RecvNPCEnter);
            NetMsg.FormatInt64(NpcGuid(id, i));
            State.m_NpcHp[NpcGuid(id, i)] = int.Parse(f[3]);
            NetMsg.FormatInt(int.Parse(f[0]));
            NetMsg.FormatByte(byte.Parse(f[1]));
            NetMsg.FormatShort(short.Parse(f[2]));
            NetMsg.FormatInt(int.Parse(f[3]));
            NetMsg.FormatInt(int.Parse(f[3]));
            NetMsg.FormatInt(Fixed(f[4]));
            NetMsg.FormatInt(Fixed(f[5]));
            NetMsg.FormatInt(0);
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvNPCEnter + " RecvNPCEnterMsg npc " + f[0] + " guid " + NpcGuid(id, i) + " at " + f[4] + "," + f[5]);
        }
    }

    // The role runs to a point, reaches a point of its path or stops there: the stand-in keeps the
    // point and tells the players on the map, who move their copy of the role as they move another
    // object (RecvNPCTurnMsg: guid, name, x, z, dest x, dest z, speed, which the client does not apply;
    // RecvNPCStandMsg: guid, name, x, z, dir).
    void Move(Connection conn, ushort id, int x, int z, int last)
    {
        Role role = conn.m_Role;
        int fromX = role.m_PosX, fromZ = role.m_PosZ;
        role.m_PosX = x + Fixed(Map(role.m_MapId, "width")) / 2;
        role.m_PosZ = z + Fixed(Map(role.m_MapId, "height")) / 2;
        string what = id == Ids.SPCRun ? "SPCRunMsg to" : id == Ids.SPCPos ? "SPCPosMsg at" : "SPCStopMsg at";
        Log.Line(conn.m_Name + " <- " + id + " " + what + " " + (x / 1024.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "," + (z / 1024.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
        if (id == Ids.SPCPos)
        {
            return;
        }
        foreach (Role other in Others(conn.m_InViewMap, role))
        {
            Ids.Head(id == Ids.SPCRun ? Ids.RecvNPCTurn : Ids.RecvNPCStand);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatString(role.m_Name);
            NetMsg.FormatInt(id == Ids.SPCRun ? fromX : role.m_PosX);
            NetMsg.FormatInt(id == Ids.SPCRun ? fromZ : role.m_PosZ);
            if (id == Ids.SPCRun)
            {
                NetMsg.FormatInt(role.m_PosX);
                NetMsg.FormatInt(role.m_PosZ);
                NetMsg.FormatInt(0);
            }
            else
            {
                NetMsg.FormatInt(last / 1024);
            }
            other.m_Gateway.Send(NetMsg.EndFormat());
            Log.Line(other.m_Gateway.m_Name + " -> " + (id == Ids.SPCRun ? Ids.RecvNPCTurn + " RecvNPCTurnMsg role " : Ids.RecvNPCStand + " RecvNPCStandMsg role ") + role.m_Id);
        }
    }

    // RecvValidMapListMsg.UnFomatMsg: the three modes' yuanbao costs of an entry beyond the free
    // ones, the count, then per map: scene id, per mode a score byte (0, not cleared) and the entries
    // left, and the area type. Every map of the settings with a scene is open ([mapN] or [map]
    // entertimes); a dungeon the role has cleared scores 1.
    void SendValidMaps(Connection conn)
    {
        System.Collections.Generic.List<int> maps = new System.Collections.Generic.List<int>();
        foreach (string name in m_Settings.SectionNames())
        {
            int id;
            if (name.StartsWith("map") && int.TryParse(name.Substring(3), out id) && m_Settings.Get(name, "scene") != string.Empty)
            {
                maps.Add(id);
            }
        }
        Ids.Head(Ids.RecvValidMapList);
        for (int i = 0; i < 3; i++)
        {
            NetMsg.FormatInt(EnterCost(i));
        }
        NetMsg.FormatInt(maps.Count);
        foreach (int id in maps)
        {
            NetMsg.FormatInt(id);
            for (int mode = 0; mode < 3; mode++)
            {
                NetMsg.FormatByte((byte)(conn.m_Role != null && conn.m_Role.m_Cleared.Contains(id) ? 1 : 0));
                NetMsg.FormatInt(EntriesLeft(conn.m_Role, id, mode));
            }
            NetMsg.FormatByte((byte)MapInt(id, "areatype"));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvValidMapList + " RecvValidMapListMsg " + maps.Count + " maps");
    }

    // The skill goes off for everyone on the map (RecvUseSkillSuccessMsg: guid, targetGuid,
    // skillId); a living monster or NPC it hits loses the role's attack in life, which everyone
    // is told (RecvObjHPMsg: guid, hp).
    void UseSkill(Connection conn, long user, long target, int skill)
    {
        System.Collections.Generic.List<Connection> all = Others(conn.m_InViewMap, conn.m_Role).ConvertAll(r => r.m_Gateway);
        all.Add(conn);
        foreach (Connection to in all)
        {
            Ids.Head(Ids.RecvUseSkillSuccess);
            NetMsg.FormatInt64(user);
            NetMsg.FormatInt64(target);
            NetMsg.FormatInt(skill);
            to.Send(NetMsg.EndFormat());
        }
        Log.Line(conn.m_Name + " -> " + Ids.RecvUseSkillSuccess + " RecvUseSkillSuccessMsg skill " + skill);

        int hp;
        if (!State.m_NpcHp.TryGetValue(target, out hp) || hp == 0)
        {
            return;
        }
        hp = Math.Max(0, hp - Math.Max(1, m_Settings.GetInt("role", "attack", 0)));
        State.m_NpcHp[target] = hp;
        foreach (Connection to in all)
        {
            Ids.Head(Ids.RecvObjHP);
            NetMsg.FormatInt64(target);
            NetMsg.FormatInt(hp);
            to.Send(NetMsg.EndFormat());
        }
        Log.Line(conn.m_Name + " -> " + Ids.RecvObjHP + " RecvObjHPMsg " + target + " hp " + hp);
        Fight(conn, all, target, hp);
    }

    // The monster hit fights back ([mapN] npcs attack, exp): it turns where it stands
    // (RecvNPCTurnMsg: guid, name, x, z, dest x, z, speed, x1024), uses its skill on the role
    // (RecvUseSkillSuccessMsg, [map] npcskill) and takes its attack from the role's life
    // (RecvObjHPMsg); once the role is dead it stands (RecvNPCStandMsg: guid, name, x, z, dir).
    // Killed, it is dead (RecvNPCStateMsg: guid, state 1) and stops attacking (RecvNPCStopAttackMsg:
    // guid), and the role gains its experience (RecvSPCExpMsg: exp, type 0) and a level for each
    // [role] needexp of it (RecvSpcLevelUpMsg: guid, level, exp, needExp).
    void Fight(Connection conn, System.Collections.Generic.List<Connection> all, long npc, int hp)
    {
        Role role = conn.m_Role;
        string[] npcs = Npcs((int)(npc / 1000));
        string[] f = npcs[(int)(npc % 1000) - 1].Split(',');
        int attack = f.Length > 6 ? int.Parse(f[6]) : 0;
        if (hp == 0)
        {
            foreach (Connection to in all)
            {
                Ids.Head(Ids.RecvNPCState);
                NetMsg.FormatInt64(npc);
                NetMsg.FormatInt(1);
                to.Send(NetMsg.EndFormat());
                Ids.Head(Ids.RecvNPCStopAttack);
                NetMsg.FormatInt64(npc);
                to.Send(NetMsg.EndFormat());
            }
            Log.Line(conn.m_Name + " -> " + Ids.RecvNPCState + " RecvNPCStateMsg " + npc + " dead, " + Ids.RecvNPCStopAttack + " RecvNPCStopAttackMsg");
            ActivityKill(conn, role, f);
            TaskKill(conn, role, f);
            Cleared(conn);
            int exp = f.Length > 7 ? int.Parse(f[7]) : 0;
            GradeAward(conn, npc, exp);
            GainExp(conn, all, exp);
            return;
        }
        if (attack == 0 || role.m_Hp == 0)
        {
            return;
        }
        role.m_Hp = Math.Max(0, role.m_Hp - attack);
        int skill = int.Parse(Or(m_Settings.Get("map", "npcskill"), "0"));
        foreach (Connection to in all)
        {
            Ids.Head(Ids.RecvNPCTurn);
            NetMsg.FormatInt64(npc);
            NetMsg.FormatString(string.Empty);
            for (int i = 0; i < 2; i++)
            {
                NetMsg.FormatInt(Fixed(f[4]));
                NetMsg.FormatInt(Fixed(f[5]));
            }
            NetMsg.FormatInt(0);
            to.Send(NetMsg.EndFormat());
            Ids.Head(Ids.RecvUseSkillSuccess);
            NetMsg.FormatInt64(npc);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(skill);
            to.Send(NetMsg.EndFormat());
            Ids.Head(Ids.RecvObjHP);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(role.m_Hp);
            to.Send(NetMsg.EndFormat());
            if (role.m_Hp == 0)
            {
                Ids.Head(Ids.RecvNPCStand);
                NetMsg.FormatInt64(npc);
                NetMsg.FormatString(string.Empty);
                NetMsg.FormatInt(Fixed(f[4]));
                NetMsg.FormatInt(Fixed(f[5]));
                NetMsg.FormatInt(0);
                to.Send(NetMsg.EndFormat());
            }
        }
        Log.Line(conn.m_Name + " -> " + Ids.RecvNPCTurn + " RecvNPCTurnMsg " + npc + ", " + Ids.RecvUseSkillSuccess + " RecvUseSkillSuccessMsg skill " + skill + " at " + role.m_Id + ", " + Ids.RecvObjHP + " RecvObjHPMsg " + role.m_Id + " hp " + role.m_Hp + (role.m_Hp == 0 ? ", " + Ids.RecvNPCStand + " RecvNPCStandMsg " + npc : string.Empty));
    }

    // The role gains the experience (RecvSPCExpMsg: exp, type 0) and a level for each [role] needexp
    // of it, up to globalconf MaxHeroLv, told to all who see the role (RecvSpcLevelUpMsg: guid,
    // level, exp, needExp).
    void GainExp(Connection conn, System.Collections.Generic.List<Connection> all, int exp)
    {
        Role role = conn.m_Role;
        if (exp == 0)
        {
            return;
        }
        SendExp(conn, role, exp);
        int need = m_Settings.GetInt("role", "needexp", 100);
        int max = Convert.ToInt32(GlobalValue("MaxHeroLv"));
        if (role.m_Exp < need || role.m_Level >= max)
        {
            return;
        }
        role.m_Level = Math.Min(max, role.m_Level + role.m_Exp / need);
        role.m_Exp %= need;
        foreach (Connection to in all)
        {
            Ids.Head(Ids.RecvSpcLevelUp);
            NetMsg.FormatInt64(role.m_Id);
            NetMsg.FormatInt(role.m_Level);
            NetMsg.FormatInt(role.m_Exp);
            NetMsg.FormatInt(need);
            to.Send(NetMsg.EndFormat());
        }
        Log.Line(conn.m_Name + " -> " + Ids.RecvSpcLevelUp + " RecvSpcLevelUpMsg role " + role.m_Id + " level " + role.m_Level + " exp " + role.m_Exp);
    }

    // The role lives again with full life (RecvMeReliveMsg: guid, hp, x*1024, z*1024) at its map's
    // spawn point, or, for type 1, on the main town's, where it then enters.
    void Relive(Connection conn, Role role, byte type)
    {
        role.m_Hp = m_Settings.GetInt("role", "hp", 100);
        int map = type == 1 ? 8100 : role.m_MapId;
        Ids.Head(Ids.RecvMeRelive);
        NetMsg.FormatInt64(role.m_Id);
        NetMsg.FormatInt(role.m_Hp);
        NetMsg.FormatInt(Fixed(Map(map, "x")));
        NetMsg.FormatInt(Fixed(Map(map, "z")));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvMeRelive + " RecvMeReliveMsg role " + role.m_Id + " hp " + role.m_Hp + " map " + map + " at " + Map(map, "x") + "," + Map(map, "z"));
        if (map != role.m_MapId)
        {
            role.m_MapId = map;
            EnterMap(conn, role, 0);
        }
    }

    // RecvBuffListMsg.UnFomatMsg: guid, count, then buff id and seconds left each. A role has the
    // buffs of [role] buffs (id:seconds ;-list); a monster has none.
    void SendBuffs(Connection conn, long guid)
    {
        string[] buffs = State.FindRole(guid) != null ? m_Settings.Get("role", "buffs").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
        ushort id = new RecvBuffListMsg().m_ID;
        Ids.Head(id);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatShort((short)buffs.Length);
        foreach (string buff in buffs)
        {
            NetMsg.FormatInt(int.Parse(buff.Split(':')[0]));
            NetMsg.FormatInt(int.Parse(buff.Split(':')[1]));
        }
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + id + " RecvBuffListMsg " + guid + " buffs " + string.Join(";", buffs));
    }


    // A skill the role has learned goes into a slot of the shortcut bar (RecvSkillAddSlotMsg:
    // slotPos, shortcutType, shortcutId, the skill_main row's cdChannel), or a slot is emptied
    // (RecvSkillDelSlotMsg: slotPos).
    void Slot(Connection conn, bool add, int slot, int skill, int type)
    {
        int level;
        bool learned = conn.m_Role.m_Skills.TryGetValue(skill / 100, out level) && level > 0;
        Log.Line(conn.m_Name + " <- " + (add ? Ids.SkillAddSlot + " SkillAddSlotMsg skill " : Ids.SkillDelSlot + " SkillDelSlotMsg skill ") + skill + " slot " + slot
            + (add && !learned ? ", not a learned skill of the role, not served" : string.Empty));
        if (add && !learned)
        {
            return;
        }
        if (add)
        {
            conn.m_Role.m_ShortcutSlots[slot] = skill;
            SendSlot(conn, slot, type, skill);
            return;
        }
        conn.m_Role.m_ShortcutSlots.Remove(slot);
        Ids.Head(Ids.RecvSkillDelSlot);
        NetMsg.FormatInt(slot);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSkillDelSlot + " RecvSkillDelSlotMsg slot " + slot);
    }

    // A skill in a slot of the bar (RecvSkillAddSlotMsg), also each kept slot (type 1, a skill) on
    // entering.
    void SendSlot(Connection conn, int slot, int type, int skill)
    {
        Ids.Head(Ids.RecvSkillAddSlot);
        NetMsg.FormatInt(slot);
        NetMsg.FormatInt(type);
        NetMsg.FormatInt(skill);
        NetMsg.FormatInt(int.Parse(Or(m_Settings.ReadTable("skill_main").GetIniData(skill.ToString(), "cdChannel"), "0")));
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvSkillAddSlot + " RecvSkillAddSlotMsg skill " + skill + " slot " + slot);
    }

    // The other roles in the game whose client was last told of this map, on the role's line.
    static System.Collections.Generic.List<Role> Others(int map, Role role)
    {
        return State.m_Roles.FindAll(r => r != role && r.m_Gateway != null && r.m_Gateway.m_InViewMap == map && map != 0 && r.m_Line == role.m_Line);
    }

    // RecvObjLeaveMsg.UnFomatMsg: guid
    static void SendLeave(Connection conn, long guid)
    {
        Ids.Head(Ids.RecvObjLeave);
        NetMsg.FormatInt64(guid);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvObjLeave + " RecvObjLeaveMsg " + guid);
    }

    // RecvPlayerEnterMsg.UnFomatMsg: guid, name, class, gender, level, head, vip, hp, maxHp,
    // x*1024, z*1024, dir. The role stands where it was last kept (see Move).
    void SendPlayer(Connection conn, Role role)
    {
        Ids.Head(Ids.RecvPlayerEnter);
        FormatRole(role);
        NetMsg.FormatInt(role.m_PosX);
        NetMsg.FormatInt(role.m_PosZ);
        NetMsg.FormatInt(0);
        conn.Send(NetMsg.EndFormat());
        Log.Line(conn.m_Name + " -> " + Ids.RecvPlayerEnter + " RecvPlayerEnterMsg role " + role.m_Id + " " + role.m_Name);
    }

    // A map's monsters and NPCs, [mapN] npcs: id,type,level,hp,x,z[,attack,exp] ;-list.
    string[] Npcs(int map)
    {
        return m_Settings.Get("map" + map, "npcs").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }

    static long NpcGuid(int map, int index)
    {
        return map * 1000L + index + 1;
    }

    protected override void Closed(Connection conn)
    {
        if (conn.m_Role != null && conn.m_Role.m_Gateway == conn)
        {
            foreach (Role other in Others(conn.m_InViewMap, conn.m_Role))
            {
                SendLeave(other.m_Gateway, conn.m_Role.m_Id);
            }
            conn.m_Role.m_Gateway = null;
            // A map sent and not loaded is not the role's: the next login enters the one the
            // client last loaded, if any.
            if (conn.m_InViewMap != 0)
            {
                conn.m_Role.m_MapId = conn.m_InViewMap;
            }
        }
    }

    // A map's setting: [mapN], else [map].
    string Map(int id, string key)
    {
        string value = m_Settings.Get("map" + id, key);
        return value != string.Empty ? value : m_Settings.Get("map", key);
    }

    int MapInt(int id, string key)
    {
        return int.Parse(Or(Map(id, key), "0"));
    }

    // World units as the client's fixed point: 1024 to a unit.
    static int Fixed(string units)
    {
        return (int)Math.Round(double.Parse(Or(units, "0"), System.Globalization.CultureInfo.InvariantCulture) * 1024);
    }

    static string Or(string value, string missing)
    {
        return value != string.Empty ? value : missing;
    }
}
