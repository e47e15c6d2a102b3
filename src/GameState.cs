using UnityEngine;
using StepData;


/// <summary>
/// Base class for the client states; each one writes its own value into m_Game.m_State on entry and
/// on every tick.
/// </summary>
public class GameState : StateBase
{
    public GameMain m_Game;
}

//游戏循环
public class GameState_Run : GameState
{
    public GameState_Run(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int) GAME_STATE.GAME_STATE_APPRUN;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_APPRUN;
        GameUI.Get().DrawUI();
    }

    /// <summary>
    /// Asks for a change to the state it is already in each tick.
    /// </summary>
    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_APPRUN;

        m_Game.m_StateMac.ChangeState((int) GAME_STATE.GAME_STATE_APPRUN);
    }
}

//游戏初始化
public class GameState_Init : GameState
{
    public GameState_Init(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int) GAME_STATE.GAME_STATE_INIT;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_INIT;
        GameUI.Get().DrawUI();
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_INIT;
    }
}

//游戏开始
public class GameState_Start : GameState
{
    public GameState_Start(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int) GAME_STATE.GAME_STATE_START;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_START;
        m_Game.GetAccount();
        GameUI.Get().DrawUI();
        // Returning to the start state clears session data held by the current player object.
        GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Clear();
        GameMain.m_sGameMain.m_Me.m_bFenShenInited = false;
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_START;
    }
}

//切换场景
public class GameState_Change_Scene : GameState
{
    public GameState_Change_Scene(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int) GAME_STATE.GAME_STATE_CSCENE;
    }

    /// <summary>
    /// The player is placed before SetEnterScene switches the Cur* scene fields over.
    /// </summary>
    public override void EnterState()
    {
        GameUI.Get().DrawUI();
        m_Game.m_State = GAME_STATE.GAME_STATE_CSCENE;

        m_Game.m_Me.SetPosition(m_Game.m_StartPositin);
        m_Game.m_Me.SetDirection(new Vector3(0, m_Game.m_StartDir, 0));
        if (m_Game.m_Me.m_DrawObj != null)
        {
            m_Game.m_Me.m_DrawObj.UpdatePos();
            m_Game.m_Me.m_DrawObj.UpdateDirection();
        }

        m_Game.SetEnterScene();
        GameInitManager.Get().Show(true);
        StickManager.Get().Show(false);
    }

    /// <summary>
    /// Stays in this state until the scene has loaded and a socket exists, then sets up the engine
    /// camera and enters the game state.
    /// </summary>
    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_CSCENE;
        if (!m_Game.LoadSceneOK())
        {
            return;
        }

        if (Net.Get().m_Socket == null)
        {
            return;
        }
        EEngine.Get().InitSettings();
        EEngine.Get().GetCamera().Find();
        m_Game.m_StateMac.ChangeState((int) GAME_STATE.GAME_STATE_GAME);
    }
}


public class GameState_Game : GameState
{
    ETimer timer,
        timer1;
    public GameState_Game(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int) GAME_STATE.GAME_STATE_GAME;
        timer = new ETimer();
        timer1 = new ETimer();
    }
    
    /// <summary>
    /// Load command callback; returning true after 0.1 s ends it, showing the announcement only if
    /// content exists.
    /// </summary>
    bool delayShowAnnouce()
    {
        if (timer.TimePass(0.1f))
        {
            if (AnouncementBoardManager.content != null)
            {
                AnouncementBoardManager.Get().Show(true);
            }
            timer.Stop();
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Fires once after 3 s so the attack power calculation begins after entry.
    /// </summary>
    bool delayCalAttackPower()
    {
        if (timer1.TimePass(3.0f))
        {
            AttackPowerChangeManager.Get().m_Data.beginCalculate = true;
            AttackPowerChangeManager.Get().AttackPowerChange();
            timer1.Stop();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Per state instance, so the welcome tip and the event-time request happen only on the first
    /// entry into the game state.
    /// </summary>
    bool welcomeShowed = false;
    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_GAME;
        GameUI.Get().DrawUI();
        GameInitManager.Get().Show(false);
        GameUI.Get().OnEnterGameScene();

        if(!welcomeShowed)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10081), 2);
            welcomeShowed = true;
            var req = new RecvHellHuoDongTimeMsg();
            req.Send();
        }
        GameUI.Get().ShowIndicator(false);

        // Timers restart on each entry, so the delayed actions run again after every scene change.
        timer.Reset();
        timer.Start();
        
        timer1.Reset();
        timer1.Start();

       
        new LoadCommond(new LoadFunc(delayShowAnnouce));
        new LoadCommond(new LoadFunc(delayCalAttackPower));
        
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            ChallengeSingleManager.Get().ResetCnt();
        }
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            // On listed battle-type maps, the first arrangement triggers the recruit action and
            // battle start instead of the queued next-scene commands.
            if (GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch == (int) ARRANGE_FIRST_TIME.YES &&
                GameMain.m_sGameMain.m_Me.m_Data.IsArrange())
            {
                new ObjActionCommond_ZhaoBing(GameMain.m_sGameMain.m_Me);
                MainBroad.BattleBegin();
            }
            else
            {
                NextSceneCommondManager.Get().Excute();
            }
        }
        else
        {
            NextSceneCommondManager.Get().Excute();
        }
        EDrawObjManager.Get().InitPosition();

        // Tells the server this role has finished loading the scene.
        SendLoadOkSceneMsg msg = new SendLoadOkSceneMsg();
        msg.m_i64RoleID = m_Game.m_Me.GetGUID();
        msg.Send();
        ItemManegerEx.Get().clear();
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_GAME;
        ObjManager.Get().Tick();
    }
    
    /// <summary>
    /// Leaving the game state always clears the current scene's objects.
    /// </summary>
    public override void LeaveState()
    {
        m_Game.LeaveScene();
    }
}
