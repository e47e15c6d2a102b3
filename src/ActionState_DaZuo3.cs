/// <summary>
/// 打坐3:起身 (state 11): DoDaZuo3 on entry, OnDaZuo3 every tick.
/// </summary>
public class ActionState_DaZuo3 : ActionState
{
    public ActionState_DaZuo3(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 11;
    }

    public override void EnterState()
    {
        m_Obj.DoDaZuo3();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo3();
    }
}
