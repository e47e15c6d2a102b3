/*
 * Drives the daily sign-in calendar panel. Awake registers the board with EverydayQianDaoManager
 * and loads the sign_everyday and sign_ordinary tables. Start collects the labels, the five
 * streak-reward buttons and the 6×7 grid of CalendarCell components, then shows the panel.
 * UpdateAllDate, which Reset runs, reads the manager's m_Data. It lays out the month from the
 * server time, marks signed days through a per-day bit flag, and sets the state of each streak
 * button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EverydayQianDaoBoard : MonoBehaviour 
{
	/// <summary>
	/// Needs at least five sprites, because InitValue recolours indices 0 to 4 by position.
	/// </summary>
	public List<UISprite> m_PubList = new List<UISprite>();

    private UISprite m_sprCurMonth;
    private List<CalendarCell> m_CalendarList = new List<CalendarCell>();
    private LianQianPanel m_LianQianPanel;

    private List<UISprite> m_LianQianButList = new List<UISprite>();
    private List<UISprite> m_LianQianButGrayList = new List<UISprite>();
    private List<UISprite> m_LianQianButBoxList = new List<UISprite>();
    private List<UILabel> m_lblList = new List<UILabel>();    
    private UILabel m_lblSignCnt;
    /// <summary>
    /// Static, so it keeps its value across boards; UpdateAllDate sets it when it finds today's
    /// cell.
    /// </summary>
    public static bool m_bIsToDay = false;    //是否是今日登录

    Table m_EverydayTable;
    Table m_LianXuQianDaoTable;
    private int m_iDay = 0;    //今日

	void Awake()
	{
		EverydayQianDaoManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(RoleManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);

        m_EverydayTable = TableManager.Get().GetTableFrom("sign_everyday");
        m_LianXuQianDaoTable = TableManager.Get().GetTableFrom("sign_ordinary");
	}

    void Start()
    {
        InitValue();

        EverydayQianDaoManager.Get().Show(true);
    }

    private void InitValue()
    {
        m_sprCurMonth = transform.FindChild("BG/Sprite (1)").GetComponent<UISprite>();
        m_LianQianPanel = transform.FindChild("LianQianPanel").GetComponent<LianQianPanel>();

        UILabel  lblTips = transform.FindChild("Label(Tips)").GetComponent<UILabel>();
        lblTips.text = GameUI.Get().GetDicText(50060);    // 今日登陆，领取奖励

        m_lblSignCnt = transform.FindChild("Label(lianxuqiandaoTianshu)").GetComponent<UILabel>();
        m_lblSignCnt.SetLabelSize(30f);


        for (int i = 1; i <= 7; ++i)
        {
            UILabel lblWeek = transform.FindChild("BG/week/Label" + i).GetComponent<UILabel>();
            // Label1 is Sunday so the header matches the grid, whose first column is Sunday
            // (weekFirst 0). Labels 2 to 7 read 50051 to 50056.
            if (i == 1)
            {
                lblWeek.text = GameUI.Get().GetDicText(50057);    // 日
            }
            else
            {
                lblWeek.text = GameUI.Get().GetDicText(50050 + i - 1);    // 周一到周六
            }

            lblWeek.SetLabelSize(30f);
        }

        for (int i = 0; i < 5; ++i)
        {
            UILabel lbl = transform.Find("Lianqian/Button" + i + "/Label").GetComponent<UILabel>();
            lbl.SetLabelSize(24f);
            m_lblList.Add(lbl);

            UISprite spr = transform.Find("Lianqian/Button" + i + "/Sprite (anniuwaifaguang)").GetComponent<UISprite>();
            m_LianQianButList.Add(spr);
            spr = transform.Find("Lianqian/Button" + i + "/Sprite (gray)").GetComponent<UISprite>();
            m_LianQianButGrayList.Add(spr);
            spr = transform.Find("Lianqian/Button" + i + "/Sprite (liwuhe1)").GetComponent<UISprite>();
            m_LianQianButBoxList.Add(spr);
        }

        // The cells are added row by row, so list index i is row i/7, column i%7, giving 42 cells
        // in all.
        for (int i = 0; i < 6; ++i)
        {
            for (int j = 0; j < 7; ++j)
            {
                m_CalendarList.Add(transform.FindChild("Calendar/line" + i + "/item" + j).GetComponent<CalendarCell>());
            }
        }

		foreach(UISprite spr in m_PubList)
		{
			spr.atlas = GameUI.Get().m_PubBGAtlas;
		}
		// The first two sprites take the first background colour and sprites 2 to 4 take the
		// second.
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		m_PubList[1].color = GameUI.Get().m_BGColor1;
		for(int i = 2; i < 5;i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
    }

    public void Reset()
    {
        m_LianQianPanel.Show(false);

        UpdateAllDate();
    }

	void Update () 
	{

	}

    // 更新界面
    public void UpdateAllDate()
    {
        QianDaoData iniData = EverydayQianDaoManager.Get().m_Data;

        // Invariant culture fixes how the date string is read, whatever the device locale is.
        DateTime serverTime = DateTime.Parse(iniData.m_sServerTime, System.Globalization.CultureInfo.InvariantCulture);
        m_sprCurMonth.spriteName = serverTime.Month.ToString();
        m_sprCurMonth.MakePixelPerfect();

        int days = DateTime.DaysInMonth(serverTime.Year, serverTime.Month);  // 本月的総天数

        // First day of the month, built from year and month directly.
        DateTime monthFirst = new DateTime(serverTime.Year, serverTime.Month, 1);
        // weekFirst is the column of day 1 in a Sunday-first week. For a month starting on
        // Wednesday it is 3, so cells 0 to 2 stay blank and cell 3 shows day 1.
        int weekFirst = 0;
        switch (monthFirst.DayOfWeek)
        {
            case DayOfWeek.Sunday:      weekFirst = 0;  break;
            case DayOfWeek.Monday:      weekFirst = 1;  break;
            case DayOfWeek.Tuesday:     weekFirst = 2;  break;
            case DayOfWeek.Wednesday:   weekFirst = 3;  break;
            case DayOfWeek.Thursday:    weekFirst = 4;  break;
            case DayOfWeek.Friday:      weekFirst = 5;  break;
            case DayOfWeek.Saturday:    weekFirst = 6;  break;
            default: break;
        }

        for (int i = 0; i < m_CalendarList.Count; ++i)
        {
            // For example, with weekFirst 6 and 31 days, cell 6 is day 1 and cell 36 is day 31.
            // Cells after that fall outside the month and are blanked.
            int index = i - weekFirst + 1;

            if (index < 1 || index > days)
            {
                m_CalendarList[i].SetDate(false, 0, false, false, false, false, null);
                continue;
            }

            bool isToday = false;
            if (serverTime.Day == index)
            {
                m_iDay = index;
                isToday = true;

				// Points a newcomer-guide entry at today's cell object so the guide can target it.
				NewComerGuideManager.Get().m_Dic[13][2] = m_CalendarList[i].gameObject;
                if (iniData.m_sServerTime != "6/19/2014 00:00:00")
                {
                    m_bIsToDay = true;
                }
            }
            bool isLianQian = false;        // 补签需要消耗钱，暂时没有这个概念
            bool isFlag = false;            // 是否已签到
            bool isXJan = false;            // 是否是已过去的日期(已签与未签)


            // A signed day is marked only as signed; isXJan is set only for earlier days that were
            // not signed.
            if (IsYiQianDao(index))
            {
                isFlag = true;
            }
            else if (index < serverTime.Day)
            {
                isXJan = true;
            }

            // The key is month*100+day, so March 5 looks up "305". ShowID holds "itemId;count",
            // and the count overrides the item's normal count.
            string key = serverTime.Month * 100 + index + "";
            string strID = m_EverydayTable.GetIniData(key, "ShowID");
            Item pItem = null;
            if (strID != string.Empty && strID != "0")
            {
                string[] vData = strID.Split(';');
                pItem = Item.GetItem(Convert.ToInt32(vData[0]), 0);
                pItem.attribute_normal.count = Convert.ToInt32(vData[1]);
            }
            m_CalendarList[i].SetDate(true, index, isToday, isLianQian, isFlag, isXJan, pItem);
        }

        m_LianQianPanel.SetLianXuQianDaoDate(serverTime.Month);
        m_lblSignCnt.text = string.Format(GameUI.Get().GetDicText(50059), SignCnt(serverTime.Day));

        for (int i = 0; i < 5; ++i)
        {
            // Streak button i reads row month*100+i+1, so in March button 0 uses "301". Its
            // ContDay value is shown in the label.
            int AllQianDao = Convert.ToInt32(m_LianXuQianDaoTable.GetIniData(serverTime.Month * 100 + i + 1 + "", "ContDay"));

            m_lblList[i].text = string.Format(GameUI.Get().GetDicText(50058),  AllQianDao).ToString();



            // A claimable reward shows the glow; a claimed one shows the gray overlay and tints
            // the gift box gray; otherwise both overlays are hidden.
            if (iniData.m_GetAward[i] == 2)   // 可领取
            {
                m_LianQianButList[i].alpha = 1f;
                m_LianQianButGrayList[i].alpha = 0f;
                m_LianQianButBoxList[i].color = Color.white;

            }
            else if (iniData.m_GetAward[i] == 1)   // 已领取
            {
                m_LianQianButList[i].alpha = 0f;
                m_LianQianButGrayList[i].alpha = 1f;
                m_LianQianButBoxList[i].color = Color.gray;

            }
            else   // 不可领取
            {
                m_LianQianButList[i].alpha = 0f;
                m_LianQianButGrayList[i].alpha = 0f;
                m_LianQianButBoxList[i].color = Color.white;
            }
        }
    }

    public static bool IsYiQianDao(int day)
    {
        long flag = EverydayQianDaoManager.Get().m_Data.m_i64Flag;
        // Bit n of m_i64Flag means day n of the month was signed, so day 3 tests mask 8.
        long dave = flag & (1 << day);
        if (dave == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // 连续签到天数
    private int SignCnt(int today)
    {
        // Walks back from today, skipping unsigned days until the first signed one, then counts
        // until the next gap. With today 10 and days 8, 7 and 5 signed, the result is 2.
        int SignCntday = 0;
        bool flag = false;

        for (int i = today; i > 0; --i)
        {
            if (IsYiQianDao(i))
            {
                ++SignCntday;
                flag = true;
            }
            else if (flag)
            {
                break;
            }
        }

        return SignCntday;
    }

    #region -------------------- 按钮按下 --------------------
    // 关闭
	void Close()
    {
        EverydayQianDaoManager.Get().Show(false);
    }

    void ClickLianQian()
    {
        m_LianQianPanel.Show(true);
    }
	#endregion
}
