/*
 * Runs the loading-screen panel and, once a scene finishes loading, hands control on to login.
 * Load shows the panel and names the scene to enter, and LoadFile snapshots the pending fileList
 * into gameInitData. Update then acts once per armed load: it advances the game state, shows login
 * or a notice box, hides itself and makes sure the main camera has a XuanrenBroad. The notload
 * flag gates that step, and Clear or setNotLoad re-arm it.
 */
using UnityEngine;

public class GameInitManager : UIBase
{
    public GameInitData gameInitData;
    public GameInitBroad gameInitBroad;
    private FileLoader m_ResFile;
    /// <summary>
    /// Static flag consumed by the next Update pass that completes a load. That pass resets it and
    /// calls StartGame on the login board.
    /// </summary>
    public static bool b_reconnect = false;

    public System.Collections.Generic.List<string> fileList = new System.Collections.Generic.List<string>();
    private bool notload = true;


    public GameInitManager()
    {
    }

    public static GameInitManager m_Manager = null;
    public static GameInitManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GameInitManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "GameInitManager";
        m_SrcName = "GameInitBroad";
        
        gameInitData = new GameInitData();
    }

    public void setNotLoad(bool value)
    {
        notload = value;
    }

    public void Load()
    {
        Show(true);
        EEngine.Get().GetScene().SetEnterScene("denglujiemian");
    }
    public void LoadFile()
    {
        // Without a loaded board nothing is copied, and fileList keeps its entries for a later
        // call.
        if (gameInitBroad != null)
        {
            gameInitData.totalDataCount = fileList.Count;

            // This assigns a copy, so clearing the pending list on the next line leaves LoadList
            // matching totalDataCount.
            gameInitData.LoadList = new System.Collections.Generic.List<string>(fileList);

            fileList.Clear();
            gameInitBroad.InitSetting();
            Show(true);
        }
       
    }

    public override void Show(bool isShow)
    {
        // m_isOpen follows the request even before the board is loaded, and the first call only
        // asks EUI to load it. With a board, showing blocks other input and runs ChangeSceneInit,
        // while hiding unblocks it and runs FinishSetting.
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (gameInitBroad != null)
        {
            gameInitBroad.gameObject.SetActiveRecursively(isShow);
            ForbidOperate.Get().ForbidOtherOperate(gameInitBroad.gameObject, isShow);
            if (isShow)
            {
                gameInitBroad.ChangeSceneInit();
            }
            else
            {
                gameInitBroad.FinishSetting();
            }

            gameInitBroad.GetComponent<UIPanel>().Refresh();
        }
    }

    public override void Update()
    {
        // Runs once per load because notload is set false below, so later frames skip this until
        // Clear or setNotLoad(true).
        if (notload == true &&   GameMain.m_sGameMain.LoadSceneOK() == true)
        {
            // Only APPRUN is moved to INIT here; other states are left unchanged.
            if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_APPRUN)
            {
                GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_INIT);
            }
            if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_START && Camera.mainCamera.gameObject.GetComponent<XuanrenBroad>() != null)
            {
                Camera.mainCamera.gameObject.GetComponent<XuanrenBroad>().EnableModel(false);
            }
            notload = false;
            // When UISwitch.m_enterable is false, the login panel is not shown. A one-button
            // notice box with no callback is shown instead.
            if(UISwitch.m_enterable)
            {
                LoginManager.Get().Show(true);
            }
            else
            {
                Deploy deploy = new Deploy();
                deploy.m_bIsFoibidOtherOperate = true;
                deploy.m_sCenterNotice = GameUI.Get().GetDicText(10690);
                deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                deploy.m_needXBtn = false;
                deploy.m_sButText1 = GameUI.Get().GetDicText(25017);
                deploy.m_Function1 = null;
                Popbox1Manager.Get().Show(deploy, true);
 
            }

            
            Get().Show(false);
            if (CreateRoleManager.Get().m_isOpen)
            {
                 CreateRoleManager.Get().Show(false);
            }
            if(Camera.mainCamera.gameObject.GetComponent("XuanrenBroad") == null) {
                Camera.mainCamera.gameObject.AddComponent("XuanrenBroad");
            }
            if(b_reconnect){
                b_reconnect = false;
                LoginManager.Get().loginBroad.StartGame();
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        if (fileList.Count != 0)
        {
            fileList.Clear();

        }
        // Re-arms the post-load step in Update and drops any pending reconnect.
        notload = true;
        b_reconnect = false;

    }
}
