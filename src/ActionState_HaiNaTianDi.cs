/// <summary>
/// 海纳天地 (state 64): DoHaiNaTianDi on entry, OnHaiNaTianDi every tick.
/// </summary>
public class ActionState_HaiNaTianDi : ActionState
{
    public ActionState_HaiNaTianDi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 64;
    }

    public override void EnterState()
    {
        m_Obj.DoHaiNaTianDi();
    }

    public override void Excute()
    {
        m_Obj.OnHaiNaTianDi();
    }
}
