/*
 * Decodes a level-up notice for the object with the given GUID and applies it. When the GUID is
 * the local player, it updates level and experience on the player and on any clone, refreshes main
 * board buttons, rechecks tasks and level-gated activity markers, and calls a platform hook for
 * two login types. Then, for any object found by GUID, it copies the new values onto other-player
 * objects and plays the level-up effect. For the local player it also updates the goal level and
 * may open a helper popup.
 */
using UnityEngine;
using System;

public class RecvSpcLevelUpMsg : NetMsg
{
    public long m_SpcGuid;
    public int m_SpcLevel;
    public int m_SpcCurExp;
    public int m_SpcLvlUpExp;
    /// <summary>
    /// Effect ID passed to UseSkill when the level-up effect is played.
    /// </summary>
    private int m_EffectID = 999900;

    public RecvSpcLevelUpMsg()
    {
        m_ID = 348;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSpcLevelUpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        
        // Only the local player's GUID enters this block; other GUIDs go straight to the object
        // lookup below.
        if (m_SpcGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.SetLevel((short)m_SpcLevel);
            // The clone is updated only when it exists, so it keeps the same level as the player.
            if (GameMain.m_sGameMain.m_Me.m_FenShen != null)
            {
                GameMain.m_sGameMain.m_Me.m_FenShen.SetLevel((short)m_SpcLevel);
            }
            GameMain.m_sGameMain.m_Me.SetCurExp(m_SpcCurExp);
            GameMain.m_sGameMain.m_Me.SetNeedExp(m_SpcLvlUpExp);

            // All board refreshes are skipped together when the main board is absent.
            if (MainManager.Get().m_Broad != null)
            {
                MainManager.Get().m_Broad.SetExp();
                MainManager.Get().SetSky();
                MainManager.Get().SetHell();
                MainManager.Get().SetDan();
                MainManager.Get().OpenBut(true);
                MainManager.Get().SetManManXiXingLuBut();
            }

            if (MusterManager.Get().mbd != null)
            {
                MusterManager.Get().mbd.UpdateData();
            }

            // The enemy panel refreshes only on the offline battleground map, and only when its
            // shown data has this GUID.
            if (LiXiangJinJiDiRenManager.Get().mbd != null && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND && LiXiangJinJiDiRenManager.Get().m_data.m_GUID == m_SpcGuid)
            {
                LiXiangJinJiDiRenManager.Get().mbd.UpdateData_Enemy();
            }

            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10162), 2);

            //精灵等级全民支援检测
            LoopTaskManager.Get().CheckLoopTaskState();
            //任务检测
            SkyTaskManager.Get().CheckSkyTaskState();
            //轮回试炼任务检测
            LunHuiShiLianManager.Get().UpdateCondition();

            //活动开启如果有相应的等级开启你就提前知道
            int num = Convert.ToInt32(GameUI.Get().GetGlobalText("TianGongLvLimit"));
            // Each configured level is compared for equality, so a marker appears only when that
            // exact level is reported. For example, with a configured 30, a jump from 29 to 31
            // shows nothing.
            int num2 = Convert.ToInt32(GameUI.Get().GetGlobalText("DiFuLv"));
            int num3 = Convert.ToInt32(GameUI.Get().GetGlobalText("DouFaChangLvLimit"));
            int num4 = Convert.ToInt32(GameUI.Get().GetGlobalText("DanLuShouWeiLvLimit"));
            int num5 = Convert.ToInt32(GameUI.Get().GetGlobalText("jijiangkaiqiyindao"));

            if (m_SpcLevel == num)
            {
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.SYSACTIVITY_AETHEREALLYPALACE);
            }
            if (m_SpcLevel == num2)
            {
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.SYSACTIVITY_HELL);
            }
            if (m_SpcLevel == num3)
            {
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.ACTIVITY_DouFaChang);
            }
            if (m_SpcLevel == num4)
            {
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.ACTIVITY_XiangLu);
            }

            // Both branches show the new-play panel; only the configured level also queues the
            // first-open step through LoadCommond.
            if (m_SpcLevel == num5)
            {
                NewWanFaSimpleManager.Get().Show();                
                new LoadCommond(FirstOpenManager.Get().SetNextFunction);
            }
            else
            {
                NewWanFaSimpleManager.Get().Show();
            }

            ///达到指定等级，显示特定标识///
            if (LoginData.m_LoginType == Login_Type.agsqytw)
            {
                if (m_SpcLevel == GWGooglePlaySdk.actionLevelFive) //达到5级
                {
                    GWGooglePlaySdk.tapjoyActionSDK(GWGooglePlaySdk.actionLevel5);
                }
                else if (m_SpcLevel == GWGooglePlaySdk.actionLevelNine)  //达到9级
                {
                    GWGooglePlaySdk.tapjoyActionSDK(GWGooglePlaySdk.actionLevel9);
                }
            }

            if (LoginData.m_LoginType == Login_Type.iasqytw)
            {
                if (m_SpcLevel == GamePluginBonjour.actionLevelFive) //达到5级
                {
                    GamePluginBonjour.tapJoyFlag();
                }
                else if (m_SpcLevel == GamePluginBonjour.actionLevelNine)  //达到9级
                {
                    GamePluginBonjour.tapJoyFlag();
                }
            }
        }

        // This lookup runs for every GUID, including the local player's. The result is cast to
        // ObjMonster before its type is checked.
        ObjMonster mpc = (ObjMonster)ObjManager.Get().GetObjByGUID(m_SpcGuid);

        if (mpc != null)
        {
            if (mpc.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                ((ObjOther)mpc).SetLevel((short)m_SpcLevel);
                ((ObjOther)mpc).SetCurExp(m_SpcCurExp);
                ((ObjOther)mpc).SetNeedExp(m_SpcLvlUpExp);
            }
            // Only the object the object manager currently tracks gets its data refreshed.
            if (m_SpcGuid == ObjectManager.Get().GetObjGuid())
            {
                ObjectManager.Get().UpdateMpcData(mpc);
            }

            SkillManager.Get().UseSkill(mpc, (ObjMonster)mpc.m_Target, m_EffectID);
            if (mpc.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                // Reaching or passing the goal level also opens helper popup 4 after the goal is
                // advanced; below it, the goal is only advanced.
                if (m_SpcLevel >= GameMain.m_sGameMain.m_Me.m_Data.m_GoalLevel)
                {
                    GameMain.m_sGameMain.m_Me.m_Data.SetGoalLevel();
                    NewComerHelperManager.Get().SetIndex(4);//4号弹窗-基础功能介绍
                    NewComerHelperManager.Get().Show(true);
                }
                else
                {
                    GameMain.m_sGameMain.m_Me.m_Data.SetGoalLevel();
                }
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Fields are read in wire order: a 64-bit GUID, then level, current experience and the
        // experience needed for the next level.
        m_SpcGuid = NetMsg.UnFormatInt64();
        m_SpcLevel = NetMsg.UnFormatInt();
        m_SpcCurExp = NetMsg.UnFormatInt();
        m_SpcLvlUpExp = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
