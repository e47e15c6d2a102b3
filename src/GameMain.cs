/*
 * Central game controller kept as a static singleton: it registers the game states, starts the
 * manager singletons and drives them from Tick every frame. Scene travel has two steps:
 * SetGoToScene writes the destination into the m_Next* fields and switches to the scene-change
 * state, whose entry calls SetEnterScene to copy them into the m_Cur* fields. RequestChangeScene
 * and SendChangeSenceMsg handle the player's own requests. They ask for confirmation on the home
 * map, and they show a download board for scenes outside packedLevelId until the DownloadComplete
 * flag is set. PreInit must run before Tick, because it creates the state machine that Tick runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class GameMain
{
    public GAME_STATE m_State;
    public StateMachine m_StateMac; 
    public int m_CurSceneID; 
    public int m_NextSceneID;  
    /// <summary>
    /// Set in the constructor, so the most recently constructed GameMain is the one other code
    /// reaches through this field.
    /// </summary>
    public static GameMain m_sGameMain; 
    public ObjMe m_Me;
    public Dictionary<string, int> m_LayerDic;
    /// <summary>
    /// Created by the first CreateSelectedCircle call and then reused by moving it to each new
    /// target.
    /// </summary>
    public ObjEffect_JiaoDiGuangQuan m_SelectedCircle = null;
    public float m_StartDir;
    public BP_MAP_TYPE m_CurMapType;  
    public BP_PVP_TYPE m_CurPVPType;
    public BP_MAP_TYPE m_NextMapType;  
    public BP_PVP_TYPE m_NextPVPType;
    public int m_CurReliveTime;
    public int m_NextReliveTime;
    public BP_AREA_TYPE m_CurAreaType;
    public BP_AREA_TYPE m_NextAreaType;
    public int m_iCurEnteringMapId = 0;
    public int m_iCurLineId = 0;
    public int m_iNextLineId = 0;
    public ObjMonster m_Transport = null;
    public byte m_CurMode;
    public byte m_NextMode;
    /// <summary>
    /// Keyed by scene ID and filled from the constructor by readStaticCamraData.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, StaticCameraPosData> StaticCameraDataDictionary;
    /// <summary>
    /// Set once the newcomer guide step in CreateSelectedCircle has fired and never reset, so that
    /// step runs at most once per GameMain instance.
    /// </summary>
    private bool m_bIsGuided = false;
    
    public GameMain()
    {
        m_sGameMain = this;
        StaticCameraDataDictionary = new System.Collections.Generic.Dictionary <int, StaticCameraPosData>();
        readStaticCamraData();
    }

	/// <summary>
	/// While true, GetAccount returns without calling out to the hosting page.
	/// </summary>
	public static bool ms_isShowLogin = true;
    /// <summary>
    /// Creates the state machine, registers one state object per GAME_STATE value, enters APPRUN
    /// and then registers the network message handlers.
    /// </summary>
    public void PreInit()
    {
        m_State = GAME_STATE.GAME_STATE_APPRUN;
        Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.High;
		QualitySettings.currentLevel = QualityLevel.Simple;
		QualitySettings.pixelLightCount = 0;
        m_StateMac = new StateMachine();

        GameState state;
        state = new GameState_Run(this);
        m_StateMac.RegState(state);

        state = new GameState_Init(this);
        m_StateMac.RegState(state);

        state = new GameState_Start(this);
        m_StateMac.RegState(state);

        state = new GameState_Change_Scene(this);
        m_StateMac.RegState(state);

        state = new GameState_Game(this);
        m_StateMac.RegState(state);

        // m_State was set to APPRUN above, so this enters GameState_Run.
        m_StateMac.ChangeState((int)m_State);

        NetMsg.Get().RegMsg();
    }

    /// <summary>
    /// Starts the engine and the manager singletons, fills the layer-name table and finally creates
    /// the player object.
    /// </summary>
    public void Init()
    {
        EEngine.Get().Init();

        CommondManager.Get().Init();
        TimerManager.Get().Init();
        ObjManager.Get().Init();
        PriorityManager.Get().Init();
        CDManager.Get().Init();
        ResManager.Get().Init();

        ObjEffect.RegObjEffect();

        m_LayerDic = new Dictionary<string, int>();
        m_LayerDic.Add("ProjectEffect", 8);
        m_LayerDic.Add("Ground", 9);
        m_LayerDic.Add("Player", 10);

        CreateMe();
    }

    public string m_CurrentSceneName = String.Empty;
    public string m_NextSceneName = String.Empty;
    public string m_CurSceneChineseName = String.Empty;
    public string m_NextSceneChineseName = String.Empty;
    /// <summary>
    /// Width and depth of the current map; SetGoToScene overwrites x and z from the server's width
    /// and height.
    /// </summary>
    public Vector3 m_SceneSize = new Vector3(64, 0, 64);
    public List<DataGeneral> m_dataEnemyPartnerTemp = new List<DataGeneral>();
    public List<DataGeneral> m_dataEnemyPartner = new List<DataGeneral>();

    public void ConnectServer(string ip, string port)
    {
        Net.Get().ConnectServer(ip, port, CONNECT_TYPE.GAMESERVER);
    }
    
    //获取账号信息
    public void GetAccount()
    {
		// When ms_isShowLogin is false, Application.ExternalCall asks the hosting web page to run
		// its GetInfo function.
		if(ms_isShowLogin)
		{
			return;
		}
        UnityEngine.Application.ExternalCall("GetInfo");
    }

    public BP_MAP_TYPE GetMapType()
    {
        return m_CurMapType;
    }

    /// <summary>
    /// Connects to the given game server and immediately sends a login message for the account.
    /// </summary>
    public void SetAccount(string Ac, string Ip, string Port)
    {
        ConnectServer(Ip, Port);

        LoginMsg msg = new LoginMsg();
        msg.account = Ac;
        msg.pwd = "1";
        msg.Send();
    }

    /// <summary>
    /// Runs once per frame in a fixed order: commands and timers, input and auto-play, network, the
    /// state machine, engine, UI, cooldowns and draggable windows.
    /// </summary>
    public void Tick()
    {
        CommondManager.Get().Tick();
        TimerManager.Get().Tick();

        GameInput.Get().Tick();
        GuajiManager.Get().Tick();


        Net.Get().Tick();

        m_StateMac.Run();

        EEngine.Get().Tick();

        GameUI.Get().Update();

        CDManager.Get().Tick();

        DragWinManager.Get().Tick();
    }

    public void FixedTick()
    {
    }

    public void UIRender()
    {

    }

    public Vector3 m_StartPositin = Vector3.zero;
    /// <summary>
    /// Records the destination in the m_Next* fields, then switches to the scene-change state,
    /// which applies them. The start position is shifted by half the map size, and y is left
    /// unchanged. For example, width 64 and pos.x 40 give m_StartPositin.x = 40 - 0.5 * 64 = 8.
    /// </summary>
    public void SetGoToScene(int sceneID, string name,string chineseName, Vector3 pos, float angle, int mapType, int pvpType,int reliveTime, int width, int height,int areaType, int lineId, byte mode )
    {
        m_NextSceneName = name;
        m_NextSceneChineseName = chineseName;
        m_NextSceneID = sceneID;
        m_NextMapType = (BP_MAP_TYPE)mapType;
        m_NextPVPType = (BP_PVP_TYPE)pvpType;
        m_NextReliveTime = reliveTime;
        
        m_iNextLineId = lineId;

        m_NextAreaType = (BP_AREA_TYPE)areaType;
        m_NextMode = (byte)mode;
        m_SceneSize.x = (float)width;
        m_SceneSize.z = (float)height;
        m_StartPositin.x = pos.x - 0.5f * m_SceneSize.x;
        m_StartPositin.z = pos.z - 0.5f * m_SceneSize.z;
        m_StartDir = angle;
        // Entering GAME_STATE_CSCENE calls SetEnterScene, so every m_Next* value must already be
        // set when this runs.
        ChangeState(GAME_STATE.GAME_STATE_CSCENE);  
        // Sent on every scene change while the stored DownloadComplete flag is 1.
        if (PlayerPrefs.GetInt("DownloadComplete", 0) == 1)
        {
            SendNM_DOWNLOAD_APP_FINISH req = new SendNM_DOWNLOAD_APP_FINISH();
            req.Send();
        }
    }

    /// <summary>
    /// id is stored before any check so the Exits callback of the confirmation popup can send it
    /// later. The player stops moving even when the request is refused.
    /// </summary>
    public void RequestChangeScene(int id,bool judgefight = true)
    {
		this.id = id;
        m_Me.StopMoving();
	    // With judgefight set, a player who may not leave the map gets a flowing screen message
	    // instead; on sky maps this check is skipped.
	    if(judgefight && !m_Me.CanLeaveMap() && m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SKY)
	    {
		    ScreenFlowWordMgr.Get().Add(10077);
		    return;
	    }
        // Requesting the scene that is already current does nothing.
        if (id == m_sGameMain.m_CurSceneID)
        {
            return;
        }

        // Leaving the home map first asks for confirmation: the second button calls Exits, which
        // sends the stored id, and the first calls CancelExit.
        if (m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            Deploy deploy = new Deploy();
            deploy.m_bIsFoibidOtherOperate = true;
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_Function1 = CancelExit;
            deploy.m_Function2 = Exits;
            deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078);
            deploy.m_sLeftNotice = GameUI.Get().GetDicText(10510);
            Popbox2Manager.Get().Show(deploy, true);
        }
        else
        {
            SendChangeSenceMsg(id);
        }
    }
    
    /// <summary>
    /// Offers to turn off scene and attack effects and to hide other players, but only while at
    /// least one of them is still on; otherwise no popup appears.
    /// </summary>
    public void ChangeSystemSettings()
    {
        if (SystemSettingBoardManager.playSceneEffect ||
            SystemSettingBoardManager.playAttackEffect ||
            !SystemSettingBoardManager.hideOther)
        {
            Deploy deploy = new Deploy();
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_Function1 = CancelExit;
            deploy.m_Function2 = CloseSystemEffects;
            deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
            deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
            deploy.m_sLeftNotice = GameUI.Get().GetDicText(10490);
            Popbox2Manager.Get().Show(deploy, true);
        }
    }

    /// <summary>
    /// Scene IDs that SendChangeSenceMsg lets through before the DownloadComplete flag is set.
    /// </summary>
    public int[] packedLevelId = new int[]{
        1001,
        9101,9102,
        1003,
        9204,9206,9205,9105,9106,9107,9108,9210,9003,9005,9006,9007,8088,8090,8100,9117,9112,9111,9115,9113,9114,9109,9110,
        1101,9103,9104,9201,9202,9203,
        7001,7002,7003,9007,9008,9310,9301,9319
    };
    /// <summary>
    /// Linear scan that returns true on the first match.
    /// </summary>
    public bool isPackedLevel(int id)
    {
        for (int i = 0; i < packedLevelId.Length; i++)
        {
            if (id == packedLevelId[i])
                return true;
        }
        return false;
    }
    
    public void SendChangeSenceMsg(int id)
    {
        // For a scene outside packedLevelId before the download finishes, the download board opens
        // in its in-game mode and no message is sent.
        if (!isPackedLevel(id) && PlayerPrefs.GetInt("DownloadComplete", 0) == 0)
        {
            DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
            DownloadGameLevelDataBoardManager.Get().Show(true);
            return;
        }
        SendChangeSceneMsg msg = new SendChangeSceneMsg();
        // The mode chosen in MapTipsManager goes with this request and is reset to 0 at the end,
        // so it applies to a single request.
        msg.m_Mode = (byte)MapTipsManager.Get().m_CurMode;
        // IDs below 8100 go as instance IDs under scene 8100, for example 1001 gives scene 8100,
        // instance 1001. 8100 itself is sent as scene 0, instance 0. 9001, 9002 to 9099 and IDs
        // above 9100 go as the scene ID with instance 0. IDs 8101 to 9000 and exactly 9100 match
        // no branch and send nothing.
        if (id < 8100)
        {
            msg.m_SceneID = 8100;
            msg.m_InstanceID = id;
            msg.Send();
        }
        else if (id == 8100)
        {
            msg.m_SceneID = 0;
            msg.m_InstanceID = 0;
            msg.Send();
        }
        else if (id == 9001)
        {
            msg.m_SceneID = id;
            msg.m_InstanceID = 0;
            msg.Send();
        }
        else if (id > 9001 && id < 9100)
        {
            msg.m_SceneID = id;
            msg.m_InstanceID = 0;
            msg.Send();
        }
        else if (id > 9100)
        {
            msg.m_SceneID = id;
            msg.m_InstanceID = 0;
            msg.Send();
        }

        MapTipsManager.Get().m_CurMode = 0;
    }
    /// <summary>
    /// Scene ID saved by RequestChangeScene for the Exits callback.
    /// </summary>
    int id;
	 void Exits(bool s)
    {
		SendChangeSenceMsg(id);
    }
    

    /// <summary>
    /// Cancel handler shared by both popups; it only hides the popup.
    /// </summary>
    void CancelExit(bool fa)
    {
        Popbox2Manager.Get().Show(false);
    }
    
    /// <summary>
    /// Confirm handler for ChangeSystemSettings; hideOtherPlayer is called only when other players
    /// are not hidden yet.
    /// </summary>
    void CloseSystemEffects(bool s)
    {
        SystemSettingBoardManager.Get().sceneEffect(false);
        SystemSettingBoardManager.Get().attackEffect(false);
        if (!SystemSettingBoardManager.hideOther)
        {
            SystemSettingBoardManager.Get().hideOtherPlayer(null);
        }
        // Show(true) is called again only when the settings board exists and is active.
        if (SystemSettingBoardManager.Get().m_Board != null && SystemSettingBoardManager.Get().m_Board.gameObject.active)
        {
            SystemSettingBoardManager.Get().Show(true);
        }
    }

    /// <summary>
    /// Does nothing when the task has no track section.
    /// </summary>
    public void TaskChangeScene(int taskId)
    {
        TaskTrackSection trackSec = ZhuizongManager.Get().GetTaskTrackSection(taskId);
        if (trackSec != null)
        {
            MapManager.Get().TaskMapEffect(trackSec);
        }
    }

    public void QueryValidMap(int areaType)
    {
        int type = areaType;
        QueryValidMapListMsg msg = new QueryValidMapListMsg();
        msg.m_AreaType = type;
        msg.Send();
    }
    
    /// <summary>
    /// Clears input, objects, pending path-finding and damage-display commands, and the player's
    /// links to the old scene. Resetting m_bOnGround makes LoadSceneOK report not loaded until the
    /// player's draw object is on the ground again.
    /// </summary>
    public void LeaveScene()
    {
        GameInput.Get().Clear();
        ObjManager.Get().Clear();
        CommondManager.Get().Clear(COMMOND_TYPE.PATH_FIND);
        CommondManager.Get().Clear(COMMOND_TYPE.DAMAGE_DISPLAY);
        m_Me.StopToIdle();
        GameUI.Get().OnLeaveScene();
        m_Transport = null;
        if (m_Me.m_DrawObj != null)
        {
            m_Me.m_DrawObj.m_bOnGround = false;
        }
        m_Me.m_FenShen = null;
        m_Me.m_Target = null;
    }

    /// <summary>
    /// Copies each m_Next* field set by SetGoToScene into its m_Cur* field and tells the engine
    /// scene which scene to enter. The offline battleground test runs before the copy, so it checks
    /// the map being left, and only the flag assignment depends on it.
    /// </summary>
    public void SetEnterScene()
    {
        if (m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            AthleticsHonourManager.Get().m_IsShowScene = true;
            m_CurrentSceneName = m_NextSceneName;
            m_CurSceneChineseName = m_NextSceneChineseName;
            m_CurSceneID = m_NextSceneID;
            m_CurMapType = m_NextMapType;
            m_CurPVPType = m_NextPVPType;
            m_CurReliveTime = m_NextReliveTime;
            m_CurAreaType = m_NextAreaType;
            m_iCurLineId = m_iNextLineId;
            m_CurMode = m_NextMode;
            EEngine.Get().GetScene().SetEnterScene(m_CurrentSceneName);

    }

    /// <summary>
    /// Once a scene ID is set, loading is not finished while the player's draw object exists but is
    /// off the ground; otherwise the engine scene decides. After ChangeAccount sets the ID to 0,
    /// the ground check is skipped.
    /// </summary>
    public bool LoadSceneOK()
    {
        if ((m_CurSceneID != 0)
            && (m_Me != null)
            && (m_Me.m_DrawObj != null)
            && (!m_Me.m_DrawObj.m_bOnGround)
            )
        {
            return false;
        }
        return EEngine.Get().GetScene().LoadOK();
    }

    /// <summary>
    /// Returns to the start state. It leaves the scene, clears the map type and account UI, reloads
    /// the init manager, zeroes the scene ID and replaces the player object.
    /// </summary>
    public void ChangeAccount()
    {
        LoginManager.Get().fromCreateRoleBoard = false;
        LeaveScene();
        
        m_CurMapType = BP_MAP_TYPE.MAP_TYPE_INVALID;
        GameUI.Get().ClearForChangeAccount();
        GameUI.Get().Flag = true;
        ChangeState(GAME_STATE.GAME_STATE_START);
        GameInitManager.Get().Load();
        GameInitManager.Get().setNotLoad(true);
        m_CurSceneID = 0;
        CreateMe();
    }

    public float LoadPercent()
    {
        return EEngine.Get().GetScene().m_Map.LoadPercent();
    }

    /// <summary>
    /// Destroys any previous player object before creating and initialising a new one.
    /// </summary>
    public void CreateMe()
    {
        if (m_Me != null)
        {
            m_Me.Destroy();
        }
        m_Me = new ObjMe();
        m_Me.Init();
    }
    
    /// <summary>
    /// The first call creates the circle. Later calls move it to obj only when obj exists and is
    /// alive, clearing the target mark on the previous owner's billboard. The target panel and
    /// m_Me.m_Target are updated on every call, even when the circle did not move.
    /// </summary>
    public void CreateSelectedCircle(MyObj obj)
    { 
        if (m_SelectedCircle == null)
        {
            m_SelectedCircle = new ObjEffect_JiaoDiGuangQuan(obj);
            if ((obj as ObjMonster).m_BillBorad != null)
                (obj as ObjMonster).m_BillBorad.target = true;
        }
        else if (obj != null && !obj.IsDead())
        {
            if (m_SelectedCircle.m_FireObj != null && m_SelectedCircle.m_FireObj != obj && (m_SelectedCircle.m_FireObj as ObjMonster).m_BillBorad != null)
                (m_SelectedCircle.m_FireObj as ObjMonster).m_BillBorad.target = false;
            m_SelectedCircle.ChangeOwner(obj);
            if ((obj as ObjMonster).m_BillBorad != null)
                (obj as ObjMonster).m_BillBorad.target = true;
        }
        // The target panel shows the new target; closing it (for a monster) drops the old target.
        ObjectManager.Get().Show(obj as ObjMonster, obj.GetObjType(), true);
        m_sGameMain.m_Me.m_Target = obj;
        
		// Fires one newcomer guide step, once, for one NPC in scene 9101 while the player's
		// newcomer index is at most 5.
		if(obj.GetNPCID() == 19101007 && m_sGameMain.m_CurSceneID == 9101 && m_sGameMain.m_Me.m_Data.m_iNewComerIndex <= 5 && !m_bIsGuided)
        {
            m_bIsGuided = true;
            NewComerGuideManager.Get().Guide(42,1);
		}
    }

   

    public void ChangeState(GAME_STATE state)
    {
        m_StateMac.ChangeState((int) state);
    }

    /// <summary>
    /// Reads the value from the state object currently in the machine, not from m_State.
    /// </summary>
    public int GetGameState()
    {
        return m_StateMac.m_CurrentState.GetState();
        
    }

   /// <summary>
   /// Adds one fixed pair of vectors for scene 8090. Dictionary.Add throws on a repeated key, so
   /// this runs only from the constructor on a fresh dictionary.
   /// </summary>
   public void readStaticCamraData () 
   {
       StaticCameraPosData staticPosData = new StaticCameraPosData(new Vector3(2.34f,47.26f,11.34f), new Vector3(48.4f,190.6f,0.899f));
       StaticCameraDataDictionary.Add(8090,staticPosData);
   }

}
