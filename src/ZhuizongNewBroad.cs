/*
 * Runs the tracked-quest panel: it shows up to three slot GameObjects (main line, loop, sky), each
 * holding a ZhuizongGoal bound to one accepted TaskStruct. Awake registers the TopRight panel with
 * the newcomer guide. Start hands this instance to ZhuizongManager, rebuilds the slots from the
 * player's accepted task list and passes Tickload to a LoadCommond, which moves TopRight under the
 * main board's task button. The add, remove and update methods bind tasks to slots,
 * ShowTaskGoalYijie renders them, and SortZZUI places them by map type. Update slides the main
 * slot between hidden and shown x positions, following ZhuizongManager's m_curAnimShow.
 */
using UnityEngine;
using System.Collections.Generic;

//显示玩家的已接任务
public class ZhuizongNewBroad : MonoBehaviour
{
    public bool ishide;
    Transform TopRightTrans;
    /// <summary>
    /// Stays null until Tickload succeeds, so Update's slide animation does nothing before the main
    /// board exists.
    /// </summary>
    Transform mainleftTrans;//task列表transform

    /// <summary>
    /// One slot is reused for whichever main-line (MANITEM) task is tracked, and its name is
    /// rewritten with an 'a' prefix plus a counter each time it is assigned.
    /// </summary>
    public GameObject m_zhuxianObj;
    /// <summary>
    /// Slot for SIXIANG tasks and for the first loop task; RemoveZhuizongYijie clears and refills
    /// it, and SortZZUI moves it between v1 and v2.
    /// </summary>
    public GameObject m_xunhuanObj;
    /// <summary>
    /// Slot for TRIGGER tasks and firstSkyTask; SortZZUI deactivates it on non-sky maps.
    /// </summary>
    public GameObject m_skyObj;
    public UISprite m_arrowSprite;
    /// <summary>
    /// InitClose walks this list and removes each goal whose task has a nonzero id.
    /// </summary>
    public List<ZhuizongGoal> m_zzYijieList = new List<ZhuizongGoal>();
    public List<ZhuizongGoal> m_zzKejieList = new List<ZhuizongGoal>();

    /// <summary>
    /// Running counters appended to slot names (a, e and s prefixes, or a bare number for finished
    /// goals); they only ever increase.
    /// </summary>
    int countZhuXian = 0;
    int countQiTa = 0;
    int countSky = 0;
    int countFinish = 0;

    /// <summary>
    /// v1 is the top slot position; v2 sits 100 units lower and is used for the loop slot when a
    /// main-line task takes v1.
    /// </summary>
    Vector3 v1 = new Vector3(21, 3, -1);
    Vector3 v2 = new Vector3(7, -97, -1);
    /// <summary>
    /// hideV3 is the off-screen target and showV3 the on-screen one; Update compares only their x
    /// values, -290 and 21.
    /// </summary>
    Vector3 hideV3 = new Vector3(-290f, 3f, -1f);
    public Transform m_GoalRight;
    Vector3 showV3 = new Vector3(21f, 3f, -1f);

    /// <summary>
    /// Distance moved on each frame that Update translates the slot; it is not multiplied by
    /// Time.deltaTime, so the slide speed follows the frame rate.
    /// </summary>
    float animspeed = 0.05f;

    void Awake()
    {
        TopRightTrans = transform.FindChild("TopRight");
        // Registers the TopRight panel under guide ids 1, 6, 9, 11 and 16 with inner key 1, under
        // id 15 with key 8, and under id 8 with key 9.
        NewComerGuideManager.Get().m_Dic[1].Add(1, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[6].Add(1, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[9].Add(1, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[11].Add(1, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[16].Add(1, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[15].Add(8, TopRightTrans.gameObject);
        NewComerGuideManager.Get().m_Dic[8].Add(9, TopRightTrans.gameObject);
    }

    void Start()
    {
        // Registration comes before InitClose so that the manager's AddYijieZZ calls made during
        // InitClose can reach this board.
        ZhuizongManager.Get().m_zzBroad = this;
        SetFont();
        InitClose();
        new LoadCommond(Tickload);
    }

    /// <summary>
    /// Returns false while MainBroad(Clone)'s task button is not found under this object's parent,
    /// and true once TopRight has been moved under that button.
    /// </summary>
    bool Tickload()
    {
        Transform parent = transform.parent.Find("MainBroad(Clone)/M_Left/left/Button(5task)");
        if (parent == null)
        {
            return false;
        }

        // Reparenting keeps the panel attached to the button, then a fixed local offset places it.
        TopRightTrans.parent = parent;
        TopRightTrans.localPosition = new Vector3(-73f, -27.576f, 0f);

        // Setting this enables the slide in Update from now on.
        mainleftTrans = m_zhuxianObj.transform;
        new TaskGetPriseMsg() { taskID = -1218 }.Send();
        // Syncs the arrow sprite with the manager's current show state, which may have changed
        // before loading finished.
        ChangeArrow(ZhuizongManager.Get().m_curAnimShow);
        MainManager.Get().SetZhuiZongBut();
        return true;
    }

    void SetFont()
    {
        // BroadcastMessage reaches every child; DontRequireReceiver lets children without SetLabel
        // or SetLabelSize be skipped without an error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Hides the loop and sky slots and the main slot's title, removes the goals already tracked,
    /// re-adds each accepted task through ZhuizongManager, refreshes loop and sky task state, then
    /// re-sorts.
    /// </summary>
    public void InitClose()
    {
        // Only the main slot's title label is scaled to zero here; the slot itself stays active.
        m_zhuxianObj.transform.FindChild("Title Label").localScale = Vector3.zero;

        m_xunhuanObj.SetActiveRecursively(false);
        m_xunhuanObj.transform.localScale = Vector3.zero;

        m_skyObj.SetActiveRecursively(false);
        m_skyObj.transform.localScale = Vector3.zero;

        foreach (ZhuizongGoal zzg in m_zzYijieList)
        {

            if (zzg.ts != null)
            {
                if (zzg.ts.taskID != 0)
                {
                    RemoveZhuizongYijie(zzg);
                }
            }
        }
        // The player's accepted list may be null at this point, so re-adding is skipped in that
        // case.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList != null)
        {
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
            {
                ZhuizongManager.Get().AddYijieZZ(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID);
            }
        }
        LoopTaskManager.Get().CheckLoopTaskState();
        SkyTaskManager.Get().CheckSkyTaskState();
        SortZZUI();
    }

    /// <summary>
    /// Example in show mode: once a step carries x past 21, the second check snaps it back to
    /// exactly showV3. Hide mode mirrors this against -290.
    /// </summary>
    void Update()
    {
        if (mainleftTrans != null)
        {
            if (ZhuizongManager.Get().m_curAnimShow)
            {
                if (mainleftTrans.localPosition.x < showV3.x)
                {
                    mainleftTrans.Translate(Vector3.right * animspeed);
                }
                if (mainleftTrans.localPosition.x > showV3.x)
                {
                    mainleftTrans.localPosition = showV3;
                }
            }
            else
            {
                if (mainleftTrans.localPosition.x > hideV3.x)
                {
                    mainleftTrans.Translate(Vector3.left * animspeed);
                }
                if (mainleftTrans.localPosition.x < hideV3.x)
                {
                    mainleftTrans.localPosition = hideV3;
                }
            }
        }
    }
    /// <summary>
    /// A task not found among the accepted tasks is read from the task table only when it is
    /// firstXunHuanTask or firstSkyTask. Otherwise ts stays null and nothing is shown.
    /// </summary>
    public void AddZhuizongYijie(int taskid)
    {
        TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
        if (ts == null)
        {
            if (taskid == WindowTaskManager.Get().firstXunHuanTask)
            {
                ts = WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid, 4), 0);
            }
        }
        if (ts == null)
        {
            if (taskid == WindowTaskManager.Get().firstSkyTask)
            {
                ts = WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid, 4), 0);
            }
        }
        // MANITEM tasks go to the main slot, and TRIGGER tasks and firstSkyTask go to the sky
        // slot; the remaining cases leave target null, so no slot changes.
        GameObject target = null;
        if (ts != null)
        {
            if (taskid == WindowTaskManager.Get().firstXunHuanTask)
            {
                
            }
            else
                if (taskid == WindowTaskManager.Get().firstSkyTask)
                {
                    target = m_skyObj;
                    m_skyObj.name = "s" + (countSky++) + "-" + ts.taskID + ts.taskName;
                }
                else
                {
                    switch (ts.taskType)
                    {
                        case TASK_TYPE.TASK_TYPE_MANITEM:
                            // Example: with countZhuXian at 0, task 1001 named X gives the name
                            // "a0-1001X". ShowTaskGoalYijie later tests for such prefix letters.
                            target = m_zhuxianObj; m_zhuxianObj.name = "a" + (countZhuXian++) + "-" + ts.taskID + ts.taskName;
                            break;
                        case TASK_TYPE.TASK_TYPE_SIXIANG:
                            break;
                        case TASK_TYPE.TASK_TYPE_TRIGGER:
                            target = m_skyObj; m_skyObj.name = "s" + (countSky++) + "-" + ts.taskID + ts.taskName;
                            break;
                    }
                }

            if (target != null)
            {
                // The slot is scaled up and bound before rendering, because ShowTaskGoalYijie
                // reads zzg.ts and may deactivate the slot for the current map.
                target.transform.localScale = Vector3.one;
                var zhuizonggoal = target.GetComponent<ZhuizongGoal>();
                zhuizonggoal.ts = ts;
                ShowTaskGoalYijie(zhuizonggoal);
                target.SetActiveRecursively(true);
                SortZZUI();
            }
        }
    }

    public void AddZhuizongKejie(int taskid)
    {
    }

    /// <summary>
    /// Picks a branch by the removed task's category, clears that category's slot, then rebinds zzg
    /// to the first other accepted task of the same category in list order. It returns true on
    /// every path.
    /// </summary>
    public bool RemoveZhuizongYijie(ZhuizongGoal zzg)
    {
        if (zzg.ts.taskType == TASK_TYPE.TASK_TYPE_MANITEM && zzg.ts.taskID != WindowTaskManager.Get().firstXunHuanTask && zzg.ts.taskID != WindowTaskManager.Get().firstSkyTask)
        {
            m_zhuxianObj.GetComponent<ZhuizongGoal>().Clear();
            m_zhuxianObj.SetActiveRecursively(false);
            m_zhuxianObj.transform.localScale = Vector3.zero;

            List<TaskStruct> tslist = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
            if (tslist.Count > 0)
            {
                for (int i = 0; i < tslist.Count; i++)
                {
                    //继续向上转
                    if (zzg.ts != tslist[i] && tslist[i].taskType == TASK_TYPE.TASK_TYPE_MANITEM && tslist[i].taskID != WindowTaskManager.Get().firstXunHuanTask)
                    {
                        // Only the first match is promoted; break stops the search after it.
                        zzg.Clear();
                        zzg.ts = tslist[i];
                        this.UpdateZhuizongYijie(zzg);
                        m_zhuxianObj.SetActiveRecursively(true);
                        m_zhuxianObj.transform.localScale = Vector3.one;
                        break;
                    }
                }
            }
            else
            {
                m_zhuxianObj.GetComponent<ZhuizongGoal>().Clear();
                m_zhuxianObj.SetActiveRecursively(false);
                m_zhuxianObj.transform.localScale = Vector3.zero;
            }
        }
        else if (zzg.ts.taskType == TASK_TYPE.TASK_TYPE_SIXIANG || zzg.ts.taskID == WindowTaskManager.Get().firstXunHuanTask)
        {
            m_xunhuanObj.GetComponent<ZhuizongGoal>().Clear();
            m_xunhuanObj.SetActiveRecursively(false);
            m_xunhuanObj.transform.localScale = Vector3.zero;

            List<TaskStruct> tslist = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
            if (tslist.Count > 0)
            {
                for (int i = 0; i < tslist.Count; i++)
                {
                    //继续向上转
                    if (zzg.ts != tslist[i] && tslist[i].taskType == TASK_TYPE.TASK_TYPE_SIXIANG || zzg.ts != tslist[i] && tslist[i].taskID == WindowTaskManager.Get().firstXunHuanTask)
                    {
                        zzg.Clear();
                        zzg.ts = tslist[i];
                        // UpdateZhuizongYijie goes through ShowTaskGoalYijie, which reactivates
                        // and rescales the goal, so this branch needs no explicit activation.
                        this.UpdateZhuizongYijie(zzg);
                        break;
                    }
                }
            }
        }
        else if (zzg.ts.taskType == TASK_TYPE.TASK_TYPE_TRIGGER || zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
        {
            m_skyObj.GetComponent<ZhuizongGoal>().Clear();
            m_skyObj.SetActiveRecursively(false);
            m_skyObj.transform.localScale = Vector3.zero;

            List<TaskStruct> tslist = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
            if (tslist.Count > 0)
            {
                for (int i = 0; i < tslist.Count; i++)
                {
                    //继续向上转
                    if (zzg.ts != tslist[i] && tslist[i].taskType == TASK_TYPE.TASK_TYPE_TRIGGER)
                    {
                        zzg.Clear();
                        zzg.ts = tslist[i];
                        m_skyObj.SetActiveRecursively(true);
                        m_skyObj.transform.localScale = Vector3.one;
                        this.UpdateZhuizongYijie(zzg);
                        break;
                    }
                }
            }
        }
        // Re-sorts after any branch, including when no replacement task was found.
        SortZZUI();
        return true;
    }

    public bool RemoveZhuizongKejie(ZhuizongGoal zzg)
    {
        return true;
    }

    public void UpdateZhuizongYijie(ZhuizongGoal zzg)
    {
        this.ShowTaskGoalYijie(zzg);
        SortZZUI();
    }

    public void UpdateZhuizongKejie(ZhuizongGoal zzg)
    {
    }

    /// <summary>
    /// Activates and titles the goal, then sets up its finished or unfinished layout, draws the
    /// goal details, and finally hides it if it does not belong on the current map type.
    /// </summary>
    void ShowTaskGoalYijie(ZhuizongGoal zzg)
    {
        zzg.gameObject.SetActiveRecursively(true);
        zzg.transform.localScale = Vector3.one;

        zzg.m_TitleLabel.text = zzg.ts.taskName;

        switch (zzg.ts.taskType)
        {
            case TASK_TYPE.TASK_TYPE_MANITEM:
                break;
            case TASK_TYPE.TASK_TYPE_SIXIANG:
                zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10647) + zzg.ts.taskName;
                break;
            case TASK_TYPE.TASK_TYPE_TRIGGER:
                zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10648) + zzg.ts.taskName;
                break;
        }

        // Decided by task id rather than type, so the first loop and first sky tasks get the same
        // prefixes as SIXIANG and TRIGGER tasks.
        if (zzg.ts.taskID == WindowTaskManager.Get().firstXunHuanTask)
        {
            zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10647) + zzg.ts.taskName;
        }
        else if (zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
        {
            zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10648) + zzg.ts.taskName;
        }

        // A finished goal is renamed to a bare counter value and its reward is requested through
        // NPCDialogManager.
        if (zzg.ts.taskState == (int)TASK_STATE.TASK_FINISH)
        {
            zzg.name = (countFinish++).ToString();
            NPCDialogManager.Get().GetTaskReward(zzg.ts);
        }
        else
        {
            zzg.m_Lingqu.localScale = Vector3.zero;
            zzg.m_GoalPivot.transform.localScale = Vector3.one;

            // Contains matches anywhere in the name, including the task name part. A bare number
            // left by a finished state, such as "3", contains none of the letters and gets a
            // category prefix, while any name holding one of them is kept.
            if (!zzg.name.Contains("a") && !zzg.name.Contains("b") && !zzg.name.Contains("c") && !zzg.name.Contains("d") && !zzg.name.Contains("e") && !zzg.name.Contains("s"))
            {
                switch (zzg.ts.taskType)
                {
                    case TASK_TYPE.TASK_TYPE_MANITEM:
                        zzg.name = "a" + (countZhuXian++) + "-" + zzg.ts.taskID + zzg.ts.taskName;
                        break;
                    case TASK_TYPE.TASK_TYPE_SIXIANG:
                        zzg.name = "e" + (countQiTa++) + "-" + zzg.ts.taskID + zzg.ts.taskName;
                        break;
                    case TASK_TYPE.TASK_TYPE_TRIGGER:
                        zzg.name = "s" + (countSky++) + "-" + zzg.ts.taskID + zzg.ts.taskName;
                        break;
                }
            }
        }
        // ZhuizongManager lays out the goal text into the goal pivot and content label, using
        // m_GoalRight as the right-side anchor.
        ZhuizongManager.Get().ShowTaskGoalDetail(zzg.ts, zzg.m_GoalPivot, m_GoalRight, zzg.m_ContentLabel);


        // On sky maps only firstSkyTask and TRIGGER tasks stay visible; elsewhere exactly those
        // are hidden.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            if (zzg.ts.taskID != WindowTaskManager.Get().firstSkyTask)
            {
                if (zzg.ts.taskType == TASK_TYPE.TASK_TYPE_MANITEM || zzg.ts.taskType == TASK_TYPE.TASK_TYPE_SIXIANG)
                {
                    zzg.gameObject.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            if (zzg.ts.taskType == TASK_TYPE.TASK_TYPE_TRIGGER || zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
            {
                zzg.gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Off sky maps, main and loop slots are stacked and the sky slot is turned off; on sky maps
    /// main and loop are turned off and the sky slot is left as it is.
    /// </summary>
    public void SortZZUI()
    {
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SKY)
            {
                bool flag = false;
                List<TaskStruct> tslist = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
                if (tslist.Count > 0)
                {
                    for (int i = 0; i < tslist.Count; i++)
                    {
                        // A main-line task here is any MANITEM task other than firstXunHuanTask;
                        // if one exists, main takes v1 and loop drops to v2.
                        if (tslist[i].taskType == TASK_TYPE.TASK_TYPE_MANITEM && tslist[i].taskID != WindowTaskManager.Get().firstXunHuanTask)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                {
                    m_zhuxianObj.transform.localPosition = v1;
                    m_xunhuanObj.transform.localPosition = v2;
                }
                else
                {
                    // Without a main-line task the loop slot moves up to v1; the main slot keeps
                    // its position, and the zero scale set when it was cleared keeps it from
                    // showing.
                    m_xunhuanObj.transform.localPosition = v1;
                }
                m_zhuxianObj.SetActiveRecursively(true);
                m_skyObj.SetActiveRecursively(false);
            }
            else
            {
                m_zhuxianObj.SetActiveRecursively(false);
                m_xunhuanObj.SetActiveRecursively(false);
            }
    }

    //任务标题颜色
    private Color TaskTitleColor(TaskStruct ts)
    {
        // A null task falls back to black.
        Color t = Color.black;
        if (ts == null)
        {
            return t;
        }
        // taskType is compared with the raw value 1; finished and unfinished states both return
        // green.
        if (ts.taskType == 1)
        {
            if (ts.taskState == (int)TASK_STATE.TASK_FINISH)
            {
                return t = Color.green;
            }
            else
            {
                return t = Color.green;
            }
        }
        switch (ts.taskQuality)
        {
            case (int)TASK_QUALITY.TASK_QUALITY_YANJU:
                return t = Color.green;
            case (int)TASK_QUALITY.TASK_QUALITY_XINJU:
                // Color32 converts to Color by dividing by 255; for example (0, 200, 250) becomes
                // about (0, 0.78, 0.98).
                return t = new Color32(0, 200, 250, 255);
            case (int)TASK_QUALITY.TASK_QUALITY_FENGJU:
                return t = new Color32(200, 0, 250, 255);
            case (int)TASK_QUALITY.TASK_QUALITY_SHENJU:
                return t = new Color32(250, 150, 0, 255);
        }

        // Qualities outside the four cases fall through to white.
        return t = Color.white;
    }

    void AnimShow()
    {
        // Forwards to ZhuizongManager; Update reads that manager's m_curAnimShow on every frame.
        ZhuizongManager.Get().AnimShow();
    }

    public void ChangeArrow(bool show)
    {
        // The sprite name follows the same show flag that Update uses for the slide direction.
        if (show)
        {
            m_arrowSprite.spriteName = "jiantouzuo";
        }
        else
        {
            m_arrowSprite.spriteName = "jiantouyou";
        }
    }

}
