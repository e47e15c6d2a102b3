/*
 * Drives the loop-task board: it fills four fixed task slots and shows a countdown and the
 * finished count, all read from the LoopTaskData held by LoopTaskManager. Start links the board
 * and manager both ways, adds the slots to the shared slot list, reads costs from the globalconf
 * table, styles the panel, hides every slot, then calls UpdateAll on the manager.
 * UpdateLoopTaskView fills one slot: it looks up the task, colours the name by quality, sets the
 * state and reward labels, and builds the goal text through DisposeGoal. Update refreshes the
 * timer and the finished count on a half-second timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoopTaskBroad : MonoBehaviour
{
    LoopTaskData m_lptData;
    public LoopTaskDetail m_taskdetail1;
    public LoopTaskDetail m_taskdetail2;
    public LoopTaskDetail m_taskdetail3;
    public LoopTaskDetail m_taskdetail4;
    public UILabel m_FinishLabel;
    public UILabel m_TimeLabel;
    Table m_globalconfTable;
    Table m_awardTable;
    public GameObject NoticeObj;
    public UILabel NoticeLabel;
    public UIButtonMessage NoticeBtn;
    /// <summary>
    /// Throttles Update: the labels are only rewritten when this timer reports that refreshinterval
    /// seconds (0.5) have passed.
    /// </summary>
    ETimer m_eTimer = new ETimer();
    float refreshinterval = 0.5f;

    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public List<UISprite> m_CloseList = new List<UISprite>();

    void Start ()
	{
        GameUI.Get().m_GameList.Add(LoopTaskManager.Get());

        LoopTaskManager.Get().m_lptBroad = this;
        m_lptData = LoopTaskManager.Get().m_lptData;    
        // The slot list is owned by the shared data, and GetLPTDByTaskID searches it. The four
        // slots have to be added here before any UpdateLoopTaskView call can find a slot.
        m_lptData.m_lptDetailList.Add(m_taskdetail1);
        m_lptData.m_lptDetailList.Add(m_taskdetail2);
        m_lptData.m_lptDetailList.Add(m_taskdetail3);
        m_lptData.m_lptDetailList.Add(m_taskdetail4);
        
        m_globalconfTable = TableManager.Get().GetTableFrom("globalconf");
        m_awardTable = TableManager.Get().GetTableFrom("loop_task_award");
        // Both costs come from the Value column of the globalconf rows and are parsed with
        // Convert.ToInt32, so a missing or non-numeric cell throws here and stops the rest of
        // Start.
        m_lptData.m_ybfinishcost = System.Convert.ToInt32(m_globalconfTable.GetIniData("ImmediateCompleteCycleQuestCost", "Value"));
        m_lptData.m_ybrefreshcost = System.Convert.ToInt32(m_globalconfTable.GetIniData("RefreshCycleQuestCost", "Value"));

        transform.FindChild("Background/DayLimit Label").GetComponent<UILabel>().text = string.Format( GameUI.Get().GetDicText( 10261 ), m_lptData.m_finishLimit );

        transform.FindChild("Background/dangqianwancheng Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10620);
        transform.FindChild("Background/julixiacishuaxin Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10621);
        transform.FindChild("Background/lijiwancheng Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10622);

        // A notice label is built in code at runtime under Background, in a fixed colour (0xc4,
        // 0xb2, 0x07 over 255), with a scale of 22 and a fixed position.
        UILabel NoticeTipLabel = NGUITools.AddWidget<UILabel>(transform.FindChild("Background").gameObject);
        NoticeTipLabel.name = "Notice Label";
        NoticeTipLabel.font = GameUI.Get().m_MyFont;
        NoticeTipLabel.text = GameUI.Get().GetDicText(12513);
        NoticeTipLabel.color = new Color(0xc4 / 255.0f, 0xb2 / 255.0f, 0x7 / 255.0f);
        NoticeTipLabel.transform.localScale = new Vector3(22f,22f,0f);
        NoticeTipLabel.transform.localPosition = new Vector3(-10f,-200f,0f);
        foreach (UISprite sp in m_PubBgList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
            // Backgrounds are tinted by name: any sprite whose name contains 1, 2 or 3 gets
            // m_BGColor2, and every other sprite gets m_BGColor1.
            if (sp.name.Contains("1") || sp.name.Contains("2") || sp.name.Contains("3"))
            {
                sp.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sp.color = GameUI.Get().m_BGColor1;
            }
        }
        foreach (UISprite sp in m_PubTagList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "tag1";
            sp.MakePixelPerfect();
        }
        foreach (UISprite sp in m_CloseList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "guanbi";
            sp.MakePixelPerfect();
        }

        foreach (UISprite sp in m_PubXianList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "fengexian";
            sp.MakePixelPerfect();
        }
        SetRefreshLabel();
        SetFont();
        // Every slot and the notice are hidden before UpdateAll is asked for, so a slot only shows
        // if something later activates it. UpdateLoopTaskView is one such caller.
        InitClose();
        m_eTimer.Start();
        LoopTaskManager.Get().UpdateAll();
	}

    public void InitClose()
    {
        // SetActiveRecursively also hides all children, so each slot's labels are hidden along
        // with it.
        NoticeObj.SetActiveRecursively(false);
        m_taskdetail1.gameObject.SetActiveRecursively(false);
        m_taskdetail2.gameObject.SetActiveRecursively(false);
        m_taskdetail3.gameObject.SetActiveRecursively(false);
        m_taskdetail4.gameObject.SetActiveRecursively(false);
    }

    void SetFont()
    {
        // Sends the font to every child that has a SetLabel method. DontRequireReceiver keeps
        // children without that method from logging errors.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        if(m_eTimer.TimePass(refreshinterval))
        {
            m_TimeLabel.text = TimeShortToString();
            m_FinishLabel.text = m_lptData.m_finishedCount.ToString();
        }
    }

    public void SetRefreshLabel()
    {
        string label = GameUI.Get().GetDicText(10262);
        // Players whose VIP level is at least m_freerefreshvip get dictionary text 10263 on the
        // refresh button; everyone else gets 10262.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= m_lptData.m_freerefreshvip)
        {
            label = GameUI.Get().GetDicText(10263);
        }
        transform.FindChild("Background/lijishuaxin Label").GetComponent<UILabel>().text = label;
    }

    string TimeShortToString()
    {
        // This clamps the shared remaining time in place, not only the copy shown. The hours field
        // is always the literal "00". For example, 2000 seconds is stored back as 1800, and then
        // 30 minutes and 0 seconds are each passed to ParseInttoString with width 2.
        if(m_lptData.m_remainTime > 30 * 60)
        {
            m_lptData.m_remainTime = 30 * 60;
        }
        string str = "00:" +WindowTaskManager.ParseInttoString(m_lptData.m_remainTime/60,2)+":"+ WindowTaskManager.ParseInttoString(m_lptData.m_remainTime%60,2);
        return str;
    }

    /// <summary>
    /// Fills the slot whose m_loopTaskID equals taskid. It returns with nothing changed if no slot
    /// matches, or if the task is neither active nor readable from the task table.
    /// </summary>
    public void UpdateLoopTaskView(int taskid,int quality)
    {
        LoopTaskDetail td = GetLPTDByTaskID(taskid);

        if (td == null)
        {
            return;
        }

        TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
        if (ts == null)
        {
            // When the task is not active, it is read from the table using taskid / 100 formatted
            // to width 5, together with the given quality. For example, 1234567 becomes key 12345.
            ts = WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid / 100, 5), quality);
        }

        if (ts == null)
        {
            return;
        }

        // The task record takes the player's current level, plus the state and quality stored in
        // the slot. The reward lookup below uses that level as its row key, and DisposeGoal uses
        // that quality.
        ts.acceptLevel = GameMain.m_sGameMain.m_Me.GetLevel();
        ts.taskState = td.m_lptAttr.m_taskState;
        ts.taskQuality = td.m_lptAttr.m_taskQuality;

        Color clr = Color.white;
        // Qualities 1 to 4 map to green, cyan, purple and orange. Any other value keeps the name
        // white.
        switch (td.m_lptAttr.m_taskQuality)
        {
            case 1:
                clr = Color.green;
                break;
            case 2:
                clr = new Color32(0, 200, 250, 255);
                break;
            case 3:
                clr = new Color32(200, 0, 250, 255);
                break;
            case 4:
                clr = new Color32(250, 150, 0, 255);
                break;
        }

        // The slot is activated before its labels are written. If the board itself is inactive,
        // the check at the end hides the slot again, so its contents are still filled in.
        td.gameObject.SetActiveRecursively(true);

        switch (td.m_lptAttr.m_taskState)
        {
            case 3:
                td.m_CharLabel.text = GameUI.Get().GetDicText(10264);
                break;
            case 4:
                td.m_CharLabel.text = GameUI.Get().GetDicText(10265);
                break;
            case 5:
                td.m_CharLabel.text = GameUI.Get().GetDicText(10266);
                break;
            case 2:
                td.m_CharLabel.text = GameUI.Get().GetDicText(10267);
                break;
        }

        td.m_NameLabel.text = ts.taskName;
        td.m_NameLabel.color = clr;
        // For task type 5 the rewards come from the loop_task_award row for the accept level, in
        // the rankNMoney and rankNExp columns. A quality outside 1 to 4 leaves both values at 1.0,
        // which shows as "1". Fractions are truncated by the int cast.
        if (ts.taskType == 5)
        {
            double gold_pz = 1.0f;
            double exp_pz = 1.0f;
            switch (ts.taskQuality)
            { 
                case 1:
                    gold_pz = System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank1Money"));
                    exp_pz = System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank1Exp"));
                    break;
                case 2:
                    gold_pz = System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank2Money"));
                    exp_pz= System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank2Exp"));
                    break;
                case 3:
                    gold_pz = System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank3Money"));
                    exp_pz= System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank3Exp"));
                    break;
                case 4:
                    gold_pz =System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank4Money"));
                    exp_pz= System.Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(), "rank4Exp"));
                    break;
                default:
                    break;
            }
            td.m_goldPrizeLabel.text = ((int)gold_pz).ToString();
            td.m_expPrizeLabel.text = ((int)exp_pz).ToString();
        }
        else
        {
            td.m_goldPrizeLabel.text = ts.goldPrize.ToString();
            td.m_expPrizeLabel.text = ts.expPrize.ToString();
        }   
       

        td.m_GoalLabel.text = DisposeGoal(ts,td);

        if (!gameObject.active)
        {
            td.gameObject.SetActiveRecursively(false);
        }
        
    }

    LoopTaskDetail GetLPTDByTaskID(int taskid)
    {
        // Returns the first non-null slot whose task id matches, or null. If two slots hold the
        // same id, only the earlier one is ever updated.
        for (int i = 0; i < m_lptData.m_lptDetailList.Count; i++)
        {
            if (m_lptData.m_lptDetailList[i] != null && m_lptData.m_lptDetailList[i].m_lptAttr.m_loopTaskID == taskid)
            {
                return m_lptData.m_lptDetailList[i];
            }
        }

        return null;
    }   

    /// <summary>
    /// Builds the goal text. Newlines are removed and the text is split at each '{'. A piece with
    /// no '}' is copied as it is. For a piece with a '}', everything up to the brace is replaced by
    /// the text after its last comma. For example, "Kill {1,2,Wolf} now" yields "Kill " and
    /// "1,2,Wolf} now", which join as "Kill Wolf now".
    /// </summary>
    string DisposeGoal(TaskStruct ts,LoopTaskDetail lptd)
    {
        string needchange = ts.taskGoal.Replace("\n", string.Empty);
        string[] res = needchange.Split('{');

        string retstr = string.Empty;

        foreach (string str in res)
        {
            if (str != string.Empty)
            {
                int end = str.IndexOf("}");
                if (end == -1)
                {
                    retstr += str;
                }
                else
                {
                    string monstercstr = str.Substring(0, end + 1);
                    string tailstr = str.Substring(end + 1, str.Length - monstercstr.Length);
                    int coma = monstercstr.LastIndexOf(",");
                    string monstername = monstercstr.Substring(coma + 1, end - coma - 1);
                    string tail = str.Substring(end + 1);
                    Table confdata = WindowTaskManager.Get().m_lptasknumtable;
                    // Sub-types 22 and 24 ignore the name in the braces. They read an item id from
                    // the lptasknum table, in the xz or lb column of the row for the task quality.
                    // That id is stored on the task as m_UseItemID and the item's name is shown
                    // instead.
                    switch (ts.subTaskType)
                    {
                        case 22:
                            ts.m_UseItemID = System.Convert.ToInt32(confdata.GetIniData(ts.taskQuality.ToString(), "xz"));
                            monstername = Item.GetItem(ts.m_UseItemID, 0).attribute_normal.name;
                            break;
                        case 24:
                            ts.m_UseItemID = System.Convert.ToInt32(confdata.GetIniData(ts.taskQuality.ToString(), "lb"));
                            monstername = Item.GetItem(ts.m_UseItemID, 0).attribute_normal.name;
                            break;
                    }
                    retstr += monstername;
                    retstr += tail;
                }
            }
        }

        // States 4 and 5 append dictionary text 10268 in place of a progress count. The other
        // states append "(current/required)" for the listed sub-types, and nothing for any other
        // sub-type. Sub-type 2 always shows "(0/1)".
        if(lptd.m_lptAttr.m_taskState == 5 || lptd.m_lptAttr.m_taskState == 4)
        {
            retstr += GameUI.Get().GetDicText(10268);
        }
        else
        {
            switch (ts.subTaskType)
            {
                case 2:
                    retstr += "(0/1)";
                    break;
                case 3:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 6:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 7:
                    retstr += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
                    break;
                case 4:
                    retstr += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
                    break;
                case 23:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 25:
                    retstr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 22:
                    retstr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 24:
                    retstr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 20:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 18:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 19:
                    retstr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                default:
                    break;
            }
        }

        return retstr;
    }

    void CloseNotice()
    {
        NoticeObj.SetActiveRecursively(false);
        // Calls ForbidOtherOperate with the notice object and the flags false, true every time the
        // notice is hidden.
        ForbidOperate.Get().ForbidOtherOperate(NoticeObj, false, true);
    }

    void ConfirmYBFinish()
    {
        // Both confirm handlers pass the action to the manager first and only then hide the
        // notice.
        LoopTaskManager.Get().ConfirmYBFinish();
        CloseNotice();
    }

    void ConfirmYBRefresh()
    {
        LoopTaskManager.Get().ConfirmYBRefresh();
        CloseNotice();
    }
}
