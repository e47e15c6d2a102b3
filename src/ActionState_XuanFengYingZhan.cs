/// <summary>
/// 旋风影斩 (state 63): DoXuanFengYingZhan on entry, OnXuanFengYingZhan every tick.
/// </summary>
public class ActionState_XuanFengYingZhan : ActionState
{
    public ActionState_XuanFengYingZhan(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 63;
    }

    public override void EnterState()
    {
        m_Obj.DoXuanFengYingZhan();
    }

    public override void Excute()
    {
        m_Obj.OnXuanFengYingZhan();
    }
}
