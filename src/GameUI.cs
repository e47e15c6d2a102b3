using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the UI shares: the UI root and camera, fonts, atlases and colours, the dictionary and
/// globalconf texts, the list of managers updated each frame, and the managers it starts and
/// updates itself (those no board adds to m_GameList, and those whose Get() does not call Init).
/// </summary>
public class GameUI
{
    static GameUI m_Instance;

    public GameObject m_UIRoot;
    public Camera m_UICamera;
    GameObject m_Anchor;
    GameObject m_Indicator;

    public List<UIBase> m_GameList = new List<UIBase>();

    public UIFont m_MyFont;
    public UIFont m_YellowTipsFont;
    public UIAtlas m_PubBGAtlas;
    public UIAtlas m_HeadsAtlas;
    public UIAtlas m_EquipAtlas;
    public UIAtlas m_ItemAtlas;
    public UIAtlas m_PubTuPoAtlas;
    Dictionary<string, UIAtlas> m_Atlases = new Dictionary<string, UIAtlas>();

    public Color m_BGColor1 = new Color(1f, 1f, 1f, 1f);
    public Color m_BGColor2 = new Color(0.8f, 0.8f, 0.8f, 1f);
    public Vector3 m_DefaultFontScale = new Vector3(22f, 22f, 1f);
    public List<string> m_TitleList = new List<string>();

    // Fonts, atlases and the first popups are ready (before the tables).
    public bool initok1;
    // The tables are in and every manager is initialised.
    public bool InitOK;
    public bool Flag;

    Table m_Dictionary;
    Table m_GlobalConf;

    public static GameUI Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new GameUI();
        }
        return m_Instance;
    }

    /// <summary>
    /// The UI root: its Camera child is the UI camera, and boards go under Camera/Anchor.
    /// </summary>
    public void SetUIRoot(GameObject root)
    {
        m_UIRoot = root;
        m_UICamera = root.transform.FindChild("Camera").GetComponent<Camera>();
        m_Anchor = root.transform.FindChild("Camera/Anchor").gameObject;
        Object.DontDestroyOnLoad(root);
        m_Indicator = new GameObject("Indicator");
        m_Indicator.transform.parent = m_Anchor.transform;
        m_Indicator.AddComponent<UISprite>().spriteName = "indicator";
        m_Indicator.SetActive(false);
    }

    public GameObject GetAnchor()
    {
        return m_Anchor;
    }

    /// <summary>
    /// The busy sign while the client waits for a server.
    /// </summary>
    public void ShowIndicator(bool isShow)
    {
        if (m_Indicator != null)
        {
            m_Indicator.SetActive(isShow);
        }
    }

    /// <summary>
    /// The minimal UI that the dialogs before the tables need: fonts, the public atlases and the
    /// one-button popup.
    /// </summary>
    public void VersionInit()
    {
        m_MyFont = NewFont("MyFont");
        m_YellowTipsFont = NewFont("YellowTipsFont");
        m_PubBGAtlas = GetAtlasByName("PubBG");
        m_HeadsAtlas = GetAtlasByName("Heads");
        m_EquipAtlas = GetAtlasByName("Equip");
        m_ItemAtlas = GetAtlasByName("Item");
        m_PubTuPoAtlas = GetAtlasByName("PubTuPo");
        Popbox1Manager.Get().Init();
        initok1 = true;
    }

    // Fonts and atlases are art: blank placeholders that live with the UI root.
    UIFont NewFont(string name)
    {
        GameObject go = new GameObject(name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<UIFont>();
    }

    public UIAtlas GetAtlasByName(string name)
    {
        UIAtlas atlas;
        // A blank Item (an empty slot of a worn list) names no atlas, and has no icon to draw.
        if (name == null)
        {
            return null;
        }
        if (!m_Atlases.TryGetValue(name ?? string.Empty, out atlas))
        {
            GameObject go = new GameObject(name);
            Object.DontDestroyOnLoad(go);
            atlas = go.AddComponent<UIAtlas>();
            UIAtlas.Sprite blank = new UIAtlas.Sprite();
            blank.name = "blank";
            atlas.sprites.Add(blank);
            m_Atlases[name ?? string.Empty] = atlas;
        }
        return atlas;
    }

    /// <summary>
    /// Once the tables are in: every manager's Init, the dictionary and globalconf, then InitOK.
    /// </summary>
    public void Init()
    {
        new LoadCommond(TickInit);
    }

    bool TickInit()
    {
        if (!TableManager.Get().InitOK())
        {
            return false;
        }
        m_Dictionary = TableManager.Get().GetTableFrom("dictionary");
        m_GlobalConf = TableManager.Get().GetTableFrom("globalconf");
        OnInitChengHao();
        InitManagers();
        InitOK = true;
        return true;
    }


    /// <summary>
    /// Starts the table download, once the billing server has accepted the client.
    /// </summary>
    public void PreInit()
    {
        PreInitManagers();
    }

    /// <summary>
    /// Each manager that a board added, once a frame even if it was added twice.
    /// </summary>
    public void Update()
    {
        List<UIBase> done = new List<UIBase>();
        foreach (UIBase ui in m_GameList.ToArray())
        {
            if (!done.Contains(ui))
            {
                done.Add(ui);
                ui.Update();
            }
        }
        UpdateManagers();
        ScreenFlowWordMgr.Get().Update();
    }

    /// <summary>
    /// The UI of the state just entered. Each state shows its own boards: back at the start from the
    /// game (GameMain.ChangeAccount sets Flag), the game's screen that CreateRoleManager.EnterScene
    /// showed gives way to the login; once the game state is in, the loading board (shown on a scene
    /// change) and the login's waiting popup are closed.
    /// </summary>
    public void DrawUI()
    {
        if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_START && Flag)
        {
            Flag = false;
            ShortcutManager.Get().Show(false);
            MainManager.Get().Show(false);
            MusterManager.Get().Show(false);
            ZhuizongManager.Get().Show(false);
        }
        if (GameMain.m_sGameMain.m_State != GAME_STATE.GAME_STATE_GAME)
        {
            return;
        }
        GameInitManager.Get().Show(false);
        if (Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active)
        {
            Popbox1Manager.Get().Show(false);
        }
    }

    public void OnEnterGameScene()
    {
        EnterSceneManagers();
    }

    public void OnLeaveScene()
    {
        LeaveSceneManagers();
    }

    /// <summary>
    /// Clears what the UI kept of the account that is left.
    /// </summary>
    public void ClearForChangeAccount()
    {
        ClearManagers();
    }

    /// <summary>
    /// (Re)builds the titles' names, by title id (table chenghao, rows 0, 1, ...): once the tables
    /// are in, and after a VIP level change.
    /// </summary>
    public void OnInitChengHao()
    {
        Table table = TableManager.Get().GetTableFrom("chenghao");
        m_TitleList.Clear();
        for (int i = 0; i < table.GetIniCount(); i++)
        {
            m_TitleList.Add(table.GetIniData(i.ToString(), "name"));
        }
    }

    public string GetDicText(int id)
    {
        return m_Dictionary == null ? string.Empty : m_Dictionary.GetIniData(id.ToString(), "string");
    }

    public string GetGlobalText(string key)
    {
        return m_GlobalConf == null ? string.Empty : m_GlobalConf.GetIniData(key, "Value");
    }

    /// <summary>
    /// Gives a public background panel the public atlas and the background colours: sprites whose
    /// name holds 1, 2 or 3 take the second colour.
    /// </summary>
    public void SetPublicBg(Transform panel)
    {
        if (panel == null)
        {
            return;
        }
        foreach (UISprite s in panel.GetComponentsInChildren<UISprite>(true))
        {
            s.atlas = m_PubBGAtlas;
            s.color = (s.name.Contains("1") || s.name.Contains("2") || s.name.Contains("3")) ? m_BGColor2 : m_BGColor1;
        }
    }

    void PreInitManagers()
    {
        // Its Get() is null until an instance is initialised; Lanch shows the board.
        new ResourceUpdateBoardManager().Init();
        ResourceUpdateBoardManager.Get().Lanch();
    }

    void InitManagers()
    {
        UIBase[] managers =
        {
            AfficheManager.Get(), BloodBarBoardManager.Get(), ChatManager.Get(), CreateRoleManager.Get(),
            DownLoadObbManager.Get(), EquipManager.Get(), EverydayQianDaoManager.Get(), FaBaoSelectManager.Get(),
            FriendManager.Get(), GameInitManager.Get(), GeneralManager.Get(), JingJiPartner_EnemyManager.Get(),
            LiXiangJinJiDiRenManager.Get(), LoadManager.Get(), LoopTaskManager.Get(), MainManager.Get(), MapManager.Get(),
            MapTipsManager.Get(), MiniMapManager.Get(), MusterManager.Get(), NPCDialogManager.Get(),
            NewComerGuideManager.Get(), NewComerHelperManager.Get(), NewTrainManager.Get(), ObbTishiManager.Get(),
            ObjectManager.Get(), OnLineAwardManager.Get(), OtherDetailManager.Get(), Popbox2Manager.Get(),
            RewardManager.Get(), RideManager.Get(), StepData.ItemIntensifyManager.Get(), StickManager.Get(), WishPoolManager.Get(),
            ZhuceManager.Get(),
        };
        foreach (UIBase ui in managers)
        {
            ui.Init();
        }
        // The arrow's manager and the post-battle reward's load their own board from their Update, so
        // they are listed from the start.
        m_GameList.Add(MonsterDirGuideManger.Get());
        m_GameList.Add(RewardManager.Get());
        // The broadcast queue shows its board from its Update once its timer runs; the board's end
        // of a scroll starts it again.
        m_GameList.Add(AfficheManager.Get());
        AfficheManager.Get().m_eTimer.Start();
    }

    void UpdateManagers()
    {
        DiedReliveManager.Get().Update();
        FirstOpenManager.Get().Update();
        MainManager.Get().Update();
        MiniMapManager.Get().Update();
        if (ResourceUpdateBoardManager.Get() != null) ResourceUpdateBoardManager.Get().Update();
    }

    void EnterSceneManagers()
    {
        CreateRoleManager.Get().EnterScene();
        MiniMapManager.Get().OnEnterScene();
    }

    void LeaveSceneManagers()
    {
        MiniMapManager.Get().ClearMiniMap();
    }

    void ClearManagers()
    {
        ReconnectResetUI.Get().Reset();
    }
}
