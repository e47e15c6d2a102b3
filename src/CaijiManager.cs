/// <summary>
/// 采集读条
/// Times the player's gathering: it lasts the given seconds while the player stays in the
/// gathering action, then the player stands again and auto-play's gathering is over. Moving or
/// any other action breaks it off.
/// </summary>
public class CaijiManager
{
    static CaijiManager m_Instance;

    ETimer m_Timer = new ETimer();
    float m_fTime;
    LoadCommond m_Commond;

    public static CaijiManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new CaijiManager();
        }
        return m_Instance;
    }

    public void BeginCaiji(float time)
    {
        m_fTime = time;
        m_Timer.Stop();
        m_Timer.Start();

        if (m_Commond == null)
        {
            m_Commond = new LoadCommond(TickCaiji);
        }
    }

    bool TickCaiji()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;

        // 动作被打断: 不再在采集状态(6, ActionState_CaiJi)
        if (me == null || me.IsDead() || me.m_StateMac.m_CurrentState == null || me.m_StateMac.m_CurrentState.GetState() != 6)
        {
            return EndCaiji();
        }

        if (m_Timer.TimePass(m_fTime))
        {
            new ObjActionCommond_ZhanLi(me);
            return EndCaiji();
        }

        return false;
    }

    bool EndCaiji()
    {
        m_Timer.Stop();
        m_Commond = null;
        GuajiManager.Get().m_bIsCollecting = false;
        return true;
    }
}
