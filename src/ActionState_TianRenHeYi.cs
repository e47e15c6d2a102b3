/// <summary>
/// 天人合一 (state 32): DoTianRenHeYi on entry, OnTianRenHeYi every tick.
/// </summary>
public class ActionState_TianRenHeYi : ActionState
{
    public ActionState_TianRenHeYi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 32;
    }

    public override void EnterState()
    {
        m_Obj.DoTianRenHeYi();
    }

    public override void Excute()
    {
        m_Obj.OnTianRenHeYi();
    }
}
