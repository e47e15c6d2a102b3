/*
 * Manages the opening-activity board and the per-activity data in OpenActivityDataNew.
 * TransferStageAward turns configuration strings into stage award arrays. UpdateActivityState
 * derives each activity's overall state from its stage states and then refreshes an open board.
 * GetPrize checks the selected activity before sending an award claim. Showing the board sends a
 * state query and immediately redraws with the data already held.
 */
using System;

public class OpenActivityManager : UIBase
{
    static OpenActivityManager m_Manager = null;
    public OpenActivityBoard m_Board = null;
    public OpenActivityDataNew m_Data = null;

    public OpenActivityManager()
    { }
    public static OpenActivityManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new OpenActivityManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "OpenActivityManager";
        m_SrcName = "OpenActivityBoard";



        m_Data = new OpenActivityDataNew();

        new PriorityUI(this, PriorityType.PRIOR_OPENACTIVITY, WeightType.WEIGHT_ONE, true);

    }
    public override void Show(bool isShow)
    {

        PrioritySet(isShow);
       
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            //加载UI
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                SendOpenActivityQueryStateMsg sendmsg = new SendOpenActivityQueryStateMsg();
                sendmsg.Send();


                m_Board.UpdateView(true);
            }
        }
    }


    public void UpdateActivityUI(bool first = true)
    {
        if (m_isOpen && m_Board != null)
        {
            m_Board.UpdateView(first);
        }

    }

    public StageAwardDataNew[] TransferStageAward(int activityid, string[] stageaward)
    {
        int stagecount = 0;
        for (stagecount = 0; stagecount < stageaward.Length; stagecount++)
        {
            // Stages end at the first null, "0" or empty entry, and only entries before it are
            // parsed. For example, {"101-2", "0", "103-1"} gives stagecount 1.
            if (stageaward[stagecount] == null || stageaward[stagecount] == "0" || stageaward[stagecount] == string.Empty)
            {
                break;
            }
        }



        // Sized to the full input, so slots from stagecount onward stay null; UpdateActivityState
        // treats a null slot as the end of the stages.
        StageAwardDataNew[] awards = new StageAwardDataNew[stageaward.Length];

        for (int i = 0; i < stagecount; i++)
        {
            StageAwardDataNew single = new StageAwardDataNew();
            single.m_activityId = activityid;
            single.m_stageId = (byte)i;

            // Pieces are split on '-' or ';' and taken in pairs for singleawarddatanew. For
            // example, "101-2;102-1" gives (101,2) and (102,1). An empty piece, such as one after
            // a trailing ';', stops the loop.
            string[] p = stageaward[i].Split(new char[2] { '-', ';' });
            for (int j = 0; j < p.Length; j = j + 2)
            {

            
                if (p[j] == string.Empty)
                {
                    break;
                }
 
                    single.m_awardList.Add(new singleawarddatanew(Convert.ToInt32(p[j]), Convert.ToInt32(p[j + 1])));

              
            }

            awards[i] = single;
        }

        return awards;

    }

    public void UpdateActivityState()
    {
        foreach (int actity in m_Data.m_activityDic.Keys)
        {
            // Scanning stops at the first null stage or right after a FINISHED stage. Any OVER
            // stage seen makes the activity OVER. Otherwise a FINISHED stage leaves it FINISHED.
            // Otherwise it becomes GOTAWARD unless an UNFINISHED stage was seen or the first stage
            // is null, in which case it becomes NORMAL. For example, GOTAWARD, UNFINISHED, null
            // gives NORMAL.
            bool isgot = true;
            bool hasget = false;
            bool canget = false;

            for (int i = 0; i < m_Data.m_activityDic[actity].m_stageAward.Length; i++)
            {
                if (m_Data.m_activityDic[actity].m_stageAward[i] == null)
                {
                    if (i == 0)
                    {
                        isgot = false;
                    }
                    break;
                }
                if (hasget)
                {
                    break;
                }
                switch (m_Data.m_activityDic[actity].m_stageAward[i].m_awardState)
                {
                    case MarketActivityStageStateNew.FINISHED:
                        m_Data.m_activityDic[actity].m_State = MarketActivityStateNew.FINISHED;
                        hasget = true;
                        break;
                    case MarketActivityStageStateNew.UNFINISHED:
                        isgot = false;
                        break;
                    case MarketActivityStageStateNew.GOTAWARD:
                        isgot = isgot && true;
                        break;
                        case MarketActivityStageStateNew.OVER:
                        canget = true;
                        break;
                }
            }
            if (canget == true)
            {
                m_Data.m_activityDic[actity].m_State = MarketActivityStateNew.OVER;
            }
            else if (!hasget)
            {
                if (isgot)
                {
                    m_Data.m_activityDic[actity].m_State = MarketActivityStateNew.GOTAWARD;
                }
                else
                {
                    m_Data.m_activityDic[actity].m_State = MarketActivityStateNew.NORMAL;
                }
            }
        }
        UpdateActivityUI(false);
    }

    //···玩家点击可领取按钮。
    public void GetPrize(byte stageid)
    {
        if (m_Board != null && m_Board.m_curActivity != null)
        {
            // stageid must index a non-null entry of m_stageAward. A stage already at GOTAWARD is
            // refused locally. A claim is sent only when the whole activity is FINISHED; OVER and
            // other states each show their own message.
            if (m_Board.m_curActivity.m_stageAward[stageid].m_awardState == MarketActivityStageStateNew.GOTAWARD)
            {
                ScreenFlowWordMgr.Get().Add(10493);
                return;
            }

            if (m_Board.m_curActivity.m_State == MarketActivityStateNew.FINISHED)
            {
                SendOpenActivityAwardMsg sendmsg = new SendOpenActivityAwardMsg();
                sendmsg.iActivityId = m_Board.m_curActivity.m_iActivityId;
                sendmsg.iStageId = stageid;
                sendmsg.Send();
            }
            else if (m_Board.m_curActivity.m_State == MarketActivityStateNew.OVER)
            {
                ScreenFlowWordMgr.Get().Add(10156);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(10689);
            }
        }

    }
}
