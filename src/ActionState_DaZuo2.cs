/// <summary>
/// 打坐2:打坐中 (state 10): DoDaZuo2 on entry, OnDaZuo2 every tick.
/// </summary>
public class ActionState_DaZuo2 : ActionState
{
    public ActionState_DaZuo2(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 10;
    }

    public override void EnterState()
    {
        m_Obj.DoDaZuo2();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo2();
    }
}
