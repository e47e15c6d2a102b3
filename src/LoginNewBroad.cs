using UnityEngine;
public class LoginNewBroad : MonoBehaviour
{


	public UILoginInput m_nameInput;


	public UILoginInput m_passwordInput;


	/// <summary>
	/// Indices 3 and 4 both hold the selected server's name, one per panel; every place that sets
	/// the selection writes the same name to both, and login checks reject either being empty.
	/// </summary>
	public UILabel[] m_UILabelList;


	public UILabel warningLb;

	public UISlicedSprite m_UISRemPW;


	private LoginData loginData;

	/// <summary>
	/// text1 and text2 mirror the name and password inputs each frame, so SavePreferance can store
	/// them after the inputs have changed.
	/// </summary>
	private string text1 = string.Empty;

	private string text2 = string.Empty;

	public GameObject m_DengluBroad;

	public GameObject m_DengluBroad_mobile;

	public GameObject m_FuwuqixuanzeBroad;

	public FuwuqiXuanzeBroad m_fwqxzb;

	public UISlicedSprite m_UIIBStart;

	/// <summary>
	/// Gate for WantSelectServer: while false, the server-select panel is never opened or refreshed
	/// by it.
	/// </summary>
	public bool apply_serverlist;

	public GameObject m_fwqxzStartBtnObj;

	public GameObject m_lastServerBtn;

	public UILabel m_startLabel;
	
	public UISprite m_startSprite;

	public UISprite m_lastServerSp;

	private UISprite m_bgSprite;

	/// <summary>
	/// Create-role button, found lazily in ShowFuwuqiXuanze because the create-role board may not
	/// exist yet; it stays null until that board is present.
	/// </summary>
	private Transform createrolebtn;

	private void Awake()
	{
	}

	private void Start()
	{
		// Registering first lets LoginManager reach this board; loginData must be cached before
		// UpdateLoginUI and ShowUI below, which read it.
		LoginManager.Get().loginBroad = this;
		loginData = LoginManager.Get().loginData;
		SetFont();
		
		UISprite val2 =  ((Component)((Component)this).transform.FindChild("Denglu/Background/SlicedSprite (bg)")).GetComponent<UISprite>();
		val2.atlas = GameUI.Get().m_PubBGAtlas;
		val2.spriteName = "bg";
		val2.color = new Color(0.21176471f, 0.1254902f, 0.043137256f);
		
		//服务器选择的背景
		m_bgSprite = ((Component)((Component)this).transform.FindChild("FuwuqiXuanze_PP/Background/SlicedSprite (bg)")).GetComponent<UISprite>();
		m_bgSprite.atlas = GameUI.Get().m_PubBGAtlas;
		m_bgSprite.spriteName = "bg";
		//服务器选择的背景
		val2 = ((Component)((Component)this).transform.FindChild("FuwuqiXuanze_PP/Background/SlicedSprite (bg)1")).GetComponent<UISprite>();
		val2.atlas = GameUI.Get().m_PubBGAtlas;
		val2.spriteName = "bg";
		val2.alpha = 0.7f;
		UILabel val3 = ((Component)((Component)this).transform.FindChild("Denglu_mobile/Server Button/tipsLabel")).GetComponent<UILabel>();
		val3.text = GameUI.Get().GetDicText(14033);//"选择服务器";
		m_UIIBStart.color = Color.white;

		//开始游戏按钮
		m_startSprite = ((Component)m_FuwuqixuanzeBroad.transform.FindChild("Start Button/Background")).GetComponent<UISprite>();
		((Component)this).collider.GetComponent<BoxCollider>().size = new Vector3((float)Screen.width,(float)Screen.height, 0f);
		GameObject val6 = GameObject.Find("GameObject");
		if ((Object)val6 != (Object)null)
		{
			Transform val7 = val6.transform.Find("Camera_2");
			if ((Object)val7 != (Object)null)
			{
				((Component)val7).GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}
		}

		// The start and register sprites are hidden by zero scale and replaced by labels that
		// CretaLabel builds on the same button objects, using text ids 50153 and 50152 at size 24.
		Transform trans1 = this.transform.FindChild("Denglu/Start Button/Start Sprite");
		trans1.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("kaishiyouxi", 0f, 0f, this.transform.FindChild("Denglu/Start Button").gameObject, 50153, 24);
		Transform trans2 = this.transform.FindChild("Denglu/Register Button/Zhuce Sprite");
		trans2.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("zhuce", 0f, 0f, this.transform.FindChild("Denglu/Register Button").gameObject, 50152, 24);
		// Fill the inputs before choosing a panel, so the shown panel already holds the saved
		// account and server.
		UpdateLoginUI();
		ShowUI();
		transform.localPosition = new Vector3 (0f, 0f, 0f);
	}






	private void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}






	/// <summary>
	/// Coming from the create-role board only the server list is shown. Otherwise the login panel
	/// call runs after WantSelectServer, so it hides any server panel that call just opened and
	/// leaves the PC or mobile login panel, chosen by login type, on screen.
	/// </summary>
	public void ShowUI()
	{
		if (LoginManager.Get().fromCreateRoleBoard)
		{
			this.WantSelectServer();
			return;
		}
		WantSelectServer();
		if (LoginData.m_LoginType == Login_Type.PC___BP)
		{
			ShowDenglu();
		}
		else
		{
			ShowMobileDenglu();
		}
	}






	private void Update()
	{
		if ((Object)m_nameInput != (Object)null && m_nameInput.text != text1)
		{
			text1 = m_nameInput.text;
		}
		
		if ((Object)m_passwordInput != (Object)null && m_passwordInput.text != text2)
		{
			text2 = m_passwordInput.text;
		}
		
		// While either input has focus the whole board sits 275 units higher; once neither has
		// focus it returns to the origin. The equality checks mean the position is written only
		// when it has to change.
		if (m_nameInput.selected || m_passwordInput.selected)
		{
			if (transform.localPosition == new Vector3(0, 0, 0))
			{
				transform.localPosition = new Vector3(0, 275, 0);
			}
		}
		else
		{
			if (transform.localPosition != new Vector3(0, 0, 0))
			{
				transform.localPosition = new Vector3(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// i picks the button art: 1 shows the start sprite, 2 the confirm sprite, and any other value
	/// keeps the current sprite. MakePixelPerfect then resizes the sprite to its new art.
	/// </summary>
	private void SetFWQXZStartButtonEnable(bool can,int i = 1)
	{
		if (can)
		{
			m_fwqxzStartBtnObj.SetActiveRecursively(true);
			if(i == 1)
			{
				m_startSprite.spriteName = "kaishiyouxi";
				m_startLabel.text = string.Empty;
			}
			else if(i == 2)
			{
				m_startSprite.spriteName = "querenxuanze";
				m_startLabel.text = string.Empty;
			}
			m_startSprite.MakePixelPerfect();
		}
		else
		{
			m_fwqxzStartBtnObj.SetActiveRecursively(false);
		}
	}

	private void SetStartButtonEnable(bool can)
	{
	}

	//记住密码
	private void RemberPassword()
	{
		// Flips the remember flag and matches the check mark to it; SavePreferance reads the same
		// flag to decide whether the password is stored.
		loginData.m_bRemberPW = !loginData.m_bRemberPW;
		if (loginData.m_bRemberPW)
		{
			((Component)m_UISRemPW).gameObject.active = true;
		}
		else
		{
			((Component)m_UISRemPW).gameObject.active = false;
		}
	}

	//开始游戏 点击事件
	public void StartGame()
	{
		// If the server-select panel is open, the first press only closes it and returns to the
		// login panel for the current login type; the login runs on a later press.
		if (!LoginManager.Get().fromCreateRoleBoard)
		{
			if (m_FuwuqixuanzeBroad.activeSelf)
			{
				if (LoginData.m_LoginType == Login_Type.PC___BP)
				{
					ShowDenglu();
				}
				else
				{
					ShowMobileDenglu();
				}
				return;
			}
		}
		if (IsAvailUser(true)) {
			if (m_UILabelList [3].text == string.Empty || m_UILabelList [4].text == string.Empty) {
				ScreenFlowWordMgr.Get ().Add (10255);
			} else {
				// A server counts as under maintenance when its state is 5 and its name matches
				// either selection label; a match aborts with message 10256.
				for (int i = 0; i < m_fwqxzb.m_alServerMsg.Count; ++i) {
					if (m_UILabelList [3].text == ((ServerInfo)m_fwqxzb.m_alServerMsg [i]).name) {
						if (((ServerInfo)m_fwqxzb.m_alServerMsg [i]).state == 5) {		// 5:维护
							ScreenFlowWordMgr.Get ().Add (10256);
							return;
						}
					} else if (m_UILabelList [4].text == ((ServerInfo)m_fwqxzb.m_alServerMsg [i]).name) {
						if (((ServerInfo)m_fwqxzb.m_alServerMsg [i]).state == 5) {		// 5:维护
							ScreenFlowWordMgr.Get ().Add (10256);
							return;
						}
					}
				}

				// When the create-role screen is open and the chosen server is the one last logged
				// into, no login is sent: the login board hides and the create-role button is
				// shown again.
				if (CreateRoleManager.Get ().m_isOpen && LoginManager.Get ().loginData.m_sSelect.serverid == LoginManager.Get ().loginData.m_lastLoginServerId) {
					LoginManager.Get ().Show (false);
					createrolebtn.localScale = Vector3.one;
					return;
				}

				// A nonzero sendinterval means a login is pending or timing out, so presses in
				// that time send nothing.
				if (LoginManager.Get ().sendinterval == 0f) {
					switch (LoginData.m_LoginType) {
					case Login_Type.ias__qy:
					case Login_Type.iasqytw:
					case Login_Type.IOS__Q9:
					case Login_Type.IOS__QY:
						// These login types pass the selected server ids and name to their SDK
						// instead of sending the billing message here; every type not named above
						// falls through to SendLoginBillingMsg.
						GamePluginBonjour.requestPostServerMsgWithServerIdAndServerName (LoginManager.Get ().loginData.m_sSelect.qyserverid.ToString (), LoginManager.Get ().loginData.m_sSelect.qyservername, LoginManager.Get ().loginData.m_sSelect.serverid.ToString ());
						break;
					case Login_Type.agsqytw:
						GWGooglePlaySdk.checkSDK (LoginManager.Get ().loginData.m_sSelect.qyserverid.ToString ());
						break;
					case Login_Type.a_s__qy:
						WelnoriaSDK.checkSDK (LoginManager.Get ().loginData.m_sSelect.qyserverid.ToString ());
						break;
					case Login_Type.a_sqytw:
						YeapGameSdk.checkSDK (LoginManager.Get ().loginData.m_sSelect.qyserverid.ToString ());
						break;
					case Login_Type.a_sdown:
					case Login_Type.a_s360_:
					case Login_Type.a_s__xm:
					case Login_Type.a_sbdzf:
					case Login_Type.ios__dj:
					case Login_Type.PC___BP:
					case Login_Type.IOS__91:
					case Login_Type.a_sbdyx:
					case Login_Type.IOS__PP:
					case Login_Type.a_s__uc:
					default:
						SendLoginBillingMsg ();
						break;
					}
				}
			}
		}
	}

	public void SendLoginBillingMsg()
	{
			// Opens the billing connection before building the message, so Send goes out on that
			// connection.
			Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
			SeReNM_LOGINBilling val = new SeReNM_LOGINBilling();
			val.account = LoginManager.Get().GetAccount(loginData.account);
			Debug.Log((object)("SeReNM_LOGINBilling msg " + val.account));
			val.pwd = loginData.password;
			// login_type carries the enum's numeric value as decimal text; for example a value of
			// 12 gives "12".
			byte b = (byte)(int)LoginData.m_LoginType;
			val.login_type = b.ToString();
			val.platform_type = 1;
			val.Send();
			// Starts the 10 second countdown that TickLoad reads, and shows a popup that blocks
			// other input with text 10489 while the reply is awaited.
			if (!MainManager.Get().m_isOpen)
			{
				LoginManager.Get().sendinterval = 10f;
				LoadCommond val2 = new LoadCommond(new LoadFunc(TickLoad));
				Deploy val3 = new Deploy();
				val3.m_needXBtn = false;
				val3.m_needCenterBtn = false;
				val3.m_bIsFoibidOtherOperate = true;
				val3.m_bIsShowNotNotice = false;
				val3.m_sCenterNotice = GameUI.Get().GetDicText(10489);
				val3.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				val3.m_sButText1 = GameUI.Get().GetDicText(10120);
				val3.m_Function1 = new Func1(ServerResponsed);
				Popbox1Manager.Get().Show(val3, true);
			}
	}

	public void ServerResponsed(bool b = false)
	{
	}

	/// <summary>
	/// Counts sendinterval down by frame time and returns false while time remains. For example
	/// 0.05 with a 0.1 frame becomes -0.05; the next call sees a negative value, shows timeout
	/// popup 10199, resets to 0 and returns true. If the count lands on exactly 0 it is moved to
	/// -0.1, so the timeout popup still shows; if something else resets it to 0 first, the call
	/// returns true with no popup.
	/// </summary>
	private bool TickLoad()
	{
		if (LoginManager.Get().sendinterval > 0f)
		{
			LoginManager.Get().sendinterval -= Time.deltaTime;
			if (LoginManager.Get().sendinterval == 0f)
			{
				LoginManager.Get().sendinterval = -0.1f;
			}
			return false;
		}
		if (LoginManager.Get().sendinterval < 0f)
		{
			Deploy val = new Deploy();
			val.m_needXBtn = false;
			val.m_bIsFoibidOtherOperate = true;
			val.m_bIsShowNotNotice = false;
			val.m_sCenterNotice = GameUI.Get().GetDicText(10199);
			val.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			val.m_sButText1 = GameUI.Get().GetDicText(10120);
			val.m_Function1 = new Func1(ServerResponsed);
			Popbox1Manager.Get().Show(val, true);
		}
		LoginManager.Get().sendinterval = 0f;
		return true;
	}

	/// <summary>
	/// Encrypting shifts each character left by two random amounts from 0 to 3 and stores both
	/// digits per character in PlayerPrefs under a fixed key. For example 'a' (97) with digits 1
	/// and 2 becomes 97 &lt;&lt; 3 = 776, stored as "12". Decrypting reads the digits at 2j+1 and
	/// 2j and shifts right by both, so 776 &gt;&gt; 3 gives 97 back. The stored digits must come
	/// from the same encryption call as the input string.
	/// </summary>
	public static string Encryption(string password, bool encryption = true)
	{
		if (encryption)
		{
			if (password != null)
			{
				string text = null;
				char[] array = password.ToCharArray();
				for (int i = 0; i < password.Length; i++)
				{
					char c = array[i];
					int num = UnityEngine.Random.Range(0, 4);
					int num2 = UnityEngine.Random.Range(0, 4);
					text += num;
					text += num2;
					c <<= num;
					c <<= num2;
					array[i] = c;
				}
				PlayerPrefs.SetString("{e03791fac35923021}", text);
				string text2 = new string(array);
				return text2;
			}
			return null;
		}
		if (password != null)
		{
			char[] array2 = password.ToCharArray();
			char[] array3 = PlayerPrefs.GetString("{e03791fac35923021}", "HH").ToCharArray();
			// "HH" is the default when nothing has been stored yet, so no digits exist and the
			// call returns null.
			if (new string(array3) == "HH")
			{
				return null;
			}
			for (int j = 0; j < password.Length; j++)
			{
				char c2 = array2[j];
				int num3 = System.Convert.ToInt32(array3[2 * j + 1].ToString());
				c2 >>= num3;
				num3 = System.Convert.ToInt32(array3[2 * j].ToString());
				c2 >>= num3;
				array2[j] = c2;
			}
			string text3 = new string(array2);
			return text3;
		}
		return null;
	}

	//快速注册
	private void kuaisuzhuce()
	{
		LoginManager.Get().Show(false);
		ZhuceManager.Get().Show(true);
	}

	public void SetMsg(string msg)
	{
		warningLb.text = msg;
	}

	//显示手机登录
	public void ShowMobileDenglu()
	{
		// Panels are hidden both by deactivation and by zero scale, and the shown panel gets both
		// active state and unit scale back.
		m_FuwuqixuanzeBroad.SetActiveRecursively(false);
		m_FuwuqixuanzeBroad.transform.localScale = Vector3.zero;
		m_DengluBroad.transform.localScale = Vector3.zero;
		m_DengluBroad.SetActiveRecursively(false);
		m_DengluBroad_mobile.SetActiveRecursively(true);
		m_DengluBroad_mobile.transform.localScale = Vector3.one;
	}

	//显示登录界面
	public void ShowDenglu()
	{
		m_FuwuqixuanzeBroad.SetActiveRecursively(false);
		m_FuwuqixuanzeBroad.transform.localScale = Vector3.zero;
		m_DengluBroad_mobile.SetActiveRecursively(false);
		m_DengluBroad_mobile.transform.localScale = Vector3.zero;
		m_DengluBroad.transform.localScale = Vector3.one;
		m_DengluBroad.SetActiveRecursively(true);
		if (loginData.m_bRemberPW)
		{
			((Component)m_UISRemPW).gameObject.active = true;
		}
		else
		{
			((Component)m_UISRemPW).gameObject.active = false;
		}
	}

	//显示服务器选择界面
	public void ShowFuwuqiXuanze()
	{
		m_DengluBroad.SetActiveRecursively(false);
		m_DengluBroad.transform.localScale = Vector3.zero;
		m_DengluBroad_mobile.SetActiveRecursively(false);
		m_DengluBroad_mobile.transform.localScale = Vector3.zero;

		// The create-role button is looked up only once, and only when the create-role board
		// exists.
		if(createrolebtn == null && CreateRoleManager.Get().createRoleBroad != null){
			createrolebtn = CreateRoleManager.Get().createRoleBroad.transform.FindChild("bottom/InputPanel/Create Role Button");
		}
		// With the create-role screen open the server background turns opaque and that screen's
		// create button is hidden; otherwise the background is at 0.35 alpha and the button is
		// shown.
		if (CreateRoleManager.Get ().m_isOpen) {
			m_bgSprite.alpha = 1;
			if(createrolebtn != null)
			createrolebtn.localScale = Vector3.zero;
		} else {
			m_bgSprite.alpha = 0.35f;
			if(createrolebtn != null)
			createrolebtn.localScale = Vector3.one;
		}
		m_FuwuqixuanzeBroad.transform.localScale = Vector3.one;
		m_FuwuqixuanzeBroad.SetActiveRecursively(true);

		if (!LoginManager.Get().fromCreateRoleBoard)
		{
			SetFWQXZStartButtonEnable(true, 2);
		}
		else if (LoginManager.Get().fromCreateRoleBoard)
		{
			SetFWQXZStartButtonEnable(true, 2);
		}
	}

	/// <summary>
	/// Always reactivates this board and marks the login UI as open in LoginManager, even when
	/// apply_serverlist stops the server list from being shown.
	/// </summary>
	public void WantSelectServer()
	{
		gameObject.active = true;
		LoginManager.Get().m_isOpen = true;
		if (!apply_serverlist)
		{
			return;
		}
		ShowFuwuqiXuanze();
		m_FuwuqixuanzeBroad.GetComponent<FuwuqiXuanzeBroad>().Refresh(loginData.serverlist, 1);
	}

	/// <summary>
	/// Linear search by server id; with no match si keeps a freshly built ServerInfo. A server
	/// flagged maintain == 1 only gets a popup with its maintain_info text and is not selected.
	/// </summary>
	private void SelectServer(int serverid)
	{
		ServerInfo si = new ServerInfo();
		for (int i = 0; i < this.m_fwqxzb.m_alServerMsg.Count; i++)
		{
			if (((ServerInfo)m_fwqxzb.m_alServerMsg[i]).serverid == serverid)
			{
				si = (ServerInfo)m_fwqxzb.m_alServerMsg[i];
				break;
			}
		}
		if (si.maintain == 1)
		{
			Deploy val = new Deploy();
			val.m_needXBtn = false;
			val.m_bIsFoibidOtherOperate = true;
			val.m_bIsShowNotNotice = false;
			val.m_sCenterNotice = si.maintain_info;
			val.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			val.m_sButText1 = GameUI.Get().GetDicText(25017);
			Popbox1Manager.Get().Show(val, true);
		}
		else
		{
			// Both labels, the stored selection and the state icon change together, then
			// WantSelectServer reopens and refreshes the list.
			m_UILabelList[3].text = si.name;
			m_UILabelList[4].text = si.name;
			loginData.m_sSelect = si;
			UpdateLastServerSp(si.state);
			WantSelectServer();
			SetStartButtonEnable(true);
		}
	}

	public ServerInfo GetCurentServerInfo()
	{
		return loginData.m_sSelect;
	}

	/// <summary>
	/// The password field is filled only when remembering is on or the call comes from
	/// registration; the account and server fields are always filled from loginData.
	/// </summary>
	public void UpdateLoginUI(bool fromzhuce = false)
	{
		m_nameInput.text = loginData.account;
		m_nameInput.UpdateLabel ();

		if (loginData.m_bRemberPW || fromzhuce)
		{
			m_passwordInput.text = loginData.password;
			m_passwordInput.UpdateLabel();
		}
		m_UILabelList[3].text = loginData.m_sSelect.name;
		m_UILabelList[4].text = loginData.m_sSelect.name;
		UpdateLastServerSp(loginData.m_sSelect.state);
		
		if (loginData.m_sSelect.name == string.Empty || loginData.m_sSelect.ip == string.Empty || loginData.m_sSelect.port == 0)
		{
			SetStartButtonEnable(false);
		}
		else
		{
			SetStartButtonEnable(true);
		}
	}

	/// <summary>
	/// Saving on disable keeps the last typed account and server even when no login was sent.
	/// </summary>
	private void OnDisable()
	{
		SavePreferance();
	}

	/// <summary>
	/// Stores text1, the mirrored input text, not loginData.account. The password goes through
	/// Encryption, which also rewrites its shift digits under the fixed key.
	/// </summary>
	private void SavePreferance()
	{
		if (loginData != null)
		{
			if (loginData.m_bRemberPW)
			{
				PlayerPrefs.SetInt("RemPW", 1);
				PlayerPrefs.SetString("PW", Encryption(text2, true));
			}
			else
			{
				PlayerPrefs.SetInt("RemPW", 0);
			}
			PlayerPrefs.SetString("user", text1);
			PlayerPrefs.SetString("serverip", loginData.m_sSelect.ip);
			PlayerPrefs.SetInt("serverport", loginData.m_sSelect.port);
			PlayerPrefs.SetInt("serverid", loginData.m_sSelect.serverid);
			PlayerPrefs.SetInt("qyserverid", loginData.m_sSelect.qyserverid);
		}
	}

	//设置用户账号
	private bool CheckAndSetLoginData()
	{
		// Null input text fails silently, with no message.
		if (m_nameInput.mText == null || m_passwordInput.mText == null)
		{
			return false;
		}
		
		// Preferences are saved before validation, so an invalid entry is still stored.
		SavePreferance();
		
		if (m_nameInput.text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10257);
			return false;
		}
		
		if (m_passwordInput.text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10258);
			return false;
		}

		if (m_UILabelList[3].text == string.Empty || m_UILabelList[4].text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10255);
			return false;
		}
		// Only after the name, password and server checks pass are the inputs copied into the
		// shared LoginData.
		LoginManager.Get().loginData.account = m_nameInput.text;
		LoginManager.Get().loginData.password = m_passwordInput.text;
		return true;
	}

	#region 检测登录数据

	/// <summary>
	/// With login false this only reports whether the required credentials exist. With login true a
	/// missing one also shows message 10260 and starts that platform's login flow. The PC type
	/// instead validates and copies the typed inputs. Each platform needs a different set of
	/// account, password and session id, and unknown types always return false.
	/// </summary>
	public bool IsAvailUser(bool login = true)
	{
		LoginData data = LoginManager.Get().loginData;
		switch (LoginData.m_LoginType)
		{
		case Login_Type.PC___BP:
			if (!login)
			{
				if (!string.IsNullOrEmpty(LoginManager.Get().loginData.account))
				{
					return true;
				}
				return false;
			}

			
			return CheckAndSetLoginData();

		case Login_Type.IOS__PP:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectPPApp.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s360_:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectQiHoo.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__xm:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectXiaoMi.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sbdyx:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectBaidu.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sbdzf:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectBaiduPay.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__uc:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.password))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					UCCallbackMessage.Login();
				}
				return false;
			}
			return true;
		case Login_Type.IOS__QY:
		case Login_Type.ias__qy:
		case Login_Type.iasqytw:
		case Login_Type.IOS__Q9:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectWelnoRia.rloadLogin();
				}
				return false;
			}
			return true;
		case Login_Type.IOS__91:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					Connect91.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__qy:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectWelnoriaAndroid.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sqytw:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectYeapGameAndroid.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sdown:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectDownjoy.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__dj:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectDJGame.Login();
				}
				return false;
			}
			return true;
		case Login_Type.ios__dj:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectDJGame.Login();
				}
				return false;
			}
			return true;
		case Login_Type.agsqytw:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectGWGooglePlayAndroid.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s_mzw:
			if (string.IsNullOrEmpty(data.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectMuZhiWan.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sduok:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectDuoku.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_skeke:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectOppo.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sipay:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.password))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectIpay.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sip00:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.password))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectIp00.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_svivo:
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.password) || string.IsNullOrEmpty(data.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectVivo.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s0086:
			// For this type a missing account or password opens a two-button popup whose second
			// button quits the game, rather than starting a platform login.
			if (string.IsNullOrEmpty(data.account) || string.IsNullOrEmpty(data.password))
			{
				if (login)
				{
					Deploy val = new Deploy();
					val.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
					val.m_Function1 = null;
					val.m_Function2 = new Func2(QuitGame);
					val.m_iButtonWordCnt = 2;
					val.m_sButText1 = GameUI.Get().GetDicText(25016);
					val.m_sButText2 = GameUI.Get().GetDicText(25017);
					val.m_sLeftNotice = GameUI.Get().GetDicText(10257) + GameUI.Get().GetDicText(10260);
					Popbox2Manager.Get().Show(val, true);
				}
				return false;
			}
			return true;
		default:
			return false;
		}
	}

	private void QuitGame(bool s)
	{
		GameClient.QuitGame();
	}
	
	#endregion

	public void SetDefaultServer(UILabel lastserver, ServerInfo si)
	{
		lastserver.text = si.name;
		m_UILabelList[3].text = si.name;
		m_UILabelList[4].text = si.name;
		loginData.m_sSelect = si;
		UpdateLastServerSp(si.state);
	}

	/// <summary>
	/// Maps server state to an icon: 0, 1 and 5 have their own sprites, and 2, 3, 4 and any other
	/// value share one. State 5 also disables the last-server button's collider, and no branch here
	/// enables it again.
	/// </summary>
	private void UpdateLastServerSp(int state)
	{
		m_lastServerSp.color = Color.white;
		switch(state)
		{
		case 0:
			m_lastServerSp.spriteName = "tuijian";
			break;
		case 1:
			m_lastServerSp.spriteName = "xinfu";
			break;
		case 2:
			m_lastServerSp.spriteName = "baoman";
			break;
		case 3:
			m_lastServerSp.spriteName = "baoman";
			break;
		case 4:
			m_lastServerSp.spriteName = "baoman";
			break;
		case 5:
			m_lastServerSp.spriteName = "weihu";
			m_lastServerBtn.collider.enabled = false;
			break;
		default:
			m_lastServerSp.spriteName = "baoman";
			break;
		}
	}

	/// <summary>
	/// Clearing the flag makes StartGame and ShowUI take the normal login path again.
	/// </summary>
	private void ServerFromLogin()
	{
		LoginManager.Get().fromCreateRoleBoard = false;
	}

	/// <summary>
	/// Puts the start button back to its start art and clears the warning text.
	/// </summary>
	public void ResetUI()
	{
		warningLb.text = string.Empty;
		m_startLabel.text = string.Empty;
		m_startSprite.spriteName = "kaishiyouxi";
		m_startSprite.MakePixelPerfect();
	}
}
