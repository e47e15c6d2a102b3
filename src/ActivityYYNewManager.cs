/*
 * Keeps the state of the player's operational activities and drives the board that shows them.
 * TransferStageAward turns per-stage reward strings into stage records with award lists.
 * UpdateActivityState then reads those stage states into one state per activity and redraws the
 * board. GetPrise uses that state to send a claim message for the right stage, or shows a notice
 * that points the player to the map, VIP or shop screen. The single instance from Get owns
 * m_yynewData, and Clear empties it without replacing it.
 */
using System;
using UnityEngine;

public class ActivityYYNewManager : UIBase
{
    static private ActivityYYNewManager m_Manager = null;
    public ActivityYYNewBoard m_yynewBoard = null;
    public ActivityYYDataNew m_yynewData = null;
    /// <summary>
    /// Lazily creates the single instance and runs Init only on that first call, so every later
    /// caller gets the same data object and the same registration.
    /// </summary>
    static public ActivityYYNewManager Get()
    {
        if (m_Manager == null )
        {
            m_Manager = new ActivityYYNewManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ActivityYYNewManager";
        m_SrcName = "ActivityYYNewBoard";
        m_yynewData = new ActivityYYDataNew();

        // The PriorityUI is created only for what its constructor does with this manager; the
        // reference is not kept here.
        new PriorityUI(this, PriorityType.PRIOR_ACTIVITY, WeightType.WEIGHT_ONE, true);
    }
   
    /// <summary>
    /// Each call passes the flag to PrioritySet first; the board itself reacts only once
    /// m_yynewBoard has been assigned, and until then the call just requests the load.
    /// </summary>
    override public void Show(bool isShow)
    {
        PrioritySet(isShow);
        // m_is_SendLoad makes the load request go out once per instance, however often Show is
        // called.
        if (m_is_SendLoad == false )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }// end of if ( m_is_SendLoad == false )

        if (m_yynewBoard != null)
        {
            m_yynewBoard.gameObject.SetActiveRecursively(isShow);
            
            if (isShow == true )
            {
                // Opening always asks the server for fresh activity state, jumps back to page 1
                // and does a full redraw, so a reopened board never keeps the old page.
                SendYunYingQueryStateMsg queryMsg = new SendYunYingQueryStateMsg();

                queryMsg.Send();
                m_yynewBoard.m_iCurPage = 1;
                m_yynewBoard.UpdateView(true);
            }
        }
    }

    /// <summary>
    /// Redraws only while the manager is open and the board exists, so state updates that arrive
    /// while hidden change data but not the view.
    /// </summary>
    public void UpdateActivityUI(bool first = true)
    {
        if (m_isOpen && m_yynewBoard != null)
        {
            m_yynewBoard.UpdateView(first);
        }
    }

    /// <summary>
    /// Parses one stage string per slot until the first null, "0" or empty entry. Each stage string
    /// holds id-count pairs split on '-' and ';'. For example, ["1001-5;1002-3", "0"] gives one
    /// stage (id 0) with awards (1001,5) and (1002,3), followed by a null slot.
    /// </summary>
    public StageAwardDataNew[] TransferStageAward(int activityid,string[] stageaward)
    {
        int i = 0;
        for (i = 0; i < stageaward.Length; i++ )
        {
            if (stageaward[i] == null || stageaward[i]=="0" || stageaward[i] == string.Empty)
            {
                break;
            }
        }

        // The array keeps the input's full length, so slots from i onward stay null;
        // UpdateActivityState relies on that first null to stop scanning stages.
        StageAwardDataNew[] tempStageAwardData = new StageAwardDataNew[stageaward.Length];

        for (int j = 0; j < i; j++)
        {
            StageAwardDataNew stageAwardData = new StageAwardDataNew();
            stageAwardData.m_activityId = activityid;
            // The stage id is the slot position cast to byte, so stage order is exactly the order
            // of the input strings.
            stageAwardData.m_stageId = (byte)j;

            string[] singleAward = stageaward[j].Split('-',';');

            // k moves by two each pass because the split output alternates award id and count.
            for (int k = 0; k < singleAward.Length;k++,k++)
            {
                // A trailing ';' leaves an empty last element, which ends the pairs for that
                // stage.
                if (singleAward[k] == string.Empty)
                {
                    break;
                }
                stageAwardData.m_awardList.Add(new singleawarddatanew(Convert.ToInt32(singleAward[k]), Convert.ToInt32(singleAward[k + 1])));
            }

            tempStageAwardData[j] = stageAwardData;        
        }

        return tempStageAwardData;
    }

    /// <summary>
    /// Works out one state per activity from its stages, in order, stopping at the first null
    /// stage. A FINISHED stage wins and ends the scan, OVER forces OVER, and otherwise every stage
    /// claimed gives GOTAWARD. For example, [GOTAWARD, FINISHED, UNFINISHED] gives FINISHED,
    /// [GOTAWARD, GOTAWARD, null] gives GOTAWARD, and [GOTAWARD, UNFINISHED] gives NORMAL.
    /// </summary>
    public void UpdateActivityState()
    {
        foreach (int key in m_yynewData.m_activityDic.Keys)
        {
            bool isAllGot=true;
            bool isFinished = false;
            bool isStageOver = false;
            for (int i = 0; i < m_yynewData.m_activityDic[key].m_stageAward.Length;i++ )
            {
                if (m_yynewData.m_activityDic[key].m_stageAward[i] == null)
                {
                    // An activity whose first stage slot is already null counts as not fully
                    // claimed, so it ends as NORMAL rather than GOTAWARD.
                    if (i == 0)
                    {
                        isAllGot = false; 
                    }
                    break;
                }

                // The check sits at the top of the next pass, so stages after the first FINISHED
                // one are never read.
                if (isFinished)
                {
                    break;
                }

                switch (m_yynewData.m_activityDic[key].m_stageAward[i].m_awardState)
                {
                    case MarketActivityStageStateNew.FINISHED:
                        m_yynewData.m_activityDic[key].m_State = MarketActivityStateNew.FINISHED;
                        isFinished = true;
                        break;
                    case MarketActivityStageStateNew.UNFINISHED:
                        isAllGot = false;
                        break;
                    case MarketActivityStageStateNew.GOTAWARD:
                        isAllGot = isAllGot && true;
                        break;
                    case MarketActivityStageStateNew.OVER:
                        isStageOver = true;
                        break;
                    default:
                        break;
                }
            }

            // OVER is applied after the loop and overrides FINISHED when an OVER stage came before
            // the first FINISHED one.
            if (isStageOver == true)
            {
                m_yynewData.m_activityDic[key].m_State = MarketActivityStateNew.OVER;
            }
            else if (!isFinished)
            {
                if (isAllGot)
                {
                    m_yynewData.m_activityDic[key].m_State = MarketActivityStateNew.GOTAWARD;
                }
                else
                {
                    m_yynewData.m_activityDic[key].m_State = MarketActivityStateNew.NORMAL;
                }
            }
        }
        // Passes false so the board refreshes with the new states as a non-first update.
        UpdateActivityUI(false);
    }

    /// <summary>
    /// Acts on the activity currently selected on the board and does nothing when there is no board
    /// or no selection.
    /// </summary>
    public void GetPrise()
    {        
        if (m_yynewBoard != null && m_yynewBoard.m_curActivityYY != null)
        {
            if (m_yynewBoard.m_curActivityYY.m_State == MarketActivityStateNew.FINISHED)
            {
                // For the two cumulative types the claim goes for the stage the board is showing,
                // and only if that stage itself is FINISHED; otherwise the player gets the notice
                // instead.
                if (m_yynewBoard.m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_CONSUME
                    || m_yynewBoard.m_curActivityYY.m_activityType == ActivityTypeNew.TOTAL_RECHARGE)
                {
                    if (m_yynewBoard.m_curActivityYY.m_stageAward[m_yynewBoard.m_curTotalShowStageId].m_awardState == MarketActivityStageStateNew.FINISHED)
                    {
                        SendYunYingAwardMsg awardMsg = new SendYunYingAwardMsg();

                        awardMsg.iActivityId = m_yynewBoard.m_curActivityYY.m_iActivityId;
                        awardMsg.iStageId = m_yynewBoard.m_curTotalShowStageId;

                        awardMsg.Send();
                    }
                    else
                    { 
                        ShowNotice();
                    }
                }
                else
                {
                    // All other types claim m_curStageId directly once the activity as a whole is
                    // FINISHED.
                    SendYunYingAwardMsg awardMsg = new SendYunYingAwardMsg();

                    awardMsg.iActivityId = m_yynewBoard.m_curActivityYY.m_iActivityId;
                    awardMsg.iStageId = m_yynewBoard.m_curActivityYY.m_curStageId;

                    awardMsg.Send();
                }
            }
            else if (m_yynewBoard.m_curActivityYY.m_State == MarketActivityStateNew.OVER)
            {
                ScreenFlowWordMgr.Get().Add(10156);
            }
            else
            {
                ShowNotice();
            }
        }
    }

    /// <summary>
    /// Chooses the hint by activity type. Level-up, recharge and consume types show a flow word
    /// plus a two-button popup whose second button opens the map, VIP or shop screen. The two
    /// partner-collect types show only a flow word, and any other type shows nothing.
    /// </summary>
    void ShowNotice()
    {        
        Deploy td = new Deploy();
        switch (m_yynewBoard.m_curActivityYY.m_activityType)
        {
            case ActivityTypeNew.LEVELUP:
                ScreenFlowWordMgr.Get().Add(12568);
                td.m_bIsFoibidOtherOperate = true;
                
                td.m_sCenterNotice = GameUI.Get().GetDicText(12569);
                td.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                td.m_sButText1 = GameUI.Get().GetDicText(25016); ;
                td.m_sButText2 = GameUI.Get().GetDicText(25017);
                td.m_Function2 = OpenMapBoard;
                Popbox2Manager.Get().Show(td, true);
               
                break;
            case ActivityTypeNew.CONTINOUS_RECHARGE:
            case ActivityTypeNew.TOTAL_RECHARGE:
                ScreenFlowWordMgr.Get().Add(12568);
                td.m_bIsFoibidOtherOperate = true;
                td.m_sCenterNotice = GameUI.Get().GetDicText(12570);
                td.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                td.m_sButText1 = GameUI.Get().GetDicText(25016);
                td.m_sButText2 = GameUI.Get().GetDicText(25017);
                td.m_Function2 = OpenVip;
                Popbox2Manager.Get().Show(td, true);
                break;
            case ActivityTypeNew.CONTINOUS_CONSUME:
            case ActivityTypeNew.TOTAL_CONSUME:
                ScreenFlowWordMgr.Get().Add(12568);
                td.m_bIsFoibidOtherOperate = true;
                td.m_sCenterNotice = GameUI.Get().GetDicText(12571);
                td.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                td.m_sButText1 = GameUI.Get().GetDicText(25016);
                td.m_sButText2 = GameUI.Get().GetDicText(25017);
                td.m_Function2 = OpenShop;
                Popbox2Manager.Get().Show(td, true);
                break;
            case ActivityTypeNew.PARTNER_COLLECT:
                ScreenFlowWordMgr.Get().Add(12567);
                break;
            case ActivityTypeNew.A_PARTNER_COLLECT:
                ScreenFlowWordMgr.Get().Add(12567);
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// These popup callbacks ignore their bool argument and just open the target screen.
    /// </summary>
    void OpenMapBoard(bool b)
    {
        MapManager.Get().m_MapType = WorldMapType.WORLD_MAP;
        MapManager.Get().Show(true);
    }

    void OpenVip(bool b)
    {        
        VipAndLeiChongBoardManager.Get().Show(true);
    }

    void OpenShop(bool b)
    {
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
    }

    /// <summary>
    /// Empties the activity dictionary and id list but keeps the same m_yynewData object, so
    /// references to it held elsewhere stay valid.
    /// </summary>
    public override void Clear()
    {
        m_yynewData.m_activityDic.Clear();
        m_yynewData.m_activityIdList.Clear();
    }
}
