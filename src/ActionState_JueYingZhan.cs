/// <summary>
/// 绝影斩 (state 25): DoJueYingZhan on entry, OnJueYingZhan every tick.
/// </summary>
public class ActionState_JueYingZhan : ActionState
{
    public ActionState_JueYingZhan(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 25;
    }

    public override void EnterState()
    {
        m_Obj.DoJueYingZhan();
    }

    public override void Excute()
    {
        m_Obj.OnJueYingZhan();
    }
}
