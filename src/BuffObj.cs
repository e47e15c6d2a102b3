/*
 * Tracks one buff on an owner and counts its remaining duration down in whole steps. The
 * constructor stores the duration as both the remaining count and the total. Start begins the
 * timer and may add the buff to BufferBroad's UI, Tick decrements the count, and Reset restarts
 * from the total. Destory, also reached through EndCallBack, removes the UI entry.
 */
using UnityEngine;

// buff 对象
public class BuffObj
{
    public int m_iBuffID; // buff id
    public int m_iType; // 类型
    public ETimer m_ETimer; // 计时器
    public int m_iDisWhenDie = 1; // 死亡后消除状态
    public MyObj m_Owner; // 宿主


    private int TotalTimeSpan;
    public int timespan;

    private ObjectNewBroad objbroad;

    public BuffObj(MyObj obj, int id, int type, int disWhenDie, int TimeSpan)
    {
        m_ETimer = new ETimer();
        m_Owner = obj;
        m_iBuffID = id;
        m_iType = type;
        m_iDisWhenDie = disWhenDie;
        m_TimeSpan = TimeSpan;
    }

    /// <summary>
    /// Write-only. One assignment sets both the remaining count and the total that Reset restores;
    /// for example, 30 gives timespan 30 and TotalTimeSpan 30.
    /// </summary>
    public int m_TimeSpan
    {
        set 
        {
            timespan = TotalTimeSpan = value;
        }
    }

    public void CallBack()
    {
    }

    public void EndCallBack()
    {
        Destory();
    }

    public void Start()
    {
        m_ETimer.Start();

        if (m_Owner.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            BufferBroad.Get().AddBuffUI(this);
        }
        else
        {
            if (ObjectManager.Get().objectBroad != null && ObjectManager.Get().objectBroad.gameObject.active)
            {
                // objbroad is captured only when the board is active at Start. Destory tests it
                // later, so for a non-ME owner started while the board was inactive, DelBuffUI is
                // never called.
                objbroad = ObjectManager.Get().objectBroad;
                // 只记录自身以及其他玩家的稀有buff
                if (m_iType == 1 || m_iType == 2)
                {
                    BufferBroad.Get().AddBuffUI(this);
                }
            }
        }
    }

    public void Reset()
    {
        m_ETimer.Stop();
        m_ETimer.Start();
        m_TimeSpan = TotalTimeSpan;
    }

    public void Destory()
    {
        if (m_Owner.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            BufferBroad.Get().DelBuffUI(this);
        }
        else
        {
            if (objbroad != null && objbroad.gameObject.active)
            {
                BufferBroad.Get().DelBuffUI(this);
            }
        }
    }

    public void Tick()
    {
        // Each time TimePass(1.0f) reports true, the count drops by one. At 0 the timer stops, and
        // the timespan > 0 guard keeps the count from going negative, so a duration of 3 ends
        // after three passes.
        if (timespan > 0 && m_ETimer.TimePass(1.0f))
        {
            timespan = timespan - 1;
            if (timespan <= 0)
            {
                m_ETimer.Stop();
            }
        }
    }
}
