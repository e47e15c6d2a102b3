/*
 * Holds the online-award countdown and the award board. Update runs every frame: it passes
 * remainTime to the main scene, counts it down by one per real second, and refreshes the board
 * while it is active. Each show sends the state request, reusing one message object. remainTime is
 * set from outside this class and is only decremented here.
 */
using UnityEngine;
public class OnLineAwardManager : UIBase
{
    static OnLineAwardManager m_Manager = null;
    public OnLineAwardBroad m_OnLineAwardBroad;
    public byte m_OnLineAwardState = 1;//1表示该道具已经解锁，2表示该道具还没有解锁，在播放动画(暂时和1一样),3表示道具可以领取
    public bool isRecvMes = false;
    public int remainTime;
    public static bool m_LastOnLineAward;//最后显示在mainscene上的UI

    public float startTime = -1;


    private OnlineAwardStateMsg m_RecvOnlineAwardMsg;

    public OnLineAwardManager()
    { }
    public static OnLineAwardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new OnLineAwardManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        RenderSettings.ambientLight = Color.white;
        m_Name = "OnLineAwardManager";
        m_SrcName = "OnLineAwardBroad";
        new PriorityUI(this, PriorityType.PRIOR_ONLINEAWARD, WeightType.WEIGHT_ONE, true);

        SetMainManager();
    }
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_OnLineAwardBroad != null)
        {
            m_OnLineAwardBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_OnLineAwardBroad.SetTaoTreeDefState();
            }
        }

        if(isShow)
        {
            SendMessage();
        }
    }

    public void SendMessage()
    {
        // The message object is created once and resent on every show.
        if (m_RecvOnlineAwardMsg == null)
        {
            m_RecvOnlineAwardMsg = new OnlineAwardStateMsg();
        }
        m_RecvOnlineAwardMsg.Send();
    }

    public override void Show()
    {
        if (m_OnLineAwardBroad == null)
        {
            Show(true);
        }
        else
        {
            bool isShow = m_OnLineAwardBroad.gameObject.active;
            Show(!isShow);
        }
    }
    public override void Update()
    {
        DealMsgData();

        UpdateMainSceneOnlineAwState();//mainsceneui界面自己维护好了；

        if (m_OnLineAwardBroad == null)
        {
            return;
        }
        if (m_OnLineAwardBroad.gameObject.active)
        {
            m_OnLineAwardBroad.UpdateOnlineAwState();
        }


    }
    public void SetMainManager()
    {
    }

    public void UpdateMainSceneOnlineAwState()
    {

        MainManager.Get().SetOnlineTime(remainTime);
        // startTime holds the moment of the last tick, and -1 means no countdown is running. For
        // example, with remainTime 5 set at 10.0 s, the next Update stores 10.0. The first Update
        // at or after 11.0 makes it 4 and restarts timing from that moment, so each tick can run
        // late by up to one frame.
        if (remainTime > 0)
        {
            if (startTime == -1)
                startTime = Time.realtimeSinceStartup;
            if ((Time.realtimeSinceStartup - startTime) >= 1f)
            {
                remainTime--;
                startTime = Time.realtimeSinceStartup;
            }
        }
        else
            startTime = -1;
    }

    public void DealMsgData()
    {
    }

    public void ShowAwardTipLabel(string content)
    {
        ScreenFlowWordMgr.Get().Add(content, 1);
        // Needs m_OnLineAwardBroad to be set, since its tree state is reset to DEFAULT.
        m_OnLineAwardBroad.curTaoShuState = TaoShuState.DEFAULT;
    }
}
