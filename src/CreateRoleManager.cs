/*
 * Handles role creation before entering the game. SetChoice tracks sex and profession, picks the
 * skeleton and head id, and asks the server for random names, which arrive in SetRandomName.
 * Commit validates the typed name with isValidName and sends CreateRoleMsg. CreateRoleResult
 * either shows the error on the board or stores the new role and calls SendEnterMap, which
 * connects to the gateway held in createRoleData and asks to enter the map. EnterScene then swaps
 * the login screens for the in-game HUD. Init must run first so createRoleData and the name limits
 * exist.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Collections;
using UnityEngine;

public class CreateRoleManager : UIBase
{
	private static CreateRoleManager m_Manager = null;

	public CreateRoleData createRoleData;
    public CreateRoleNewBoard createRoleBroad;
    public char[] invalidchar;
    /// <summary>
    /// Banned words read by isValidName. ChatManager.Init takes this same object, so chat uses it
    /// too.
    /// </summary>
    public ArrayList abuselist = new ArrayList();
    /// <summary>
    /// Name-table indices from the last random-name reply, -1 before any reply. They are sent back
    /// with each new request.
    /// </summary>
    public short randomfirstindex = -1;
    public short randomlastindex = -1;
	public FileLoader m_ResFile;

    /// <summary>
    /// Both stay 0 until InitNameLengthData reads the limits from the globalconf table.
    /// </summary>
    public int m_NameLengthMax = 0;
    public int m_NameLengthMin = 0;
	
	public CreateRoleManager()
	{}

	public static CreateRoleManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new CreateRoleManager();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "CreateRoleManager";
		m_SrcName = "CreateRoleNewBoard";
		createRoleData = new CreateRoleData();
        InitNameLengthData();
		// Includes the space, so any name containing a space is rejected.
		invalidchar = new char[]{'*','#',' ','\\','/','*','(',')','[',']','{','}','@','%','&','+','=',',','.','/','?',';',':','\'','"'};
	}

	public void SetChoice(short sex, short prof)
	{
        if (createRoleBroad != null)
        {
            // The board's current text is read first, so a name typed since the last call decides
            // whether a new random name is needed.
            createRoleData.roleName = createRoleBroad.m_Input.text;
        }
		bool change = false;
		if (createRoleData.roleSex != sex)
		{
			createRoleData.roleSex = sex;
			change = true;
		}

        // A random name is requested for an empty field, or when the field still holds the last
        // random name and the sex changed. A name the player typed is kept.
        if (createRoleData.roleName == string.Empty)
        {
            SendRandomNameMsg();
        }
        else if (createRoleData.roleName == createRoleData.lastrandomname)
        {
            if (change == true)
            {
                SendRandomNameMsg();
            }
        }

        // The profession is checked after the name request, so changing only the profession never
        // fetches a new name.
        if (createRoleData.roleProf != prof)
        {
            createRoleData.roleProf = prof;
            change = true;
        }
		if (change)
		{
			// Each sex and profession pair maps to a skeleton and a negative head id; female
			// master gives FemaleMaster and -4. Other values leave both unchanged.
			if (sex == (short)SexType.MALE && prof == (short)Vocation.WARRIOR)
			{
				createRoleData.roleModel = SkeletonType.MaleWarrior;
				createRoleData.roleheadid = -1;
			}
			else if (sex == (short)SexType.MALE && prof == (short)Vocation.MASTER)
			{
				createRoleData.roleModel = SkeletonType.MaleMaster;
				createRoleData.roleheadid = -2;
			}
			else if (sex == (short)SexType.FEMALE && prof == (short)Vocation.WARRIOR)
			{
				createRoleData.roleModel = SkeletonType.FemaleWarrior;
				createRoleData.roleheadid = -3;
			}
			else if (sex == (short)SexType.FEMALE && prof == (short)Vocation.MASTER)
			{
				createRoleData.roleModel = SkeletonType.FemaleMaster;
				createRoleData.roleheadid = -4;
			}
		}
	}

	public void SendRandomNameMsg()
	{
		RandomNameMsg msg = new RandomNameMsg();
        msg.sex = createRoleData.roleSex;
        msg.firstnameIndex = this.randomfirstindex;
        msg.lastnameIndex = this.randomlastindex;
		msg.Send();
	}

    public void SetRandomName(int errcode, short sex, short indexfirstname, short indexlastname)
    {
        // Error code 1 shows a warning and keeps the old indices. Any other code is taken as
        // success.
        if (errcode == 1)
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14022));
            }
        }
        else
        {
            this.randomfirstindex = indexfirstname;
            this.randomlastindex = indexlastname;
            if (createRoleBroad != null)
            {
                createRoleBroad.SetRandomNameToText(sex);
            }
        }
    }

	public bool isValidName(string rolename)
	{
        if (rolename == string.Empty)
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14016));
            }
            return false;
        }

        // The name goes to UTF-8 and then UTF-16, so the count is in UTF-16 code units: "abc"
        // counts 3, and a character outside the basic plane counts 2.
        System.Text.Encoding utf8;
        System.Text.Encoding unicode;
        utf8 = System.Text.Encoding.UTF8;
        unicode = System.Text.Encoding.Unicode;
        byte[] utfByte = System.Text.Encoding.UTF8.GetBytes(rolename);
        byte[] unicodeByte = System.Text.Encoding.Convert(utf8, unicode, utfByte);
        int unicodeCharCount = System.Text.Encoding.Unicode.GetCharCount(unicodeByte);

        // The bounds are inclusive. With min 2 and max 12, a 12-unit name passes and a 13-unit one
        // fails.
        if (unicodeCharCount < m_NameLengthMin || unicodeCharCount > m_NameLengthMax)
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14001));
            }
            return false;
        }

		// Checks run in order: length, forbidden characters, then banned words on the lowercased
		// name. Only the first failure is shown.
		string name = rolename.ToLower ();
		foreach (char c in invalidchar)
		{
		   	if (name.Contains(c.ToString()))
		   	{
				if (createRoleBroad != null)
				{
					createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14023));
				}
		    	return false;
		    }
		}

		foreach (string aname in abuselist)
		{
			if (name.ToLower().Contains(aname))
			{
				if (createRoleBroad != null)
				{
					// The warning names the banned word that matched.
					createRoleBroad.SetWarningText(string.Format(GameUI.Get().GetDicText(14024), aname));
				}
				return false;
			}
		}
		return true;
	}

	public void Commit()
	{
        // The warning is cleared before validation and again after sending.
        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(string.Empty);
            createRoleData.roleName = createRoleBroad.m_Input.text;
		}

		if (isValidName (createRoleData.roleName) == false)
		{
			return;
		}

		CreateRoleMsg msg = new CreateRoleMsg();
		msg.rolename = createRoleData.roleName;
		msg.sex = createRoleData.roleSex;
		msg.prof = createRoleData.roleProf;
        // The head id from SetChoice, -1 to -4, is sent as the model.
        msg.m_Model = (short)createRoleData.roleheadid;
		msg.Send();
        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(string.Empty);
        }
    }

	public override void Show(bool isShow)
	{
        if (isShow)
        {
            LoginManager.Get().Show(false);
        }
        
        // Once a name exists, the board is only toggled and its start button refreshed, with no
        // load and no reset of the selection.
        if (createRoleData.roleName != string.Empty)
        {
            if (createRoleBroad != null)
            {
                m_isOpen = isShow;
                createRoleBroad.gameObject.SetActiveRecursively(isShow);
                createRoleBroad.UpdateStartBtn();
            }
            return;
        }
		// old records whether the board was already open, so the first role icon is selected only
		// when it opens from closed.
		bool old = m_isOpen;
		m_isOpen = isShow;

		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI eui = EUI.Get();
			eui.Load(m_SrcName);
		}
		// A visible popup box is hidden before this board appears.
		if (Popbox1Manager.Get().m_broad != null
		    && Popbox1Manager.Get().m_broad.gameObject.active)
		{
			Popbox1Manager.Get().Show(false);
		}
        if (createRoleBroad != null)
        {
            createRoleBroad.gameObject.SetActiveRecursively(isShow);
            createRoleBroad.InitClose();
			if( !old )
			{
            createRoleBroad.ClickRoleIconEvent(0);
			}
        }
	}

	public void CreateRoleResult(short errcode, long roleid, string rolename)
	{
		string text = string.Empty;
		switch (errcode)
		{
		case 0:
			// On success, text stays empty, so the board's warning is cleared while the map entry
			// starts.
			createRoleData.roleid = roleid;
			createRoleData.roleName = rolename;
			SendEnterMap();
			break;
		case 1:
			text = GameUI.Get().GetDicText(14025);
			break;
		case 2:
			text = GameUI.Get().GetDicText(14026);
			break;
		case 3:
			text = GameUI.Get().GetDicText(14027);
			break;
		default:
			text = GameUI.Get().GetDicText(14028);
			break;
		}
        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(text);
        }
	}

	public void SendEnterMap()
	{
		// The gateway connection is opened before the enter-map request is built and sent.
		GameClient.m_Game.ConnectServer(createRoleData.gwsip, createRoleData.gwsport);		
		ApplyForEnterMap msg = new ApplyForEnterMap();
		msg.roleid = createRoleData.roleid;
        msg.account = createRoleData.account;
        msg.rolename = createRoleData.roleName;
        msg.m_iMapId = GameMain.m_sGameMain.m_iCurEnteringMapId;
        // 0 when the DownloadComplete preference was never set.
        msg.m_LoadSceneState = (byte)PlayerPrefs.GetInt("DownloadComplete",0);
        // OS code: 1 for iPhone, 2 for Android, 0 for anything else.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            msg.m_i1UserOSType = 1;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            msg.m_i1UserOSType = 2;
        }
        else
        {
            msg.m_i1UserOSType = 0;
        }
        msg.gid = SeReNM_LOGINBilling.gid;
		msg.Send();
		GameUI.Get().ShowIndicator(true);
	}

	/// <summary>
	/// Switches from the login flow to the game HUD. It closes this board if open, shows the
	/// shortcut, main, muster and tracking panels and blood bars, hides stick, tooltip and general
	/// icons, and closes the login, registration and announcement boards if they are open.
	/// </summary>
	public void EnterScene()
	{
		if (m_isOpen == true)
		{
			Show(false);
		}
		ShortcutManager.Get().Show(true);
		MainManager.Get().Show(true);
		MusterManager.Get().Show(true);
		ZhuizongManager.Get().Show(true);
		StickManager.Get().Show(false);
		ToolTipManager.Get().Show(false);
		BloodBarBoardManager.Get().Show();
		GeneralIconBoardManager.Get().Show(false);
		
		if (LoginManager.Get().m_isOpen == true)
		{
			LoginManager.Get().Show(false);
		}
		if(ZhuceManager.Get().m_isOpen == true)
		{
			ZhuceManager.Get().Show(false);
		}

		if(AnouncementBoardManager.Get().m_isOpen)
		{
			AnouncementBoardManager.Get().Show(false);
		}

		RechargeManager.Get().LoadAni();
	}

    private void InitNameLengthData()
    {
        // Loads only while both limits are 0, so the table is read once unless it yields 0 for
        // both.
        if (m_NameLengthMax == 0 && m_NameLengthMin == 0)
        {
            Table globalTable = TableManager.Get().GetTableFrom("globalconf");
            this.m_NameLengthMax = System.Convert.ToInt32(globalTable.GetIniData("juesenichengmax", "Value"));
            this.m_NameLengthMin = System.Convert.ToInt32(globalTable.GetIniData("juesenichengmin", "Value"));
        }
    }

    public override void Clear()
    {
        createRoleData.ResetData();

        if (createRoleBroad != null)
        {
            createRoleBroad.ResetUI();
        }
    }
}
