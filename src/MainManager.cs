/*
 * A shared MainManager drives the main in-game HUD board, MainBroad, deciding which buttons, icons
 * and panels appear for the current map type, scene ID, player level and feature-manager state.
 * Show requests the board's asset once, then on each reveal resets the board and runs
 * ButtonsShowRules, which calls every visibility setter in a fixed sequence. Most setters read
 * GameMain.m_sGameMain and do nothing while m_Broad is null, so they can run before the board
 * exists. Some updates go through LoadCommond callbacks that read fields stored just before, and
 * Update drives a delayed partner-head reveal and an online-reward countdown.
 */
using UnityEngine;
using System;

public class MainManager : UIBase
{
    /// <summary>
    /// Lazily created shared instance returned by Get.
    /// </summary>
    static MainManager m_Manager;

    /// <summary>
    /// The HUD board being driven; until it is set, the setters that check it leave the UI
    /// untouched.
    /// </summary>
    public MainBroad m_Broad;
    /// <summary>
    /// Filled from the "total_pay" table on the first SetChongZhiSongHaoLi call that passes the
    /// switch check, then reused.
    /// </summary>
    private Table m_TotalPayTable;
    public bool b_skyClick;
    public bool b_hellClick;
    public bool isRecvMes;
    /// <summary>
    /// Delays the partner-head reveal: ShowPartnerHead starts it and Update acts once 3.6 seconds
    /// have passed.
    /// </summary>
    private ETimer m_Timer = new ETimer();

    /// <summary>
    /// The first call creates the instance with new, not through a scene object; later calls return
    /// that same instance.
    /// </summary>
    public static MainManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new MainManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        // m_SrcName is the asset name that Show passes to EUI.Get().Load.
        m_Name = "MainManager";
        m_SrcName = "MainBroad";
    }

    public override void Clear()
    {
        b_skyClick = false;
        b_hellClick = false;
        // Stopping the timer keeps a pending delayed partner reveal from firing in Update after
        // the state is cleared.
        m_Timer.Stop();

        if (m_Broad != null)
        {
            m_Broad.Reset();
            // The rules run against the freshly reset board, so every button reflects the current
            // map and player again.
            ButtonsShowRules();
            // This comes after ButtonsShowRules, so it overrides any partner display that
            // ShowPartnerHead turned on during the rules pass.
            if (m_Broad.m_Partner != null)
                m_Broad.m_Partner.Show(false, GameMain.m_sGameMain.m_CurMapType);
        }
    }

    public override void Show(bool isShow)
    {
        // m_is_SendLoad limits the asset request to the first call, whether that call shows or
        // hides.
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        // On the first call the board is usually still absent, so only the load request happens
        // and the visibility work waits for a later Show.
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // Reset comes before ButtonsShowRules so the per-map rules are applied on top of
                // the board's default state.
                m_Broad.IsOnce = true;
                MainBroad.SetTipsByContent(string.Empty, false);
                m_Broad.Reset();
                ButtonsShowRules();
            }
        }
    }

    // 底部按钮的开关规则
    public void ButtonsShowRules()
    {
        // Order matters: SetSky and SetDan set the active state of m_goSky and m_goShou before
        // SetSkyAndHellBtn scales those objects, and ChangeGuaJiState(false) runs after SetGuaJi.
        SetExitBut();                       //退出按钮
        SetZhuiZongBut();                   //追踪按钮的开关
        SetGuaJi();
        SetMapTiaoXian();                   //地图跳线按钮的开关
        SetMapName();
        SetBattleOrderBut();
        SetDazuoBut();
        SetHuoDong();
        SetOpenActivity();
        SetShouChong();
        ShowPartnerHead();
        SetKuaiSuWanCheng();
        SetChongZhiSongHaoLi();
        SetQianDaoEffect();
        SetHell();
        SetSky();
        SetDan();  //创飞行守卫
        SetSkyAndHellBtn();
        SetBatiBtn();
        SetShortcutUI();
        SetDingHaiShenZhenBut();
        SetLeiJiDengLuBut();
        SetManManXiXingLuBut();//慢慢吸星路活动
        SetOnlineBut();
        SetLunButs();
        SetYouBut();
        SetMapIcon();
        SetHaoyouDengAnNiu();
        BottomButs();
        ChangeGuaJiState(false);
        SetAllTopBut();
        // The steps from here on run after the board's button layout has been set.
        NewWanFaSimpleManager.Get().ResetPoistion();

        CheckJingJi();
        SetSkyState();
        SetShowMapName();
        SetRoleHeadUI();
    }

    private void SetAllTopBut()
    {
        if (m_Broad != null)
        {
            // The top buttons are on only in the MYHOME and SHARE map types.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                m_Broad.SetAllTopBut(true);
            }
            else
            {
                m_Broad.SetAllTopBut(false);
            }
        }
    }

    /// <summary>
    /// 退出按钮
    /// </summary>
    public void SetExitBut()
    {
        // For example, in TEAMWORK with m_prepareState READY the button is shown and
        // SetExitButtonPos(true) is used; in SKY it is shown with SetExitButtonPos(false); in
        // SHARE it is hidden.
        if (m_Broad != null)
        {
            //in剧情、天界、地狱、跨服战斗地图的时候，可见，
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
            {
                m_Broad.SetExitButton(true);
                // Only TEAMWORK chooses the position from the instance preparation state; the
                // other six listed map types always use SetExitButtonPos(false).
                if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
                {
                    if (LunHuiShiLianManager.Get().m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_NORMAL ||
                        LunHuiShiLianManager.Get().m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_READY)
                    {
                        m_Broad.SetExitButtonPos(true);
                    }
                    else
                    {
                        m_Broad.SetExitButtonPos(false);
                    }
                }
                else
                {
                    m_Broad.SetExitButtonPos(false);
                }
            }
            else
            {
                m_Broad.SetExitButton(false);
            }
        }
    }

    /// <summary>
    /// 定海神针按钮
    /// </summary>
    public void SetDingHaiShenZhenBut()
    {
        if (m_Broad != null)
        {
            // The button appears only when every check passes: scene other than 1001, map MYHOME
            // or SHARE, and m_ActivityCount above zero; any failed check falls through to hiding
            // it.
            if (GameMain.m_sGameMain.m_CurSceneID != 1001)
            {
                if (
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                )
                {
                    if (DingHaiShenZhenManager.Get().m_ActivityCount > 0)
                    {
                        m_Broad.SetDingHaiShenZhenBut(true);
                        return;
                    }
                }
            }
            m_Broad.SetDingHaiShenZhenBut(false);
        }
    }

    /// <summary>
    /// 累积登陆按钮
    /// </summary>
    public void SetLeiJiDengLuBut()
    {
        if (m_Broad != null)
        {
            // The unlock level comes from a global text entry; Convert.ToInt32 turns a null string
            // into 0 and throws FormatException on text that is not a number.
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("denglujianglikaiqi"));
            // Shown only while some award is still unclaimed, the player meets the level, and the
            // map is MYHOME or SHARE; the early return skips the hide call below.
            if (!LeiJiLoginManager.Get().IsGetAllAward() && GameMain.m_sGameMain.m_Me.GetLevel() >= level)
            {
                if (
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                )
                {
                    m_Broad.SetLeiJiDengLuBut(true);
                    return;
                }
            }
            m_Broad.SetLeiJiDengLuBut(false);
        }
    }

    /// <summary>
    /// 慢慢吸星路活动入口按钮
    /// </summary>
    public void SetManManXiXingLuBut()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("westwalkopenlevel"));
            // Same shape as SetLeiJiDengLuBut: level gate, RoadToWestBoardManager.Get().UnDone(),
            // and a MYHOME or SHARE map, with any failure hiding the button.
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= level && RoadToWestBoardManager.Get().UnDone())
            {
                if (
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                )
                {
                    m_Broad.SetManManXiXingLuBut(true);
                    return;
                }
            }
            m_Broad.SetManManXiXingLuBut(false);
        }
    }

    private void SetBattleOrderBut()
    {
    }

    /// <summary>
    /// 打坐按钮
    /// </summary>
    public void SetDazuoBut()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("dazuoanniukaiqi"));
            // All four must hold: level reached, SHARE map, scene other than 1001, and
            // m_bFenShenInited false.
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= level && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                && GameMain.m_sGameMain.m_CurSceneID != 1001 && !GameMain.m_sGameMain.m_Me.m_bFenShenInited)
            {
                m_Broad.SetDazuoBut(true);
            }
            else
            {
                m_Broad.SetDazuoBut(false);
            }
        }
    }

    public void SetHuoDong()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("yunyinghuodonganniu"));
            // An empty m_activityDic hides the button even for a high-level player in SHARE.
            if (
                GameMain.m_sGameMain.m_Me.GetLevel() >= level &&
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE &&
                ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count > 0
            )
            {
                m_Broad.SetHuodongBut(true);
            }
            else
            {
                m_Broad.SetHuodongBut(false);
            }
        }
    }

    /// <summary>
    /// 8人战场排行榜
    /// </summary>
    public void SetPaiHangBang8()
    {
        if (m_Broad != null)
        {
            // Only the SHARE map type shows this button.
            if (
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
            )
            {
                m_Broad.SetPaihangbang8But(true);
            }
            else
            {
                m_Broad.SetPaihangbang8But(false);
            }
        }
    }

    public void SetOpenActivity()
    {
        if (m_Broad != null)
        {
            // Needs the SHARE map and at least one entry in OpenActivityManager's activity
            // dictionary.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE && OpenActivityManager.Get().m_Data.m_activityDic.Count > 0)
            {
                m_Broad.SetOpenActivityBut(true);
            }
            else
            {
                m_Broad.SetOpenActivityBut(false);
            }
        }
    }

    /// <summary>
    /// 首冲
    /// </summary>
    public void SetShouChong()
    {
        if (m_Broad != null)
        {
            // With the VIP switch off, the button is hidden and its animation closed whatever the
            // map; with the switch on, only the button is toggled and the animation is left as it
            // is.
            if (!UISwitch.m_vipSwitch)
            {
                m_Broad.SetShouchongBut(false);
                m_Broad.CloseShouchongAnimation();
            }
            else
            {
                if (
                    (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
                    && ModuleCell.IsNeed((int)EM_MODULES.MODULE_YOUHUI)
                )
                {
                    m_Broad.SetShouchongBut(true);
                }
                else
                {
                    m_Broad.SetShouchongBut(false);
                }
            }
        }
    }

    /// <summary>
    /// 设置排行榜按钮
    /// </summary>
    public void SetPaiHangBang()
    {
        if (m_Broad != null)
        {
            if (
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME
            )
            {
                m_Broad.SetPaihangbangBut(true);
            }
            else
            {
                m_Broad.SetPaihangbangBut(false);
            }
        }
    }

    /// <summary>
    /// 快速完成按钮
    /// </summary>
    public void SetKuaiSuWanCheng()
    {
        if (m_Broad != null)
        {
            // Shown in PLOT maps only when the valid map's score, indexed by the current mode,
            // equals 1; for example m_CurMode 2 reads m_Score[2].
            if (
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT
                && MapManager.Get().GetValidMap(GameMain.m_sGameMain.m_CurSceneID).m_Score[(int)GameMain.m_sGameMain.m_CurMode] == 1
            )
            {
                // When IsArrange is true the button is not set now; LoadZhaoBingOver is handed to
                // a LoadCommond to do it.
                if (GameMain.m_sGameMain.m_Me.m_Data.IsArrange())
                {
                    new LoadCommond(this.LoadZhaoBingOver);
                }
                else
                {
                    m_Broad.SetKuaiSuWanCheng(true);
                }
            }
            else
            {
                m_Broad.SetKuaiSuWanCheng(false);
            }
        }
    }

    /// <summary>
    /// Returns false and changes nothing while MainBroad.m_bIsBegin is true; otherwise it shows the
    /// button and returns true.
    /// </summary>
    private bool LoadZhaoBingOver()
    {
        if (MainBroad.m_bIsBegin) return false;
        m_Broad.SetKuaiSuWanCheng(true);
        return true;
    }

    /// <summary>
    /// 设置充值送好礼
    /// </summary>
    public void SetChongZhiSongHaoLi()
    {
        if (m_Broad != null)
        {
            if (!UISwitch.m_haoliSwitch)
            {
                m_Broad.SetChongZhiSongHaoLi(false);
                m_Broad.CloseHaoLiAnimation();
            }
            else
            {
                // The table is looked up once and kept in m_TotalPayTable for later calls.
                if (m_TotalPayTable == null)
                {
                    m_TotalPayTable = TableManager.Get().GetTableFrom("total_pay");
                }
                // The threshold comes from row "4", column "pay" of the total_pay table.
                int totalMoney = System.Convert.ToInt32(m_TotalPayTable.GetIniData("4", "pay"));
                int xianhuanTickToYuanBao = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("yuanBaoBiLi", "Value"));
                // The recharge amount is divided by the globalconf ratio using integer division,
                // e.g. 2500 / 10 = 250, and 2505 / 10 also gives 250.
                int canChongzhi = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / xianhuanTickToYuanBao;

                bool validTime = canChongzhi < totalMoney;

                if (
                    ModuleCell.IsNeed((int)EM_MODULES.MODULE_HAOLIHUODONG) &&
                    (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME) &&
                    HaoLiSongBuTingBoard.IsHeShi(5, canChongzhi, totalMoney)
                )       // 这几个地图开启
                {
                    m_Broad.SetChongZhiSongHaoLi(false);
                }
                else
                {
                    m_Broad.SetChongZhiSongHaoLi(false);
                }
            }
        }
    }

    /// <summary>
    /// 设置地图图标的开启
    /// </summary>
    public void SetMapIcon()
    {
        if (m_Broad != null)
        {
            // Hidden only when the map is not SHARE and the scene is not 1001, so either a SHARE
            // map or scene 1001 shows the icon.
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE && GameMain.m_sGameMain.m_CurSceneID != 1001)
            {
                m_Broad.SetMapIcon(false);
            }
            else
            {
                m_Broad.SetMapIcon(true);
            }
        }
    }

    public void SetShowMapName()
    {
        if (m_Broad != null)
        {
            // The map name is hidden in both battleground map types and shown everywhere else.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND 
                || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
            {
                m_Broad.SetShowMapName(false);
            }
            else
            {
                m_Broad.SetShowMapName(true);
            }
        }
    }

    public void SetHaoyouDengAnNiu()
    {
        if (m_Broad != null)
        {
            // Same rule as SetMapIcon: shown in a SHARE map or in scene 1001.
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE && GameMain.m_sGameMain.m_CurSceneID != 1001)
            {
                m_Broad.SetHaoyouDengAnNiu(false);
            }
            else
            {
                m_Broad.SetHaoyouDengAnNiu(true);
            }
        }
    }

    /// <summary>
    /// 追踪按钮
    /// </summary>
    public void SetZhuiZongBut()
    {
        // m_goTask must exist, since both branches toggle it.
        if (m_Broad != null && m_Broad.m_goTask != null)
        {
            // In these eight map types the tracking animation is hidden, and the task object stays
            // active only in PLOT.
            if (
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || 
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND || 
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE || 
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT
                )
            {
                ZhuizongManager.Get().AnimShow(false);
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT)
                {
                    m_Broad.m_goTask.SetActiveRecursively(true);
                }
                else
                {
                    m_Broad.m_goTask.SetActiveRecursively(false);
                }
            }
            else
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY )
                {
                    SkyTaskManager.Get().CheckSkyTaskState();             
                }

                // In all other map types the tracking animation and task object are shown, and the
                // task goal is refreshed after the object is activated.
                ZhuizongManager.Get().AnimShow(true);
                m_Broad.m_goTask.SetActiveRecursively(true);
                ZhuizongManager.Get().ShowTaskGoal();
            }
        }
    }

    /// <summary>
    /// LoadCommond callback: returns false while MusterManager's mbd is missing or inactive;
    /// otherwise it applies the flag and returns true. objShow must be a boxed bool, or the cast
    /// throws InvalidCastException.
    /// </summary>
    bool LoadRoleHead(object objShow)
    {
        if (MusterManager.Get().mbd == null ||
            (MusterManager.Get().mbd != null && !MusterManager.Get().mbd.gameObject.active))
        {
            return false;
        }
        MusterManager.Get().mbd.SetRoleHeadUI((bool)objShow);
        return true;
    }

    private void SetRoleHeadUI()
    {
        if (m_Broad != null)
        {
            // The role head is requested hidden outside SHARE and MYHOME and shown inside them,
            // both through a deferred LoadRoleHead call.
            if (
           GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE &&
           GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME
           )
            {
                new LoadCommond(this.LoadRoleHead, false);
            }
            else
            {
                new LoadCommond(this.LoadRoleHead, true);
            }
        }
    }


    private void SetGuaJi()
    {
        if (m_Broad != null)
        {
            // The GuaJi button is shown in every map type except SHARE, MYHOME and the two
            // battleground types.
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE &&
                GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME &&
                GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND &&
                GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
            {
                m_Broad.SetGuaJiBut(true);
            }
            else
            {
                m_Broad.SetGuaJiBut(false);
            }
        }
    }

    /// <summary>
    /// 地图名字的开启
    /// </summary>
    void SetMapName()
    {
        if (m_Broad != null)
        {
            m_Broad.SetMapName();
        }
    }

    /// <summary>
    /// 设置魔刹的开启
    /// </summary>
    public void SetHell()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("DiFuLv"));
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= level && HellHuoDongManager.Get().IsOpenTime())
            {
                m_Broad.SetHell(false);
            }
            else
            {
                m_Broad.SetHell(false);
            }
        }
    }

    /// <summary>
    /// 设置天霁的开启
    /// </summary>
    public void SetSky()
    {
        if (m_Broad != null && m_Broad.m_goSky != null)
        {
            if (b_skyClick || GameMain.m_sGameMain.m_Me.GetLevel() < SkyActivityCoverManager.Get().m_Data.m_signupLevel)
            {
                m_Broad.m_goSky.SetActiveRecursively(false);
            }
            else if (SkyActivityCoverManager.Get().ShowTime())
            {
                m_Broad.m_goSky.SetActiveRecursively(false);
            }
            else
            {
                m_Broad.m_goSky.SetActiveRecursively(false);
            }
        }
    }


    public void SetDan()
    {
        if (m_Broad != null && m_Broad.m_goShou != null)
        {
            if(GameMain.m_sGameMain.m_Me.GetLevel() >= DanGuardCoverManager.Get().m_danGuardData.activeLevel 
                && (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes>0 ||
                (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == 0 && GameMain.m_sGameMain.m_Me.m_Data.m_danStageState != 0)))
            {
                m_Broad.m_goShou.SetActiveRecursively(false);
            }
            else
            {
                m_Broad.m_goShou.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// 每次地图变化和竞技名了变化的时候都会调用这个方法设置竞技按钮
    /// </summary>
    private void CheckJingJi()
    {
        // Only the disabled case is handled here; when athletics is enabled, the button keeps
        // whatever state it already has.
        if (!AthleticsHonourManager.AthleticsEnable())
        {
            SetJingJiBut(false, 0);
        }
    }

    /// <summary>
    /// guid is passed through to the board together with the visibility flag; CheckJingJi passes 0
    /// when hiding.
    /// </summary>
    public void SetJingJiBut(bool IsShow, long guid)
    {
        if (m_Broad != null)
        {
            m_Broad.SetJingJi(IsShow, guid);
        }
    }

    public void ChangeGuaJiState(bool IsGuaJiZhong)
    {
        if (m_Broad != null)
        {
            m_Broad.ChangeGuaJiState(IsGuaJiZhong);
        }
    }

    /// <summary>
    /// 设置同伴头像的开启
    /// </summary>
    public void ShowPartnerHead()
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            // Partner heads belong to these six map types; any other map hides both the partner
            // and the battle order button.
            if (
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK
            )
            {
                // On a first dispatch the reveal is delayed: Stop then Start restarts the
                // 3.6-second wait even if a wait was already running, and Update then performs the
                // same show and battle order steps.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch == 1)
                {
                    m_Timer.Stop();
                    m_Timer.Start();
                }
                else
                {
                    m_Broad.m_Partner.Show(true, GameMain.m_sGameMain.m_CurMapType);
                    //战令按钮的隐藏
                    if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                        GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
                    {
                        m_Broad.SetBattleOrderbut(false);
                    }
                    else
                    {
                        m_Broad.SetBattleOrderbut(true);
                    }
                }
            }
            else
            {
                m_Broad.m_Partner.Show(false, GameMain.m_sGameMain.m_CurMapType);
                m_Broad.SetBattleOrderbut(false);
            }
        }
    }

    /// <summary>
    /// 功能区域的4个按钮的开启
    /// </summary>
    private void BottomButs()
    {
        if (m_Broad != null)
        {
            // The static MainBroad.s_bBeginHide is set alongside the function area, false when it
            // is shown in scene 1001 or SHARE and true otherwise.
            if (GameMain.m_sGameMain.m_CurSceneID == 1001 || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                MainBroad.s_bBeginHide = false;
                m_Broad.SetFunctionArea(true);
            }
            else
            {
                MainBroad.s_bBeginHide = true;
                m_Broad.SetFunctionArea(false);
            }
        }
    }

    public void HideBottomButs()
    {
        if (m_Broad != null)
        {
            m_Broad.ImmediateHideButs();
        }

    }

    public void SetPartnerDied(Int64 PartnerGuid)
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.SetDied(PartnerGuid);
        }
    }

    public void SetPartnerRelive(Int64 PartnerGuid)
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.SetRelive(PartnerGuid);
        }
    }

    public void ResetPartner()
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.Reset();
        }
    }

    /// <summary>
    /// 设置在线奖励的开启
    /// </summary>
    public void SetOnlineBut()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("zaixianjianglikaiqi"));
            // The online reward button depends only on the level read from global text, not on the
            // map.
            if (GameMain.m_sGameMain.m_Me.GetLevel() < level)
            {
                m_Broad.SetOnlineBut(false);
            }
            else
            {
                m_Broad.SetOnlineBut(true);
            }
        }
    }

    /// <summary>
    /// 地图跳线按钮的开启
    /// </summary>
    private void SetMapTiaoXian()
    {
        if (m_Broad != null)
        {
            // Only SHARE passes, because a SHARE map type already differs from DANHOUSE.
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_DANHOUSE &&
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                m_Broad.SetMapTiaoXian(true);
            }
            else
            {
                m_Broad.SetMapTiaoXian(false);
            }
        }
    }

    /// <summary>
    /// 轮回试炼的按钮的开启
    /// </summary>
    public void SetLunButs()
    {
        if (m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
            {
                // Invite count 2 shows both buttons, 1 shows only m_goLun1, and any other count
                // (0, or more than 2) hides both.
                if (LunHuiShiLianInviteManager.Get().m_Data.m_InviteList.Count == 2)
                {
                    m_Broad.m_goLun1.SetActiveRecursively(true);
                    m_Broad.m_goLun2.SetActiveRecursively(true);
                }
                else if (LunHuiShiLianInviteManager.Get().m_Data.m_InviteList.Count == 1)
                {
                    m_Broad.m_goLun1.SetActiveRecursively(true);
                    m_Broad.m_goLun2.SetActiveRecursively(false);
                }
                else
                {
                    m_Broad.m_goLun1.SetActiveRecursively(false);
                    m_Broad.m_goLun2.SetActiveRecursively(false);
                }
            }
            else
            {
                m_Broad.m_goLun1.SetActiveRecursively(false);
                m_Broad.m_goLun2.SetActiveRecursively(false);
            }
        }
    }

    public void SetYouBut()
    {
        if (m_Broad != null)
        {
            // m_goYou shows whenever at least one friend request is pending, on every map.
            if (FriendManager.Get().frdData.requestList.Count > 0)
            {
                m_Broad.m_goYou.SetActiveRecursively(true);
            }
            else
            {
                m_Broad.m_goYou.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Holds the count for the deferred _SetMailNotice; the callback reads it when it runs, so it
    /// applies the latest stored count, not necessarily the one passed with its own call.
    /// </summary>
    int mailNoticeCount;

    public void SetEmailNotice(int count)
    {
        mailNoticeCount = count;
        // The update is deferred through LoadCommond rather than applied directly, so it does not
        // depend on m_Broad being present at call time.
        new LoadCommond(this._SetMailNotice);
    }

    /// <summary>
    /// Returns false while the board is absent and true once the stored count has been applied.
    /// </summary>
    bool _SetMailNotice()
    { 
        if(m_Broad == null)
        {
            return false;
        }
        m_Broad.SetEmailNotice(mailNoticeCount);
        return true;
    }

    public void SetOnlineTime(int TimeSpan)
    {
        if (m_Broad != null)
        {
            m_Broad.SetOnlineTime(TimeSpan);
        }
    }

    public override void Update()
    {
        // The countdown advances on every Update call, independently of the partner timer below.
        UpdateMainSceneOnlineAwState();

        // This completes the delayed reveal started in ShowPartnerHead; the timer is stopped
        // first, so the branch does not repeat until ShowPartnerHead starts it again.
        if (m_Timer.TimePass(3.6f))
        {
            m_Timer.Stop();
            if (m_Broad != null && m_Broad.m_Partner != null)
            {
                m_Broad.m_Partner.Show(true, GameMain.m_sGameMain.m_CurMapType);
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
                {
                    m_Broad.SetBattleOrderbut(false);
                }
                else
                {
                    m_Broad.SetBattleOrderbut(true);
                }
            }
        }
    }


    public byte m_OnLineAwardState = 1;
    public byte m_OnLineAwardRemainNum = 8;
    /// <summary>
    /// -1 means no one-second interval has started; any other value is the realtime at which the
    /// current second began.
    /// </summary>
    public float startTime = -1;
    /// <summary>
    /// Seconds left on the online reward, pushed to the board on each UpdateMainSceneOnlineAwState
    /// call.
    /// </summary>
    public int remainTime;

    public void UpdateMainSceneOnlineAwState()
    {
        // The board is given the value before the decrement, so the display trails the count by
        // one call.
        SetOnlineTime(this.remainTime);
        if (this.remainTime > 0)
        {
            // For example, with remainTime 5, the first call stores startTime 100.0; a call at
            // 101.02 sets remainTime to 4 and startTime to 101.02.
            if (startTime == -1)
            {
                startTime = Time.realtimeSinceStartup;
            }
            // At most one second is subtracted per call, and startTime moves to the current time,
            // so any overshoot past the full second is not carried over.
            if (Time.realtimeSinceStartup - startTime >= 1)
            {
                remainTime = remainTime - 1;
                startTime = Time.realtimeSinceStartup;
            }

        }
        else
        {
            // Resetting to -1 lets a later positive remainTime start a fresh interval instead of
            // measuring from an old timestamp.
            startTime = -1;
        }
    }

    public bool m_LastOnLineAward = false;

    /// 是否启动按钮动画
    public void SetActivityBtn(bool show)
    {
        if (m_Broad != null)
        {
            m_Broad.SetActivityBtn(show);
        }
    }

    public void SetChongzhiSprite()
    {
        if (m_Broad != null)
        {
            m_Broad.SetChongzhiSprite();
        }
    }

    public void SetQianDaoEffect()
    {
        if (m_Broad != null)
        {
            // The sign-in button itself is shown only in scene 1001 or a SHARE map, and only when
            // ModuleCell.IsNeed reports the QIANDAO module.
            if (
                GameMain.m_sGameMain.m_CurSceneID == 1001 || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                if (ModuleCell.IsNeed((int)EM_MODULES.MODULE_QIANDAO))
                {
                    m_Broad.SetQianDao(true);
                }
                else
                {
                    m_Broad.SetQianDao(false);
                }
            }
            else
            {
                m_Broad.SetQianDao(false);
            }

            // The effect follows EverydayQianDaoManager regardless of map, so it is requested even
            // when the button was just hidden.
            if (EverydayQianDaoManager.Get().IsCanSignOrGetAwrad())
            {
                SetQianDaoEffect(true);
            }
            else
            {
                SetQianDaoEffect(false);
            }


        }
    }

    /// <summary>
    /// Read by _SetQianDaoEffect when it runs, so the most recent SetQianDaoEffect(bool) value is
    /// the one applied.
    /// </summary>
    bool qianDaoVisible;

    public void SetQianDaoEffect(bool isShow)
    {
        qianDaoVisible = isShow;
        new LoadCommond(this._SetQianDaoEffect);
    }

    /// <summary>
    /// Returns false while the board is absent and true once the stored visibility has been
    /// applied.
    /// </summary>
    bool _SetQianDaoEffect()
    {
        if (m_Broad == null)
        {
            return false;
        }
        m_Broad.SetQianDaoEffect(qianDaoVisible);
        return true;
    }

    //开启功能按钮
    public void OpenModuleBut(int condition)
    {
        if (m_Broad != null)
        {
            m_Broad.OpenModuleBut(condition);
        }
    }

    //通过新手ID获取
    public EM_MODULES GetModuleByNewComerID(int condition)
    {
        if (m_Broad != null)
        {
            return m_Broad.GetModuleByNewComerID(condition);
        }

        // Without a board, no module can be resolved, so MODULE_NONE is returned.
        return EM_MODULES.MODULE_NONE;
    }

    //该按钮是否已经开启
    public bool FunctionButtonIsOpen(EM_MODULES module)
    {
        if (m_Broad != null)
        {
            return m_Broad.FunctionButtonIsOpen(module);
        }
        // Without a board, every module reports as not open.
        return false;
    }

    /// <summary>
    /// 判定头顶图标，界面跳转内联调用（未开启功能，已开启功能）
    /// </summary>
    /// <param name="mou"></param>
    public void FirstOpen(EM_MODULES mou)
    {
        if (m_Broad != null)
        {
            m_Broad.FirstOpen(mou);
        }
    }

    public void OpenBut(bool isFirst)
    {
        if (m_Broad != null)
        {
            m_Broad.OpenBut(isFirst);
        }
        // These two run even when the board is absent, because each one checks m_Broad itself;
        // they re-evaluate buttons whose state may change after modules open.
        SetHuoDong();
        SetDazuoBut();
    }

    /// <summary>
    /// Set by TanHaoActivityOpen before the board check, so it is recorded even when no board
    /// exists.
    /// </summary>
    public EM_ACTIVITYOPEN m_eActivity;

    /// <summary>
    /// 设置天界和魔族护卫按钮
    /// </summary>
    void SetSkyAndHellBtn()
    {
        if (m_Broad != null && m_Broad.m_goTask != null)
        {
            // In these seven map types the three buttons are scaled to zero rather than
            // deactivated, so their active state from SetSky and SetDan is kept and scale one
            // restores them in other maps.
            if (
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || 
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND || 
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||  
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
               GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR
                )
            {
                m_Broad.m_goHell.transform.localScale = Vector3.zero;
                m_Broad.m_goSky.transform.localScale = Vector3.zero;
                m_Broad.m_goShou.transform.localScale = Vector3.zero;
            }
            else
            {
                m_Broad.m_goHell.transform.localScale = Vector3.one;
                m_Broad.m_goSky.transform.localScale = Vector3.one;
                m_Broad.m_goShou.transform.localScale = Vector3.one;
            }
        }
    }

    public void SetBatiBtn()
    {
        if (m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
            {
                bool isShow = true;
                // The buff ID comes from globalconf "batijinengID"; the button appears in SKY maps
                // only while the player lacks that buff.
                int id = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("batijinengID", "Value"));
                // The linear scan stops at the first match; for example, with id 3005 and buffs
                // [12, 3005], isShow becomes false and the button is hidden.
                for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_BuffDataList.Count; ++i)
                {
                    if (GameMain.m_sGameMain.m_Me.m_BuffDataList[i].m_iBuffID == id)
                    {
                        isShow = false;
                        break;
                    }
                }
                m_Broad.SetBati(isShow);
            }
            else
            {
                m_Broad.SetBati(false);
            }
        }
    }

    /// <summary>
    /// 加冒泡标题
    /// </summary>
    /// <param name="type"></param>
    /// <param name="TextID"></param>
    public void BubbleTitle(EM_MODULES type, int TextID)
    {
        if (m_Broad != null)
        {
            // TextID is resolved to text through GetDicText before it reaches the board, and the
            // module enum is passed as its int value.
            m_Broad.BubbleTitle((int)type, GameUI.Get().GetDicText(TextID));
        }
    }

    /// <summary>
    /// 加感叹号，豪礼活动开服前2天还未充值时显示感叹号
    /// </summary>
    /// <param name="type"></param>
    /// <param name="openActivity"></param>
    public void TanHaoActivityOpen(EM_MODULES type, EM_ACTIVITYOPEN openActivity)
    {
        // The activity is stored on the manager first, and only the module's int value reaches the
        // board.
        m_eActivity = openActivity;
        if (m_Broad != null)
        {
            m_Broad.TanHaoActivityOpen((int)type);
        }
    }

    /// <summary>
    /// 取消感叹号
    /// </summary>
    /// <param name="type"></param>
    public void TanHaoActivityClose(EM_MODULES type)
    {
        if (m_Broad != null)
        {
            m_Broad.TanHaoActivityClose((int)type);
        }
    }


    public void SetShortcutUI()
    {
        // This depends on ShortcutManager's board, not on m_Broad, so it works even when the HUD
        // board is absent.
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            // In SHARE, OFFLINEBATTLEGROUND or scene 1001 the shortcut bar is hidden by disabling
            // its UIPanel and scaling it to zero; elsewhere both are restored.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurSceneID == 1001 || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            {
                ShortcutManager.Get().m_shortcutBroad.GetComponent<UIPanel>().enabled = false;
                ShortcutManager.Get().m_shortcutBroad.transform.localScale = Vector3.zero;
            }
            else
            {
                ShortcutManager.Get().m_shortcutBroad.GetComponent<UIPanel>().enabled = true;
                ShortcutManager.Get().m_shortcutBroad.transform.localScale = Vector3.one;
            }
        }
    }
    
    public void SetSkyState()
    {
        // The sky state display is shown only in SKY maps and does not depend on m_Broad.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            SkyStateManager.Get().Show(true);
        }
        else
        {
            SkyStateManager.Get().Show(false);
        }
    }

    public void UpdateFunctionAreaSort()
    {
        if (m_Broad != null)
        {
            m_Broad.UpdateFunctionAreaSort();
        }
    }

    public void SetNewFunctionButPos(ModuleCell newFunction)
    {
        if (m_Broad != null)
        {
            m_Broad.SetNewFunctionButPos(newFunction);
        }
    }

    /// <summary>
    /// Builds a child label under obj at local position (x, y, -3), scaled (size, size, 1); e.g.
    /// size 20 gives scale (20, 20, 1). The text comes from the dictionary entry id, with a black
    /// 1-by-1 outline.
    /// </summary>
    public UILabel CretaLabel(string str,float x,float y,GameObject obj,int id,int size)
    {
        GameObject go = new GameObject(str);
        go.transform.parent = obj.transform;
        go.transform.localPosition = new Vector3(x, y, -3);
        // AddComponent then GetComponent returns the same UILabel, which is then set up with the
        // game font.
        go.AddComponent<UILabel>();
        go.transform.localScale = new Vector3(size, size, 1);
        UILabel label = go.GetComponent<UILabel>();
        label.SetLabel(GameUI.Get().m_MyFont);
        label.text = GameUI.Get().GetDicText(id);
        label.effectStyle = UILabel.Effect.Outline;
        Color c = Color.black;
        label.effectColor = c;
        Vector2 v = new Vector2(1, 1);
        label.effectDistance = v;

        return label;
    }

    /// <summary>
    /// Applies the same black 1-by-1 outline that CretaLabel gives its labels, to an existing
    /// label.
    /// </summary>
    public void SetBlackSide(UILabel label)
    {
        Color c = Color.black;
        Vector2 v = new Vector2(1, 1);
        label.effectColor = c;
        label.effectDistance = v;
        label.effectStyle = UILabel.Effect.Outline;
    }
}
