/*
 * Shows an incoming challenge prompt with the challenger's name and a 60-second countdown. Yes
 * sends an accept reply and No a refuse reply for the stored challenge GUID, and both then hide
 * the panel. No also sends a reject-for-today request when the checkbox is ticked. The countdown
 * calls No when it reaches zero.
 */
using UnityEngine;

public class ChallengeTishi : MonoBehaviour {
    private UILabel m_lblName;
    private UILabel m_lblTime;
    private bool m_bIsRejectToday =false ;
    private UICheckbox m_Check;
    private long m_guid;
    public ETimer m_Timer = new ETimer();
    private int m_TimeSpan = 60;

    void Awake()
    {
        m_lblName = transform.FindChild("Label(name)").GetComponent<UILabel>();
        m_lblTime = transform.FindChild("Label(time)").GetComponent<UILabel>();
        m_Check = transform.FindChild("Checkbox").GetComponent<UICheckbox>();

        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
    void Update()
    {
        if (m_TimeSpan > 0 && m_Timer.TimePass(1.0f))
        {
            m_TimeSpan--;
            if (m_TimeSpan == 0)
            {
                m_Timer.Stop();
                // On timeout the challenge is refused automatically, including the
                // reject-for-today request if the box is ticked.
                TimeEndCallBack();
            }
           m_lblTime.text =  m_TimeSpan.ToString() + GameUI.Get().GetDicText(24038);
        }
    }
    void TimeEndCallBack()
    {
        No();
    }
    //点击确定
    private void Yes()
    {
        SendAcceptChallengeMsg m = new SendAcceptChallengeMsg();
        m.m_type = 1;
        m.m_Guid = m_guid;
        m.m_Res = (byte)ACCEPT_BTN_TAG.TAG_ACCEPT;
        m.Send();
        Show(false , 0, string.Empty);
    }
    //点击取消
    private void No()
    {
        SendAcceptChallengeMsg m = new SendAcceptChallengeMsg();
        m.m_type = 1;
        m.m_Guid = m_guid;
        m.m_Res = (byte)ACCEPT_BTN_TAG.TAG_REFUSE;
        m.Send();

        Show(false , 0, string.Empty);
        // The checkbox is read after hiding, but only Show(true) resets it, so it still holds the
        // player's choice. The reject request carries the player's own GUID, not the challenger's.
        if (m_Check.isChecked)
        {
            SendRejectTodayChallengeMsg msg = new SendRejectTodayChallengeMsg();
            msg.m_Guid = GameMain.m_sGameMain.m_Me.GetGUID();
            msg.Send();
        }
    }
    /// <summary>
    /// Hides the prompt without sending any reply.
    /// </summary>
    void Close()
    {
        Show(false , 0, string.Empty);
    }
    void OnActivate()
    {
    }
    /// <summary>
    /// Each showing restarts the timer at 60 seconds, stores the challenger's GUID for the reply
    /// and unticks the checkbox.
    /// </summary>
    public void Show(bool isShow , long guid = 0,string Name = "")
    {
        ChallengeSingleManager.Get().m_isOpen = isShow;
        gameObject.SetActiveRecursively(isShow);
        if(isShow)
        {
            ForbidOperate.Get().ForbidOtherOperate(gameObject, true);
            m_Timer.Stop();
            m_Timer.Start();
            m_TimeSpan = 60;
            m_lblName.text = Name;
            m_guid = guid;
            m_lblTime.text = m_TimeSpan.ToString() + GameUI.Get().GetDicText(24038);
            m_Check.isChecked = false;
        }
    }
}
