/*
 * Drives the loop-task panel and its server messages. Init loads limits from the globalconf table
 * and starts a timer. Update counts m_remainTime down once per second and asks the server for a
 * new list when it reaches zero. Accept, give-up and yuanbao (currency) finish and refresh check
 * local limits and costs before sending a message, often after a confirm popup. State changes from
 * the server come in through SetLoopTaskState and UpdateFinishCount, which redraw the panel and
 * update the tracking entry.
 */
using UnityEngine;
using System;

public class LoopTaskManager : UIBase
{
    /// <summary>
    /// Get only constructs the instance; Init must run before Show, Update or any method that reads
    /// m_lptData, because only Init creates it.
    /// </summary>
    static LoopTaskManager m_Manager;
    public LoopTaskBroad m_lptBroad;
    public LoopTaskData m_lptData;
    ObjMonster m_xunhuanNPC;
    /// <summary>
    /// Started in Init; TimePass with refreshinterval gives the once-per-second countdown in
    /// Update.
    /// </summary>
    ETimer m_eTimer = new ETimer();
    float refreshinterval = 1.0f;

    public LoopTaskManager()
    {
    }

    public static LoopTaskManager Get()
    {
        if (m_Manager == null)
            m_Manager = new LoopTaskManager();

        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "LoopTaskManager";
        m_SrcName = "LoopTaskBroad";

        m_lptData = new LoopTaskData();

        new PriorityUI(this, PriorityType.PRIOR_LOOPTASK, WeightType.WEIGHT_ONE);
        m_eTimer.Start();

        Table globalconf = TableManager.Get().GetTableFrom("globalconf");
        // The three globalconf values are read as strings and converted; Convert.ToInt32 throws if
        // a value is not numeric.
        m_lptData.m_finishLimit = Convert.ToInt32(globalconf.GetIniData("RefreshCycleTaskLimit", "Value"));
        m_lptData.m_freerefreshvip = Convert.ToInt32(globalconf.GetIniData("mianfeishuaxinfubendengji", "Value"));
        m_lptData.m_acceptLevel = Convert.ToInt32(globalconf.GetIniData("openxunhuanrenwu", "Value"));
    }

    override public void Show(bool isShow)
    {
        // Unlike the login screen, the board load is requested even when hiding, because there is
        // no isShow check here.
        PrioritySet(isShow);

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_lptBroad != null)
        {
            m_lptBroad.gameObject.SetActiveRecursively(isShow);
            m_lptBroad.gameObject.transform.localPosition = Vector3.zero;
            // m_isopened becomes true once the board exists, whether it is shown or hidden;
            // OpenLoopTask uses it to skip a repeat query.
            m_lptData.m_isopened = true;

            if (isShow)
            {
                m_lptBroad.InitClose();
                UpdateAll();
            }
        }
    }

    public override void Update()
    {
        // Counts down only while time remains. For example, 3 goes to 0 after three one-second
        // ticks, and the query is sent only if the board is active at that moment.
        if (m_lptData.m_remainTime > 0)
        {
            if (m_eTimer.TimePass(refreshinterval))
            {
                m_lptData.m_remainTime--;
                if (m_lptData.m_remainTime == 0 && m_lptBroad.gameObject.active)
                {
                    SendQueryLoopTaskMsg msg = new SendQueryLoopTaskMsg();
                    msg.Send();
                }
            }
        }
    }

    public void OpenLoopTask()
    {
        // Below m_acceptLevel the panel is not opened at all, and the message shows the required
        // level.
        if (GameMain.m_sGameMain.m_Me.GetLevel() < m_lptData.m_acceptLevel)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12514), m_lptData.m_acceptLevel), ScreenFlow.ScreenFlowWordMgr.TypeOfWord.InScreen);
            return;
        }

        // Asks the server for fresh tasks on the first open or once the countdown has run out;
        // otherwise it shows the cached list without a query.
        if (!m_lptData.m_isopened || (m_lptData.m_isopened && m_lptData.m_remainTime <= 0))
        {
            SendQueryLoopTaskMsg msg = new SendQueryLoopTaskMsg();
            msg.Send();
            Show(true);
        }
        else
        {
            Show(true);
        }
    }

    //--------------------
    public void YuanBaoFinish()
    {
        // Finishing with yuanbao applies only to accepted loop tasks (taskType 5) in state 3. With
        // none, a message is shown instead of the prompt.
        if (GetUndoneLoopTaskCount() == 0)
        {
            ScreenFlowWordMgr.Get().Add(12515);
            return;
        }

        if (m_lptBroad != null)
        {
            // The cost shown is the per-task cost times the undone count. For example, a cost of
            // 10 with 3 undone tasks shows 30. ConfirmYBFinish checks the same total.
            m_lptBroad.NoticeLabel.text = string.Format(GameUI.Get().GetDicText(12516), m_lptData.m_ybfinishcost * GetUndoneLoopTaskCount());
            // The confirm button calls the method named in functionName, so this string must match
            // ConfirmYBFinish.
            m_lptBroad.NoticeBtn.functionName = "ConfirmYBFinish";
            m_lptBroad.NoticeObj.SetActiveRecursively(true);
            ForbidOperate.Get().ForbidOtherOperate(m_lptBroad.NoticeObj, true);
        }
    }

    public void ConfirmYBFinish()
    {
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_lptData.m_ybfinishcost * GetUndoneLoopTaskCount())
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }

        SendQueryFinishLoopTaskMsg msg = new SendQueryFinishLoopTaskMsg();
        msg.Send();
        // The task id is stored after the request is sent, so the reply handler can find which
        // task was paid for.
        m_lptData.m_yuanbaofinishtaskid = WindowTaskManager.Get().GetLoopTaskId();
    }

    //--------------------
    public void YuanBaoRefresh()
    {
        // Players at or above the free-refresh VIP level refresh with no prompt and no yuanbao
        // check.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= m_lptData.m_freerefreshvip)
        {
            SendQueryNewLoopTaskMsg msg1 = new SendQueryNewLoopTaskMsg();
            msg1.Send();
        }
        else//VIP不够
        {
            if (m_lptBroad != null)
            {
                m_lptBroad.NoticeLabel.text = string.Format(GameUI.Get().GetDicText(12517), m_lptData.m_ybrefreshcost);
                // Must match the ConfirmYBRefresh method name, because the button calls it by
                // name.
                m_lptBroad.NoticeBtn.functionName = "ConfirmYBRefresh";
                m_lptBroad.NoticeObj.SetActiveRecursively(true);
                ForbidOperate.Get().ForbidOtherOperate(m_lptBroad.NoticeObj, true);
            }
        }

        
    }

    public void ConfirmYBRefresh()
    {
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_lptData.m_ybrefreshcost)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }

        SendQueryNewLoopTaskMsg msg = new SendQueryNewLoopTaskMsg();
        msg.Send();
    }
    

    public void AcceptLoopTask(int lptaskid)
    {
        //检查是否已经接过了这个环任务 是可以完成的话就弹出完成图标
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_loopTaskID == lptaskid)
            {
                // A matching entry in another state breaks out and goes on to the limit checks and
                // a normal accept request.
                switch (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_taskState)
                {
                    case 3://环任务
                        YuanBaoFinish();
                        return;
                    case 4://成就
                        WindowTaskManager.Get().GetPrize(lptaskid);
                        return;
                    case 5://已完成
                        ScreenFlowWordMgr.Get().Add(12518);
                        return;
                }
                break;
            }
        }

        // The daily finish limit is checked before the count of tasks already held, so the
        // finish-limit message wins when both apply.
        if (m_lptData.m_finishedCount >= m_lptData.m_finishLimit)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10123), m_lptData.m_finishLimit), ScreenFlow.ScreenFlowWordMgr.TypeOfWord.InScreen);
            return;
        }

        if (GetLoopTaskCount() >= m_lptData.m_acceptLimit)
        {
            ScreenFlowWordMgr.Get().Add(12519);
            return;
        }

        SendAcceptLoopTaskMsg msg = new SendAcceptLoopTaskMsg();
        msg.taskid = lptaskid;
        msg.Send();
    }

    public void GiveupLPTask()
    {
        if (GetLoopTaskCount() == 0)
        {
            ScreenFlowWordMgr.Get().Add(12515);
            return;
        }

        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_sCenterNotice = GameUI.Get().GetDicText(12522);
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
        // The handler is added to m_Function2, so the give-up runs only on the popup's second
        // button.
        deploy.m_Function2 += ConfirmGiveupLPTask;

        Popbox2Manager.Get().Show(deploy, true);
    }


    /// <summary>
    /// Gives up only the first accepted task of taskType 5 it finds, one task per confirmation.
    /// </summary>
    private void ConfirmGiveupLPTask(bool b)
    {
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
            {
                TaskGiveUpMsg msg = new TaskGiveUpMsg();
                msg.taskID = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID;
                msg.Send();
                return;
            }
        }
    }

    public void UpdateAll()
    {
        if (m_lptBroad != null)
        {
            // Entries with id 0 are skipped. m_lptDetailList is indexed with the same i as
            // m_loopTaskList, so it needs an entry at every index of that list.
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Count; i++)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_loopTaskID != 0)
                {
                    m_lptData.m_lptDetailList[i].m_lptAttr = GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i];

                    UpdateLoopTaskUI(m_lptData.m_lptDetailList[i].m_lptAttr.m_loopTaskID, m_lptData.m_lptDetailList[i].m_lptAttr.m_taskQuality);
                }
            }
        }
    }

    public void UpdateLoopTaskUI(int taskid, int quality = 0)
    {
        if (m_lptBroad != null)
        {
            m_lptBroad.UpdateLoopTaskView(taskid, quality);
        }
    }

    /// <summary>
    /// Counts accepted tasks of taskType 5 in m_yijieTaskList, not entries in m_loopTaskList.
    /// </summary>
    public int GetLoopTaskCount()
    {
        int count = 0;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
            {
                count++;
            }
        }

        return count;
    }

    public int GetUndoneLoopTaskCount()
    {
        int count = 0;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5
                && GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskState == 3)
            {
                count++;
            }
        }

        return count;
    }

    public void SetLoopTaskState(int taskid, int taskstate)
    {
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_loopTaskID == taskid)
            {
                // After the state changes, the panel, the tracking entry and the NPC state are all
                // refreshed; only the first matching id is updated.
                GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_taskState = taskstate;

                UpdateAll();
                CheckLoopTaskState();
                XunHuanNpcState(null);
                return;
            }
        }
    }

    public void UpdateFinishCount(int finishcount)
    {
        m_lptData.m_finishedCount = finishcount;

        CheckLoopTaskState();
    }

    //--------------------
    public void XunHuanNpcState(ObjMonster obj = null)
    {
    }

    ////--------------------
    public void CheckLoopTaskState()
    {
        // All tracking changes are skipped until the tracking board exists or while the player is
        // below the accept level.
        if (ZhuizongManager.Get().m_zzBroad != null)
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() < m_lptData.m_acceptLevel)
            {
                return;
            }

            if (m_lptData.m_finishedCount >= m_lptData.m_finishLimit)
            {
                ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
                return;
            }

            // Held tasks count toward the limit too. For example, with a limit of 10, 8 finished
            // and 2 held, the entry is removed because nothing more can be accepted.
            if (GetLoopTaskCount() + m_lptData.m_finishedCount >= m_lptData.m_finishLimit)
            {
                ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
                return;
            }

            bool have = false;
            // The scan stops at the first decisive entry. If the tracking task itself comes first
            // nothing changes; if another type-5 task comes first the tracking entry is not added.
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID == WindowTaskManager.Get().firstXunHuanTask)
                {
                    return;
                }
                else if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
                {
                    have = true;
                    break;
                }
            }

            if (!have)
            {
                ZhuizongManager.Get().AddYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
            }
        }
    }

    public void SetRefreshLabel()
    {
        if (m_lptBroad != null)
        {
            m_lptBroad.SetRefreshLabel();
        }
    }

    public override void Clear()
    {
        m_lptData.Clear();

        // Also empties the player's m_loopTaskList, which UpdateAll and AcceptLoopTask read.
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Clear();
    }
}
