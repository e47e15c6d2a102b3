/// <summary>
/// 三味真火 (state 35): DoSanWeiZhenHuo on entry, OnSanWeiZhenHuo every tick.
/// </summary>
public class ActionState_SanWeiZhenHuo : ActionState
{
    public ActionState_SanWeiZhenHuo(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 35;
    }

    public override void EnterState()
    {
        m_Obj.DoSanWeiZhenHuo();
    }

    public override void Excute()
    {
        m_Obj.OnSanWeiZhenHuo();
    }
}
