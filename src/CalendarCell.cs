/*
 * Drives one day cell of a calendar grid. Awake caches the child label and sprites, SetDate fills
 * them in and records the day's flags, and OnClick reads those flags. A click on today sends
 * SendQianDaoAndBuQianMsg at once, while a click on an omitted day opens a two-button popup whose
 * second button runs BuQian. SetDate must run before any click, since OnClick reads only the
 * fields it stores.
 */
using UnityEngine;

public class CalendarCell : MonoBehaviour 
{
	UILabel m_lblToday;
	BagItemBroad m_bagItemBoard;

	UISprite m_sprDuiGou;
	UISprite m_sprJieRi;
	UISprite m_sprToday;	

	UISprite m_sprIcon;
	UISprite m_sprGray;
	
	bool m_bIsYiQianDao = false;
	bool m_bIsToday = false;
	bool m_bisOmit = false;
	
	int m_iDay = 0;
	
	// Use this for initialization
	void Awake () 
	{
		// FindChild returns null when a child with this exact name is missing, so renaming a child
		// in the prefab makes the GetComponent call throw here.
		m_lblToday = transform.FindChild("Label(day)").GetComponent<UILabel>();
		m_bagItemBoard = transform.GetComponent<BagItemBroad>();

		m_sprDuiGou = transform.FindChild("Sprite (duigou)").GetComponent<UISprite>();

		m_sprJieRi = transform.FindChild("Sprite (jieri)").GetComponent<UISprite>();

		m_sprToday = transform.FindChild("Sprite (dangtian)").GetComponent<UISprite>();

		m_sprIcon = transform.FindChild("Sprite (icon)").GetComponent<UISprite>();

		m_sprGray = transform.FindChild("Sprite (gray)").GetComponent<UISprite>();
	}
	
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{}


	/// <summary>
	/// The day and flags are stored before the IsShow check, so a hidden cell still keeps them; a
	/// cell is hidden by scaling it to zero rather than by deactivating it.
	/// </summary>
	public void SetDate(bool IsShow, int day, bool IsToday, bool IsJieRi, bool IsYiQianDao,bool isOmit, Item itemtemp)
	{
		m_iDay = day;
		m_bIsToday = IsToday;
		m_bIsYiQianDao = IsYiQianDao;
		m_bisOmit = isOmit;

		transform.localScale = IsShow ? Vector3.one :Vector3.zero;
		if(!IsShow) return;

		m_lblToday.text = m_iDay.ToString();
		m_sprToday.alpha = IsToday ? 1 : 0;
		m_sprJieRi.alpha = IsJieRi ? 1 : 0;

		if(m_bIsYiQianDao)
		{
			m_sprGray.alpha = 1f;
			m_sprDuiGou.alpha = 1f;
		}
		else
		{
			m_sprGray.alpha = 0f;
			m_sprDuiGou.alpha = 0f;
		}
		
		// With a null item, the BagItemBroad keeps whatever it showed after an earlier call.
		if(itemtemp != null)
		{
			m_bagItemBoard.m_IsShowRank = false;
			m_bagItemBoard.Refresh(itemtemp);
		}

		// Tips are turned off for today's cell while it is not yet marked, and for omitted days,
		// because clicks on those cells start an action. For example, IsToday true with
		// IsYiQianDao true turns tips on.
		if( (IsToday && !m_bIsYiQianDao) || m_bisOmit )
		{
			m_bagItemBoard.m_bIsShowTIps = false;
		}
		else
		{
			m_bagItemBoard.m_bIsShowTIps = true;
		}
		

	}
	
	void OnClick()
	{
		if(m_bIsToday)
        {
            SendQianDaoAndBuQianMsg msg = new SendQianDaoAndBuQianMsg();
            // The cast keeps only the low 8 bits, so this works only for day numbers up to 255.
            msg.m_day = (byte)m_iDay;
            msg.Send();
        }
		else if(m_bisOmit)
		{
            // The dictionary text serves as a format string, and the PatchSignInCost global text
            // is placed into it.
            string boxText = GameUI.Get().GetDicText(50062);
            string yuanbao = GameUI.Get().GetGlobalText("PatchSignInCost");
            Deploy deploy = new Deploy();
            deploy.m_bIsFoibidOtherOperate = true;
            deploy.m_sCenterNotice = string.Format(boxText, yuanbao);
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
            deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
            deploy.m_Function2 = new Func2(BuQian);
            Popbox2Manager.Get().Show(deploy, true);
		}
	}

    /// <summary>
    /// Popup callback whose bool argument is not read. Convert.ToInt32 throws if the global text is
    /// not numeric. When the player's balance is below the cost, a notice is shown and no message
    /// is sent.
    /// </summary>
    void BuQian(bool s)
    {
        int yuanbao = System.Convert.ToInt32(GameUI.Get().GetGlobalText("PatchSignInCost"));
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() < yuanbao)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        SendQianDaoAndBuQianMsg msg = new SendQianDaoAndBuQianMsg();
        msg.m_day = (byte)m_iDay;
        msg.Send();
    }
}
