/*
 * Handles the login screen's side of the login flow. ConnectGameLogin connects to the selected
 * server and sends the login request. The server's reply comes back through DealLoginOKMsg or
 * DealLoginFailMsg. A good reply copies the role fields into CreateRoleManager's createRoleData.
 * It then either enters the map or opens role creation. OpenServerList and TickLoad hand a server
 * list to the board once it exists, and most board calls are skipped while loginBroad is null.
 */
using UnityEngine;
using System.Collections;

public class LoginManager : UIBase
{
    /// <summary>
    /// Single shared instance, created lazily by Get.
    /// </summary>
    public static LoginManager m_Manager;
    public LoginNewBroad loginBroad;
    public LoginData loginData;
    /// <summary>
    /// Not read here; Clear sets it back to zero.
    /// </summary>
    public float sendinterval;
    public bool fromCreateRoleBoard;
    public bool isRefreshed;

    //--------------------
    public LoginManager()
    {

    }

    //--------------------
    public static LoginManager Get()
    {
        // Init runs right after construction, so loginData exists before any caller gets the
        // instance.
        if (m_Manager == null)
        {
            m_Manager = new LoginManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    //--------------------
    public override void Init()
    {
        // Init also forces scene ambient light to white, a global Unity render setting, not just a
        // field on this manager.
        RenderSettings.ambientLight = Color.white;

        m_Name    = "LoginManager";
        m_SrcName = "LoginBroad";
        loginData = new LoginData();
    }

    //--------------------
    override public void Show(bool isShow)
    {
        // m_is_SendLoad makes sure the board asset is requested only once, however often
        // Show(true) is called. Until loginBroad is assigned, only m_isOpen changes.
        m_isOpen = isShow;

        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (loginBroad != null)
        {
            loginBroad.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                loginBroad.ShowUI();
            }
        }
    }
    
    //--------------------
    public void DealLoginOKMsg(
        string account,
        long roleid,
        string rolename,
        short prof,
        short model,
        int level,
        string gwsip,
        short gwsport,
        string lastlogin,
        bool isonline = false)
    {
        // An empty rolename means the account has no role yet, so profession and model are set
        // only when a role exists.
        if (rolename != string.Empty)
        {
            CreateRoleManager.Get().createRoleData.roleProf = prof;
            // Maps the signed model code to a skeleton: -4 FemaleMaster, -3 FemaleWarrior, -2
            // MaleMaster, -1 MaleWarrior. Any other value also falls back to MaleWarrior, while
            // roleheadid below keeps the raw code.
            if (model == -4)
            {
                CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.FemaleMaster;
            }
            else if (model == -3)
            {
                CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.FemaleWarrior;
            }
            else if (model == -2)
            {
                CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleMaster;
            }
            else if (model == -1)
            {
                CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleWarrior;
            }
            else
            {
                CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleWarrior;
            }

            CreateRoleManager.Get().createRoleData.roleheadid = model;
        }
        
        // These fields are written even for an empty rolename, so createRoleData always holds the
        // latest login reply; GoInitUI reads roleName back from here.
        CreateRoleManager.Get().createRoleData.roleid = roleid;
        CreateRoleManager.Get().createRoleData.roleName = rolename;
        CreateRoleManager.Get().createRoleData.roleLevel = level;
        CreateRoleManager.Get().createRoleData.gwsip = gwsip;
        CreateRoleManager.Get().createRoleData.gwsport = gwsport.ToString();
        CreateRoleManager.Get().createRoleData.lastLogin = lastlogin;
        CreateRoleManager.Get().createRoleData.account = account;
        // When isonline is set and this is not a reconnect, the player is asked first. Only the
        // popup's second button, wired to Commit, enters the map.
        if (isonline && !LoginData.m_reconnect)
        {
            string words = GameUI.Get().GetDicText(10200);
            Deploy deploy = new Deploy();
            deploy.m_bIsFoibidOtherOperate = true;
            deploy.m_bIsShowNotNotice = false;
            deploy.m_sLeftNotice = words;
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
            deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
            deploy.m_Function2 = Commit;
            Popbox2Manager.Get().Show(deploy, true);
        }
        else
        {
            // With no role the player goes to role creation; otherwise the scene init runs before
            // the enter-map request is sent.
            if (rolename == string.Empty)
            {
                GoInitUI();
            }
            else
            {
                GameInitManager.Get().gameInitBroad.ChangeSceneInit();
                CreateRoleManager.Get().SendEnterMap();
            }
        }       
    }

    /// <summary>
    /// Does the same map entry as the direct path in DealLoginOKMsg, used as the popup's
    /// second-button callback.
    /// </summary>
    public void Commit(bool b = false)
    {
        GameInitManager.Get().gameInitBroad.ChangeSceneInit();
        CreateRoleManager.Get().SendEnterMap();
    }

    private void GoInitUI()
    {
        // Hides the login board before deciding where to go. If roleName is set it enters the map
        // and returns early, so the indicator is not hidden on that path.
        Show(false);

        if (CreateRoleManager.Get().createRoleData.roleName != string.Empty)
        {
            GameInitManager.Get().gameInitBroad.ChangeSceneInit();
            CreateRoleManager.Get().SendEnterMap();
            return;
        }
        else
        {
            CreateRoleManager.Get().Show(true);
            // Opening role creation also switches the game to GAME_STATE_INIT.
            GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_INIT);
        }

        GameUI.Get().ShowIndicator(false);
    }

    //--------------------
    public void DealLoginFailMsg(string account, short errcode)
    {
        // Nothing happens while the login board is not loaded. Codes 5 and above 6 show no message
        // but still close an open Popbox1.
        if (loginBroad != null)
        {
            if (errcode == 0)//账号验证不成功
            {
                ScreenFlowWordMgr.Get().Add(10186);
            }
            else if (errcode == 1)//服务器验证帐号错误
            {
                ScreenFlowWordMgr.Get().Add(10185);
            }
            else if (errcode == 2)//未找到角色列表
            {
                // Code 2 is the only case with a modal one-button popup, and its button has no
                // callback, so it only closes the box.
                string words = GameUI.Get().GetDicText(10199);
                Deploy deploy = new Deploy();
                deploy.m_bIsFoibidOtherOperate = true;
                deploy.m_bIsShowNotNotice = false;
                deploy.m_sCenterNotice = words;
                deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                deploy.m_sButText1 = GameUI.Get().GetDicText(10202);
                deploy.m_Function1 = null;
                Popbox1Manager.Get().Show(deploy, true);
            }
            else if (errcode == 3)//密码解析错误
            {
                ScreenFlowWordMgr.Get().Add(10651);
            }
            else if (errcode == 4)
            {
                ScreenFlowWordMgr.Get().Add(14029);
            }
            else if (errcode == 6)
            {
                ScreenFlowWordMgr.Get().Add(14030);
            }

            // For every code except 2, an already visible Popbox1 is closed, so a stale popup does
            // not stay over the flow-word message.
            if (errcode != 2)
            {
                if (Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active == true)
                {
                    Popbox1Manager.Get().Show(false);
                }
            }
        }
    }

    //-------------------
    public void ConnectGameLogin(bool b = false)
    {
        string ip = loginData.m_sSelect.ip;

        // The connection must be opened before msg.Send so the login message goes to the chosen
        // server.
        GameMain.m_sGameMain.ConnectServer(ip, loginData.m_sSelect.port.ToString());

        LoginMsg msg = new LoginMsg();
        // The account goes through GetAccount, so the login type prefix is added or stripped to
        // match the login type.
        msg.account = GetAccount(loginData.account);
        Debug.Log("LoginMsg msg " + msg.account);
        msg.pwd = loginData.password;
        msg.serverid = loginData.m_sSelect.serverid;
        // Only Android sets ostype 2 and the device string; other platforms send whatever LoginMsg
        // holds by default.
        if (Application.platform == RuntimePlatform.Android)
        {
            msg.ostype = 2;
            msg.deviceGeneration = "Android";
        }
        msg.Send();
        // The server id is recorded after sending, not after a successful reply.
        loginData.m_lastLoginServerId = loginData.m_sSelect.serverid;

    }

    /// <summary>
    /// Copies the just-registered account and password from ZhuceManager so the login board can
    /// show them filled in.
    /// </summary>
    public void FromZhuceOK()
    {
        loginData.account = ZhuceManager.Get().m_zcData.account;
        loginData.password = ZhuceManager.Get().m_zcData.password;

        if (loginBroad != null)
        {
            loginBroad.UpdateLoginUI(true);
        }
    }

    //-------------------
    public void OpenServerList(System.Collections.ArrayList array)
    {
        // Drops the current connection before storing the new list; the list is shown only when
        // TickLoad succeeds.
        Net.Get().DisConect();
        loginData.serverlist = array;
        new LoadCommond(new LoadFunc(TickLoad));
    }
    /// <summary>
    /// Returns false while loginBroad is null. Once it exists it refreshes the server view with the
    /// stored list, sets apply_serverlist and returns true.
    /// </summary>
    private bool TickLoad()
    {
        if (loginBroad != null)
        {
            loginBroad.m_fwqxzb.Refresh(loginData.serverlist, 1);
            loginBroad.apply_serverlist = true;
            return true;
        }
        return false;
    }
    //--------------------
    public string GetAccount(string originalaccount)
    {
        // If the current login type is one of m_AccountWithoutLoginType, the account must not
        // carry the prefix. A prefixed account has its first seven characters removed and is
        // returned.
        for (int i = 0; i < LoginData.m_AccountWithoutLoginType.Length; i++ )
        {
            if(LoginData.m_LoginType == LoginData.m_AccountWithoutLoginType[i])
            {
                if(originalaccount.StartsWith(LoginData.m_LoginType.ToString()))
                {
                    originalaccount = originalaccount.Substring(7);
                }
                return originalaccount;
            }
        }
        // For all other types the prefix is required. For example, if the type prints as "T",
        // "abc" becomes "Tabc" and "Tabc" is returned unchanged.
        if (!originalaccount.StartsWith(LoginData.m_LoginType.ToString()))
        {
            return LoginData.m_LoginType + originalaccount;
        }

        return originalaccount;
    }

    //--------------------
    public override void Clear()
    {
        loginData.ResetData();
        sendinterval = 0;
        fromCreateRoleBoard = false;
        if (loginBroad != null)
        {
            // isRefreshed is reset only when the board exists, together with returning the server
            // list to its first page.
            isRefreshed = false;
            loginBroad.m_fwqxzb.ShowPageOne();
        }
        LoginData.lastserverid = string.Empty;
    }
}
