/*
 * Singleton controller for a hell event board that also runs a countdown for the main UI.
 * SetMainUITime restarts a one-second ETimer and stores the type and the seconds left. Update
 * lowers m_CD by one each time a second passes; when it reaches 1800 it stops the timer and calls
 * MainManager.SetHell. IsOpenTime reads the same type and countdown. Showing the board resets it
 * and sends a time request, and SetTime forwards a reply only while the board is active.
 */
using UnityEngine;
using StepData;

public class HellHuoDongManager : UIBase
{
    static HellHuoDongManager m_Manager = null;
    public HellHuoDongBoard m_Broad;
    public bool m_IsClick;
    byte m_Type;
    int m_CD;
    public bool m_isNotSee;
    public short m_Cnt;
    private ETimer m_Time = new ETimer();
    public HellHuoDongManager()
    {

    }

    static public HellHuoDongManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HellHuoDongManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "HellHuoDongManager";
        m_SrcName = "HellHuoDongBoard";
    }

    public override void Clear()
    {
        m_IsClick = false;
        m_isNotSee = false;
        m_Cnt = 0;
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                m_Broad.Reset();
                RecvHellHuoDongTimeMsg recv = new RecvHellHuoDongTimeMsg();
                recv.Send();
            }
        }
    }


    public void SetTime(byte type, int timeSpan)
    {
        if (m_Broad != null && m_Broad.gameObject.active)
        {
            m_Broad.SetTime(type, timeSpan);
        }
    }

    public override void Update()
    {
        if (m_Time.TimePass(1.0f))
        {
            // m_CD is pre-decremented and compared for equality, so SetHell fires once, on the
            // tick where it hits 1800. A countdown that starts at or below 1800 never meets the
            // test.
            if ((--m_CD) == 1800)
            {
                m_Time.Stop();
                MainManager.Get().SetHell();
            }
        }
    }

    public void SetMainUITime(byte type, int timeSpan)
    {
        // Stop followed by Start restarts the one-second tick from now. Clearing m_IsClick reopens
        // IsOpenTime.
        m_Time.Stop();
        m_Time.Start();
        m_Type = type;
        m_CD = timeSpan;
        m_IsClick = false;
    }

    /// <summary>
    /// Once m_IsClick is set, this returns false until the next SetMainUITime. Types 0 and 1 are
    /// open whatever the countdown; any other type opens only at or below 1800. For example, type 2
    /// with 2000 left gives false, and with 1800 left gives true.
    /// </summary>
    public bool IsOpenTime()
    {
        if (!m_IsClick)
        {
            if (m_Type == 1 || m_Type == 0)
            {//// 没有人正在打
                return true;
            }
            else if (m_CD <= 1800)
            {
                return true;
            }
        }
        return false;
    }
    public void SetGetAwardState()
    {
        if (m_Broad != null)
        {
            m_Broad.SetGetAwardState();
        }
    }
}
