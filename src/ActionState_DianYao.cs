/// <summary>
/// 点药 (state 38): DoDianYao on entry, OnDianYao every tick.
/// </summary>
public class ActionState_DianYao : ActionState
{
    public ActionState_DianYao(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 38;
    }

    public override void EnterState()
    {
        m_Obj.DoDianYao();
    }

    public override void Excute()
    {
        m_Obj.OnDianYao();
    }
}
