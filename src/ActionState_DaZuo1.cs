/// <summary>
/// 打坐1:坐下 (state 9): DoDaZuo1 on entry, OnDaZuo1 every tick.
/// </summary>
public class ActionState_DaZuo1 : ActionState
{
    public ActionState_DaZuo1(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 9;
    }

    public override void EnterState()
    {
        m_Obj.DoDaZuo1();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo1();
    }
}
