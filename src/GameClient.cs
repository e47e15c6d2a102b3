/*
 * Boots the game client by loading three configuration texts in a chain, then starts the game once
 * the second one arrives. Start requests the local config. Update polls each request every frame,
 * copies its values into LoginData and UISwitch, then starts the next request. When the client
 * config succeeds, LanchGame creates the GameMain that Update ticks from then on, and it registers
 * the billing-connection and notification steps. While bLoading is true, OnGUI covers the screen
 * with the splash texture.
 */
using UnityEngine;
using System;
using System.Text;

public class GameClient : MonoBehaviour 
{
    private string[] temp;	//放置登录器发来的字符串
    static public string s = string.Empty;

    /// <summary>
    /// Backing field for bLoading. It starts true, so OnGUI draws the splash texture until
    /// something sets it to false.
    /// </summary>
    static private bool bloading = true;
    static public bool bLoading
    {
        get
        {
            return bloading;
        }

        set
        {
            bloading = value;
            if (bLoading == false)
            {
            }
        }
    }
	
    /// <summary>
    /// Stays null until LanchGame runs. Update only ticks it once it exists, and RecvInfo
    /// dereferences it without a check.
    /// </summary>
    public static GameMain m_Game;
    public GameObject m_UIRoot;
    private float f;

    private int count1;
    private int count2;

    /// <summary>
    /// Each loader is non-null only while its request is pending. Update disposes it and sets it to
    /// null once its text is consumed, so a response is never processed twice.
    /// </summary>
    private WWW m_localcfgLoader;
    private WWW m_clientcfgLoader;
    private WWW m_universalcfgLoader;
    /// <summary>
    /// Seconds since the client config request was last issued. Update restarts that request every
    /// 3 seconds, and retryCount numbers those restarts for the loading message.
    /// </summary>
    float deltatime;
    int retryCount;
	Table m_localcfgtable = new Table();
	Table m_clientcfgtable = new Table();
	Table m_universalcfgtable = new Table();
 	/// <summary>
 	/// Set in Awake so that QuitGame can find and kill this same process.
 	/// </summary>
 	static int m_GameProcessId;

    private float w = 1.0f;
    private float h = 1.0f;
    private float x;
    private float y;
    private GUIStyle gs = new GUIStyle();

    public Texture2D m_Texture;
    public static Texture2D m_texture;

    void Awake()
    {        
        gs.normal.textColor = Color.red;
        gs.fontSize = 60;
        gs.alignment = TextAnchor.UpperLeft;
        // Keeps this object, and with it the polling in Update, alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

        //change the limt frame for pad
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.targetFrameRate = 30;
        }
        m_GameProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;
    }

    void Start()
    {
        GameUI.Get().SetUIRoot(m_UIRoot);
        ResourceUpdateBoardManager.SetClientVersion(0);
        GameUI.Get().ShowIndicator(true);
        if (Application.platform == RuntimePlatform.Android)
        {
            MemoryUtil.showLoading(string.Empty,StringsinCode.str21,false);//读取资源文件中...
        }
			deltatime = 0;
			LoadLocalCfg();
        // The static splash texture is set only here, so OnGUI draws nothing before Start has run.
        m_texture = m_Texture;
    }

    void LoadLocalCfg()
    {
        string path = Util.GetStreamingDataPath() + "localcfg.txt";

        if (Application.platform == RuntimePlatform.Android)
        {
            m_localcfgLoader = new WWW(path);
        }
        else
        {
            m_localcfgLoader = new WWW("file://"+path);
        }
    }
	
	void LoadClientCfg()
	{
		string path = string.Empty;
		// Dots are stripped from the version, so version "1.2.3" requests clientcfg_123.txt under
		// the segment path from the local config.
		path = "http://" + LoginData.clientcfgip + "/GameData/" + LoginData.clientcfgsegpath + "/clientcfg_" + LoginData.clientVersionString.Replace(".", string.Empty) + ".txt";
		m_clientcfgLoader = new WWW(path);
	}

    void LoadUniversalCfg()
    {
        m_universalcfgLoader = new WWW(LoginData.universalcfgurl);
    }

    void Update()
    {
		if (m_Game != null)
		{ 
				m_Game.Tick();
		}
			
		// A failed local config request is dropped without a retry, so the client config and every
		// later step never start.
		if (m_localcfgLoader != null && m_localcfgLoader.error != null)
		{
			m_localcfgLoader.Dispose();
			m_localcfgLoader = null;
		}
			
		if (m_localcfgLoader != null && m_localcfgLoader.isDone == true && m_localcfgLoader.text != null && m_localcfgLoader.text != string.Empty)
		{
			m_localcfgtable.m_File = TableManager.ReadFile(m_localcfgLoader.text);
			LoginData.clientVersionString = m_localcfgtable.GetIniData("version", "string");
			LoginData.clientResVersion = PlayerPrefs.GetString("clientResVersion", string.Empty);
			// The FirstTime preference is read before it is cleared to 0, so m_firstLogin is true
			// only on the very first launch.
			LoginData.m_firstLogin = PlayerPrefs.GetInt("FirstTime", 1) == 1;
			PlayerPrefs.SetInt("FirstTime", 0);
			// A stored resource version takes priority. The local config value is used, and saved,
			// only when nothing has been stored yet.
			if (LoginData.clientResVersion == string.Empty)
			{
				LoginData.clientResVersion = m_localcfgtable.GetIniData("resversion", "string");
				PlayerPrefs.SetString("clientResVersion", LoginData.clientResVersion);
			}
			LoginData.m_updateChannel= m_localcfgtable.GetIniData("current_channel","channeltype");
			LoginData.clientcfgsegpath = m_localcfgtable.GetIniData("clientcfgsegpath", "string");
			Table.SetTableName();
			
			m_localcfgLoader.Dispose();
			m_localcfgLoader = null;
				// The client config request can only start here, after the version and segment
				// path it is built from have been read.
				LoadClientCfg();
			}
			// The timer runs whether or not the request has finished. A failed request never
			// passes the success check below, so these restarts are the only retry path.
			if (m_clientcfgLoader != null)
			{
				deltatime += Time.deltaTime;
				if (deltatime >= 3)
				{
					m_clientcfgLoader.Dispose();
					m_clientcfgLoader = null;
					deltatime = 0;
					LoadClientCfg();
					
					retryCount += 1; 
					if (Application.platform == RuntimePlatform.Android)
					{
						MemoryUtil.setLoadingMessage(StringsinCode.str22+"("+retryCount+")...");
					}
				}
			}
			
			// A response counts only when it is done, has no error and has non-empty text. An
			// incomplete or failed response waits for the next restart.
			if (m_clientcfgLoader != null && m_clientcfgLoader.isDone == true && m_clientcfgLoader.error == null && m_clientcfgLoader.text != null && m_clientcfgLoader.text != string.Empty)
			{
				m_clientcfgtable.m_File = TableManager.ReadFile(m_clientcfgLoader.text);
				
				LoginData.billingip = m_clientcfgtable.GetIniData("billingip", "string");
				LoginData.billingport = m_clientcfgtable.GetIniData("billingport", "string");
				LoginData.tableupdateurl = m_clientcfgtable.GetIniData("tableupdateurl", "string");
				LoginData.resupdateurl = m_clientcfgtable.GetIniData("resupdateurl", "string");
				LoginData.largeresupdateurl = m_clientcfgtable.GetIniData("largeresupdateurl", "string");
				LoginData.modelupdateurl = m_clientcfgtable.GetIniData("modelupdateurl", "string");
				// Every "XXXXX" in the URL is replaced with the segment path and the dotless
				// version, for example seg/123 for version "1.2.3".
				LoginData.modelupdateurl = LoginData.modelupdateurl.Replace("XXXXX", LoginData.clientcfgsegpath + "/" + LoginData.clientVersionString.Replace(".", string.Empty));
				LoginData.universalcfgurl = m_clientcfgtable.GetIniData("universalcfgurl", "string");
				LoginData.remoteResVersion = m_clientcfgtable.GetIniData("resversion", "string");
				// Each UI switch is true only when its value is exactly "1". Any other value,
				// including empty, turns it off.
				UISwitch.m_vipSwitch = m_clientcfgtable.GetIniData("uiswitch", "vipandleichong") == "1"? true:false;
				UISwitch.m_haoliSwitch = m_clientcfgtable.GetIniData("uiswitch", "haolisongbuting") == "1"? true:false;
				UISwitch.m_newcomeropenvipSwith = m_clientcfgtable.GetIniData("uiswitch", "newcomeropenvip") == "1"? true:false;
				UISwitch.m_jihuomaSwitch = m_clientcfgtable.GetIniData("uiswitch", "jihuomaduihuan") == "1"? true:false;
				UISwitch.m_zipMessage = m_clientcfgtable.GetIniData("uiswitch", "zipmsg") == "1"? true:false;
				UISwitch.m_checkVersion = m_clientcfgtable.GetIniData("uiswitch", "checkversion") == "1"? true:false;
                UISwitch.m_enterable = m_clientcfgtable.GetIniData("uiswitch", "enterable") == "1" ? true : false;
				string[] allLoginType = m_clientcfgtable.GetIniData("accountwithoutlogintype","string").Split(';');
				GetUnitedLoginType(allLoginType);
				
				m_clientcfgLoader.Dispose();
				m_clientcfgLoader = null;
                    // The universal config needs universalcfgurl, which was read just above, so
                    // its request can only start here.
                    LoadUniversalCfg();
                    LanchGame();
					
                // Every login type except agsqytw connects to the XMPP push server with the host,
                // port and key from the client config.
                if(LoginData.m_LoginType != Login_Type.agsqytw)
                {
                    // xmpp
                    string apiKey = m_clientcfgtable.GetIniData("androidapikey", "string");
                    string pushHost = m_clientcfgtable.GetIniData("androidpushhost", "string");
                    string pushPort = m_clientcfgtable.GetIniData("androidpushport", "string");
                    NotificationPush.ConnectXmppServer(apiKey, pushHost, pushPort);
                }
			}
			
          if (m_universalcfgLoader != null && m_universalcfgLoader.isDone == true && m_universalcfgLoader.error == null && m_universalcfgLoader.text != null && m_universalcfgLoader.text != string.Empty)
          {
              m_universalcfgtable.m_File = TableManager.ReadFile(m_universalcfgLoader.text);
              // The update URL is looked up under the channel name read from the local config.
              LoginData.m_updateUrl = m_universalcfgtable.GetIniData(LoginData.m_updateChannel, "url");
			
              m_universalcfgLoader.Dispose();
              m_universalcfgLoader = null;
          }
    }

    void OnGUI()
    {
        if (bLoading)
        {
            if (m_texture != null)
            {
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_texture, ScaleMode.ScaleAndCrop);	
            }  
        }     
    }
	
	//接收登录器传过来的三个数据
	public void RecvInfo(string S)
    {
        // Expects at least three comma-separated values (the first three go to SetAccount) and an
        // existing m_Game.
        temp = S.Split(',');
        m_Game.SetAccount(temp[0], temp[1], temp[2]);
    }
	
	/// <summary>
	/// Turns names like "A;;B;" (split into A, "", B, "") into a Login_Type array of length 2,
	/// skipping empty entries.
	/// </summary>
	void GetUnitedLoginType(string[] strLoginType)
	{
		int a = 0;
		for (int i = 0;i < strLoginType.Length; i++)
		{
			if (strLoginType[i] == string.Empty)
			{
				a += 1;
			}
		}
		
		LoginData.m_AccountWithoutLoginType = new Login_Type[strLoginType.Length - a];
		int index = 0;
		for (int i = 0; i <strLoginType.Length; i++)
		{
			if (strLoginType[i] != string.Empty)
 			{
				// The parse ignores case. Enum.Parse throws when a name matches no Login_Type
				// member.
				LoginData.m_AccountWithoutLoginType[index] = (Login_Type)(int)Enum.Parse(typeof(Login_Type), strLoginType[i], true);
				index++;
			}
		}
		
	}

    /// <summary>
    /// Hides the Android loading dialog, then creates and pre-initialises the game.
    /// </summary>
    void LanchGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            MemoryUtil.hideLoading();
        }
        m_Game = new GameMain();
        m_Game.PreInit();
        GameUI.Get().VersionInit();
        // Both registered callbacks return false while their precondition is unmet, and true once
        // they have acted.
        new LoadCommond(TickLoad);
        new LoadCommond(TickNotification);

    }

    /// <summary>
    /// Waits for GameUI's initok1, then connects to the billing server from the client config and
    /// sends the device billing check.
    /// </summary>
    bool TickLoad()
    {
        if (GameUI.Get().initok1)
        {
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_CHACK_DEVICE_BILLING send = new SeReNM_CHACK_DEVICE_BILLING();
            send.Send();
            return true;
        }
        return false;
    }

    void OnApplicationQuit()
    {
        if (LoginData.m_LoginType == Login_Type.a_s360_)
        {
            QHSDK.exitSDK();
        }         
    }

    /// <summary>
    /// Waits until the tables are loaded, because the notification setup starts only after
    /// TableManager reports InitOK.
    /// </summary>
    private bool TickNotification()
    {
        if (TableManager.Get().InitOK() == false)
        {
            return false;
        }

        NotificationPush push = new NotificationPush();
        push.Init();
        return true;
    }

    /// <summary>
    /// Ends the client by killing its own process, found by the id saved in Awake.
    /// </summary>
    public static void QuitGame()
    {
       System.Diagnostics.Process p =  System.Diagnostics.Process.GetProcessById(m_GameProcessId);
       p.Kill();
    }
}
