/*
 * Shows a paged grid of server buttons built from JSON server records, and marks the selected
 * server and a fallback server. After the first refresh it starts a two-step tick chain that asks
 * for the account's last server and selects it. Refresh parses every record into m_alServerMsg,
 * builds a pool of twelve cloned cells once through InitBroad, fills the cells for curPage and
 * hides the rest. PageLeft, PageRight and ShowPageOne change curPage and run Refresh again on the
 * login server list. commendServer is set in Refresh and read by ConnectCommendServer when no last
 * server matches.
 */
using UnityEngine;
using System;
using System.Collections;

public class FuwuqiXuanzeBroad : MonoBehaviour {

	/// <summary>
	/// Cells per page. With lineW of 3 columns, InitBroad builds 12 / 3 = 4 rows.
	/// </summary>
	private const int countPerPage = 12;
	private GameObject m_GMItem;
    private UILabel last_serverLabel;
	private UILabel tuijian_Label;
	
	private Transform pivot;
	private Transform m_leftTransf;
	private Transform m_rightTransf;
	
	/// <summary>
	/// Spacing between cells: each column steps 280 to the right and each row steps 55 down. For
	/// example, row 2, column 1 sits at (280, -110).
	/// </summary>
	private Vector2 intervalV2 = new Vector2(280, -55);
	private int lineW = 3;
	/// <summary>
	/// Pool of cloned cells. It is filled once by InitBroad and reused for every page, so each fill
	/// has to reset any state a previous page left on a cell.
	/// </summary>
	private ArrayList m_GMItems = new ArrayList();
	/// <summary>
	/// Parsed ServerInfo records in the same order as the source list, rebuilt on every Refresh.
	/// Page slices index into it.
	/// </summary>
	public ArrayList m_alServerMsg = new ArrayList();
	private Transform m_selectSprite;
	/// <summary>
	/// One-based page index, kept between 1 and totalPage by PageLeft and PageRight.
	/// </summary>
	private int curPage = 1;
	private int totalPage = 1;
	
	/// <summary>
	/// Fallback server: the first record with state 0 that is found while this object's ip is still
	/// null. It persists across Refresh calls, so later refreshes do not replace it once it is set.
	/// </summary>
	private ServerInfo commendServer = new ServerInfo();
	
	/// <summary>
	/// Looks up child objects by fixed paths. The "Tuijian Button" object is both the
	/// fallback-server button and the template that the grid cells are cloned from.
	/// </summary>
	public void Awake()
	{		
		m_selectSprite = this.transform.FindChild("Pivot TopLeft/Sprite (selected)");
		m_selectSprite.gameObject.SetActive(false);
		
		m_GMItem = transform.FindChild("Tuijian Button").gameObject;
		
		tuijian_Label = m_GMItem.transform.FindChild("Label").GetComponent<UILabel>();
		
		// The default text is later compared against the same dictionary entry (see Refresh) to
		// tell whether the label still needs the fallback server's name.
		tuijian_Label.text = GameUI.Get().GetDicText(24037);
		
		last_serverLabel = this.transform.FindChild("Played Button/Label").GetComponent<UILabel>();
		
		pivot = transform.FindChild("Pivot TopLeft");
		
		m_leftTransf = this.transform.FindChild("Left Button");
		
		// The arrow buttons are optional. Without "Left Button", neither arrow is wired and
		// ShowLeftOrRightButton returns at once. When the left button exists, the right one is
		// expected too.
		if (m_leftTransf != null)
		{
			m_leftTransf.GetComponent<UIButtonMessage>().target = this.gameObject;
			
			m_rightTransf = this.transform.FindChild("Right Button");
			
			m_rightTransf.GetComponent<UIButtonMessage>().target = this.gameObject;
		}
	}
	

	/// <summary>
	/// Parses the whole list, then shows the slice for curPage. Example: 25 servers give totalPage
	/// 3, and page 3 shows only index 24.
	/// </summary>
	public void Refresh(ArrayList array, int page = 1)
    {
        last_serverLabel.text = LoginManager.Get().loginBroad.m_UILabelList[3].text;
		// Ceiling division: for example, 25 records at 12 per page give 3 pages.
		totalPage = CalculateTotalPage(array.Count, countPerPage);
		ShowLeftOrRightButton();
		
		m_alServerMsg.Clear();
		
        for (int i = 0; i < array.Count; ++i)
        {
            string s = array[i].ToString();
            ServerInfo group = new ServerInfo();

            group.isopen = Convert.ToInt32(JsonForIOS.GetValue(s, "open"));
            group.ip = JsonForIOS.GetValue(s, "server_ip");
            group.name = JsonForIOS.GetValue(s, "server_name");
            group.port = Convert.ToInt32(JsonForIOS.GetValue(s, "server_port"));

            group.serverid = Convert.ToInt32(JsonForIOS.GetValue(s, "server_id"));
            group.state = Convert.ToInt32(JsonForIOS.GetValue(s, "state"));
            group.maxuser = Convert.ToInt32(JsonForIOS.GetValue(s, "max_user"));
            group.test = Convert.ToInt32(JsonForIOS.GetValue(s, "test"));
            group.isnew = Convert.ToInt32(JsonForIOS.GetValue(s, "is_new"));
            group.reconnect = Convert.ToInt32(JsonForIOS.GetValue(s, "reconnect"));

            // For these login types, the gw_ fields override the record. A gateway name other than
            // "0" replaces the name, and a gateway state of 0 then forces state 5, which shows the
            // cell greyed and unclickable.
            if (LoginData.m_LoginType == Login_Type.IOS__QY || LoginData.m_LoginType == Login_Type.IOS__Q9 ||
                LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.a_s__qy ||
                LoginData.m_LoginType == Login_Type.iasqytw || LoginData.m_LoginType == Login_Type.a_sqytw ||
                LoginData.m_LoginType == Login_Type.agsqytw)
            {
                group.qyservername = JsonForIOS.GetValue(s, "gw_server_name");
                group.qyserverid = Convert.ToInt32(JsonForIOS.GetValue(s, "gw_server_number"));
                group.qyserverstate = Convert.ToInt32(JsonForIOS.GetValue(s, "gw_server_state"));

                if (group.qyservername != "0")
                {
                    group.name = group.qyservername;

                    if (group.qyserverstate == 0)
                        group.state = 5;

                }
            }
            

            m_alServerMsg.Add(group);

            // The fallback button receives the server id through iPara. Its label changes only
            // while it still shows the default dictionary text, so a name written earlier is kept.
            if (group.state == 0 && commendServer.ip == null)
            {
                commendServer = group;
				m_GMItem.GetComponent<UIMyButtonMessage>().iPara = group.serverid;	
				
				if (tuijian_Label.text == GameUI.Get().GetDicText(24037))
				{
               	 tuijian_Label.text = group.name;
				}
            }
        }

		//get current page actual count
		int count = CalculateCurPageCount(array.Count, countPerPage, curPage);
		
		// Builds the cell pool only on the first call. Later calls return straight away.
		InitBroad(count);
		
		// Hidden before the loop, so it reappears only if the selected server is on this page.
		m_selectSprite.gameObject.SetActive(false);
		
		int j = 0;
		// i walks the global indices of this page and j walks the local cell. For example, page 2
		// reads records 12–23 into cells 0–11.
		for (int i = (curPage - 1) * countPerPage; i < (curPage - 1) * countPerPage + count; ++i)
		{
			(m_GMItems[j] as GameObject).transform.localScale = Vector3.one;
			(m_GMItems[j] as GameObject).SetActive(true);
			
			ServerInfo sg = (ServerInfo)m_alServerMsg[i];
			
			UILabel itemLabel = (m_GMItems[j] as GameObject).transform.FindChild("Label").GetComponent<UILabel>();
			
			if (itemLabel != null)
			{
				itemLabel.text = sg.name;
			}
			
			
			// There is a single selection marker, reparented onto the cell of the selected server.
			// When that server is not on this page, the marker stays hidden.
			if (sg.serverid == LoginManager.Get().loginData.m_sSelect.serverid)
			{
				m_selectSprite.gameObject.SetActive(true);
				
				// Reparenting makes the marker follow the cell. A local z of -3 puts it in front
				// of the cell.
				m_selectSprite.transform.parent = (m_GMItems[j] as GameObject).transform;
				
				m_selectSprite.transform.localPosition = new Vector3(0, 1, -3);
				

			}
	
			(m_GMItems[j] as GameObject).GetComponent<UIMyButtonMessage>().iPara = sg.serverid;	
			
			// The label colour is reset to white on each fill because a reused cell may still be
			// grey from a state-5 server on another page.
			UISprite sp = ((m_GMItems[j] as GameObject).transform.FindChild("state_sprite")).GetComponent<UISprite>();

            itemLabel.color = Color.white;
					
			if (sp != null)
			{
            #region Refresh_sprite_name
            // States 0 and 1 each have their own sprite. States 2–4 and any unknown state share
            // one sprite. Only state 5 greys the label and disables the collider.
            switch (sg.state)
            {
                case 0:
                    sp.spriteName = "tuijian";
                    break;
                case 1:
                    sp.spriteName = "xinfu";
                    break;
                case 2:
                    sp.spriteName = "baoman";
                    break;
                case 3:
                    sp.spriteName = "baoman";
                    break;
                case 4:
                    sp.spriteName = "baoman";
                    break;
                case 5:
                    sp.spriteName = "weihu";
                    itemLabel.color = Color.gray;
                    (m_GMItems[j] as GameObject).collider.enabled = false;
                    break;
                default:
                    sp.spriteName = "baoman";
                    break;
            }
            #endregion

            // Turns the collider back on for a cell that was disabled while it showed a state-5
            // server.
            if (sg.state != 5 && !(m_GMItems[j] as GameObject).collider.enabled)
            {
                (m_GMItems[j] as GameObject).collider.enabled = true;
            }

            // Resizes the sprite to its native size after its name changes.
            sp.MakePixelPerfect();
			}
			
			++j;
		}
		
		//hide additional items
		if (count < m_GMItems.Count)
		{
			// Clears and hides the unused cells. Example: 25 servers on page 3 give count 1, so
			// cells 1–11 are hidden.
			for (int i = count; i < m_GMItems.Count; ++i)
			{
				(m_GMItems[i] as GameObject).transform.FindChild("Label").GetComponent<UILabel>().text = String.Empty;
				
				(m_GMItems[i] as GameObject).transform.localScale = Vector3.zero;
				
				(m_GMItems[i] as GameObject).SetActive(false);
			}
		}
		
		// LoginManager.isRefreshed makes the last-server lookup start only on the first Refresh
		// that sees the flag unset.
		if (!LoginManager.Get().isRefreshed)
		{
			new LoadCommond(TickLoadGetLastLoginServerID);
		}
		
		LoginManager.Get().isRefreshed = true;
    }

    /// <summary>
    /// Resets to the first page and rebuilds the grid from the login server list.
    /// </summary>
    public void ShowPageOne()
    {
        curPage = 1;
        Refresh(LoginManager.Get().loginData.serverlist, curPage);
        ShowLeftOrRightButton();
    }

    /// <summary>
    /// Returns false until IsAvailUser(false) succeeds. It then shows the PC or mobile login panel,
    /// connects to the billing server, sends the account in SeReNM_BL_SERVER_ID and queues
    /// TickLoadCheckLastServer.
    /// </summary>
    private bool TickLoadGetLastLoginServerID()
    {
        if (LoginManager.Get().loginBroad.IsAvailUser(false) == false)
        {
            return false;
        }

        Debug.Log("TickLoadGetLastLoginServerID");

        if (LoginData.m_LoginType == Login_Type.PC___BP)
            {
                LoginManager.Get().loginBroad.ShowDenglu();
            }
            else
            {
                LoginManager.Get().loginBroad.ShowMobileDenglu();
            }

            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_BL_SERVER_ID getLastServer = new SeReNM_BL_SERVER_ID();
            getLastServer.account = LoginManager.Get().GetAccount(LoginManager.Get().loginData.account);
            Debug.Log("SeReNM_BL_SERVER_ID msg " + getLastServer.account);
            getLastServer.Send();

        new LoadCommond(TickLoadCheckLastServer);

        return true;
    }

    /// <summary>
    /// Returns false while LoginData.lastserverid is empty and runs the existence check once it
    /// holds a value.
    /// </summary>
    private bool TickLoadCheckLastServer()
    {
        if (LoginData.lastserverid == String.Empty)
            return false;

        CheckLastServerExistence();
        return true;
    }

	/// <summary>
	/// Clears the label, then chooses a default. A lastserverid of "0" goes straight to the
	/// fallback. Otherwise the first record whose serverid text equals lastserverid becomes the
	/// default. With no match, the fallback is used.
	/// </summary>
	private void CheckLastServerExistence ()
	{
            last_serverLabel.text = String.Empty;
            if (LoginData.lastserverid == "0")
            {
                ConnectCommendServer();
                return;
            }

		for (int i = 0; i < m_alServerMsg.Count; ++i)
		{
			string mLastServerID = LoginData.lastserverid;
			
                ServerInfo m_Server = (ServerInfo)m_alServerMsg[i];
                
                // The comparison is on strings, so "12" matches server 12 but a padded form such
                // as "012" does not.
                if (mLastServerID == m_Server.serverid.ToString())
				{	
                    LoginManager.Get().loginBroad.SetDefaultServer(last_serverLabel, (ServerInfo)m_alServerMsg[i]);
					return;
				}
		}
            
		
            if (last_serverLabel.text == String.Empty)
            {	
			ConnectCommendServer();
		}
	}
	
	/// <summary>
	/// When a fallback server exists, it is made the default and the game starts. Otherwise the
	/// selection fields, two loginBroad labels and the last-server sprite colour are cleared, so
	/// nothing appears selected.
	/// </summary>
	private void ConnectCommendServer()
	{
		Debug.Log("Log on commend server");
            if (commendServer.ip != null)
            {
                LoginManager.Get().loginBroad.SetDefaultServer(last_serverLabel, commendServer);
                LoginManager.Get().loginBroad.StartGame();
            }
            else
            {
                LoginManager.Get().loginData.m_sSelect.name = String.Empty;
                LoginManager.Get().loginData.m_sSelect.qyservername = String.Empty;
                LoginManager.Get().loginData.m_sSelect.ip = String.Empty;
                LoginManager.Get().loginData.m_sSelect.serverid = 0;
                LoginManager.Get().loginData.m_sSelect.qyserverid = 0;
                LoginManager.Get().loginBroad.m_UILabelList[3].text = String.Empty;
                LoginManager.Get().loginBroad.m_UILabelList[4].text = String.Empty;
                LoginManager.Get().loginBroad.m_lastServerSp.color = Color.clear;
            }
	}
	
	/// <summary>
	/// Clones m_GMItem into lineCnt rows of lineW columns under pivot, which gives 12 cells named
	/// "Server{row}_{col}". For example, Server1_2 is placed at (560, -55).
	/// </summary>
	public void InitBroad(int allCount, int w = 4)
	{
		
		
		if (m_GMItems.Count > 0)
			return;
		
		int lineCnt =  CalculateTotalPage(countPerPage, lineW);
		
		for (int i = 0; i < lineCnt; ++i)
		{
			for (int j = 0; j < lineW; ++j)
			{
				GameObject newBroadCell = Instantiate(m_GMItem) as GameObject;
				
				newBroadCell.transform.parent = pivot;
				
				newBroadCell.transform.localPosition = new Vector3(j * intervalV2.x, i * intervalV2.y, 0);
				
				newBroadCell.transform.localScale = m_GMItem.transform.localScale;
				
				newBroadCell.name = "Server" + i.ToString() + "_" + j.ToString();
				
				m_GMItems.Add(newBroadCell);
			}
		}
	}
	
	/// <summary>
	/// Copies the current selection's name into the last-server label.
	/// </summary>
	public void RefreshSelectedServer()
	{
		last_serverLabel.text = LoginManager.Get().loginData.m_sSelect.name;
	}
	
	/// <summary>
	/// Moves back one page when curPage is above 1, then refreshes and updates the arrows.
	/// </summary>
	private void PageLeft()
	{
		if (curPage > 1)
		{
			--curPage;
			Refresh(LoginManager.Get().loginData.serverlist, curPage);
			ShowLeftOrRightButton();
		}	
	}
	
	/// <summary>
	/// Moves forward one page when curPage is below totalPage.
	/// </summary>
	private void PageRight()
	{
		if (curPage < totalPage)
		{
			++curPage;
			Refresh(LoginManager.Get().loginData.serverlist, curPage);
			ShowLeftOrRightButton();
		}	
	}
	
	/// <summary>
	/// Hides arrows by scaling them to zero instead of deactivating them. With 3 pages, page 1
	/// shows only the right arrow, page 2 shows both and page 3 shows only the left arrow.
	/// </summary>
	private void ShowLeftOrRightButton()
	{
		if (m_leftTransf == null)
			return;
		
		if (totalPage == 1)
		{
			m_leftTransf.localScale = Vector3.zero;
			m_rightTransf.localScale = Vector3.zero;
		}
		else if (curPage == 1)
		{
			m_leftTransf.localScale = Vector3.zero;
			m_rightTransf.localScale = Vector3.one;
		}
		else if (curPage == totalPage)
		{
			m_leftTransf.localScale = Vector3.one;
			m_rightTransf.localScale = Vector3.zero;
		}
		else
		{
			m_leftTransf.localScale = Vector3.one;
			m_rightTransf.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// Ceiling division: 25/12 gives 2 with remainder 1, so 3 pages, and 24 gives exactly 2.
	/// InitBroad also uses it to get the row count.
	/// </summary>
	private int CalculateTotalPage(int max, int perpagecount)
	{
		int totalpage = ((max % perpagecount) == 0) ? (max / perpagecount) : ((max / perpagecount) + 1);
		
		return totalpage;
	}
	
	/// <summary>
	/// Items on a page: min(page × per page, total) − (page − 1) × per page. For 25 items on page
	/// 3: min(36, 25) − 24 = 1.
	/// </summary>
	private int CalculateCurPageCount(int max, int perpagecount, int curpage)
	{
		return Mathf.Min(curpage * perpagecount, max) - (curpage - 1) * perpagecount;
	}
}
